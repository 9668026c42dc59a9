using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// WinForms under Mono drives one display from one thread at a time: the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsFormsApp2.Tests
{
    /// <summary>Drives modal windows that the code under test opens, from a timer on the UI thread.</summary>
    public static class UiHelpers
    {
        /// <summary>
        /// Mono's file dialog completes typed names from the names of earlier runs (kept in
        /// ~/.mono/mwf_config, read once a process); names in deleted temp folders make it refuse Open.
        /// </summary>
        static UiHelpers()
        {
            System.IO.File.Delete(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "mwf_config"));
        }

        /// <summary>Mono's own file dialog: types path into the file name box and presses Open (or Save).</summary>
        public static bool PickFile(Form f, string path)
        {
            if (f.GetType().Name != "DialogForm") return false;
            object d = f.GetType().GetField("owner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
            T Get<T>(string n) => (T)typeof(FileDialog).GetField(n, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(d);
            Get<ComboBox>("fileNameComboBox").Text = path;
            Get<Button>("openSaveButton").PerformClick();
            return true;
        }

        /// <summary>Runs action; every message box it shows is answered with answer. Returns their texts.</summary>
        public static List<string> CaptureMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            WhileModal(action, f =>
            {
                if (f.GetType().Name != "MessageBoxForm") return false;
                texts.Add(MessageText(f));
                f.DialogResult = answer;
                f.Close();
                return true;
            });
            return texts;
        }

        /// <summary>
        /// Runs action; each new top-level form that opens meanwhile is handed to handle, which returns
        /// true when it has dealt with it (closed it or pressed a button).
        /// </summary>
        public static void WhileModal(Action action, Func<Form, bool> handle)
        {
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (!seen.Contains(f) && f.Visible)
                    {
                        seen.Add(f);
                        if (!handle(f)) seen.Remove(f);
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        static string MessageText(Form box)
        {
            foreach (var field in box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                if (field.FieldType == typeof(string) && field.Name.Contains("text"))
                    return (string)field.GetValue(box);
            return box.Text;
        }
    }
}
