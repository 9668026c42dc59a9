/*
 * Applies a form's localized designer resources, looked up by the form's type and the current UI
 * culture, to the form and to every control reachable through nested Controls collections. Objects
 * outside those collections are not touched.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsFormsApp2.language
{
    public class appluresource
    {
        public void ApplyResource(Form form)
        {
            ComponentResourceManager res = new ComponentResourceManager(form.GetType());
            foreach (Control c in form.Controls)
            {
                res.ApplyResources(c, c.Name);
                // The overload below walks the controls nested under c at every depth.
                ApplyResource(form, c);
            }
            // The form's own entries, stored under "$this", are applied last, after all of its
            // children.
            res.ApplyResources(form, "$this");
        }

        public void ApplyResource(Form form, Control c)
        {
            ComponentResourceManager res = new ComponentResourceManager(form.GetType());
            foreach (Control d in c.Controls)
            {
                res.ApplyResources(d, d.Name);
                ApplyResource(form, d);
                form.PerformLayout();
            }
        }

    }
}
