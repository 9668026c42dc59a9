using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace WindowsFormsApp2.Tests
{
    /// <summary>
    /// The main window as Program starts it, shown, with its project and template folders in a
    /// temporary folder. Reaches Form1's private controls, fields and methods by name.
    /// </summary>
    public sealed class Form1Harness : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly Form1 Form;
        public readonly string Root = Path.Combine(Path.GetTempPath(), "form1-" + Guid.NewGuid().ToString("N"));

        public Form1Harness()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Form = new Form1();
            Set("PathSaveUser", Directory.CreateDirectory(Path.Combine(Root, "User")).FullName);
            Set("PathSaveIotTemplate", Directory.CreateDirectory(Path.Combine(Root, "Templates")).FullName);
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string field) => (T)typeof(Form1).GetField(field, Any).GetValue(Form);

        public void Set(string field, object value) => typeof(Form1).GetField(field, Any).SetValue(Form, value);

        public object Call(string method, params object[] args) => typeof(Form1).GetMethod(method, Any).Invoke(Form, args);

        /// <summary>Clicks a menu item, tool strip button or button as the user would.</summary>
        public void Click(string control)
        {
            object c = typeof(Form1).GetField(control, Any).GetValue(Form);
            if (c is ToolStripItem item) item.PerformClick();
            else ((Button)c).PerformClick();
            Application.DoEvents();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
