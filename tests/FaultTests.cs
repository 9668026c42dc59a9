using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    /// <summary>The jobs that gave a wrong result in the first commit (issue 9).</summary>
    public class FaultTests
    {
        /// <summary>Mono's own file dialog: types path into the file name box and presses Open.</summary>
        static bool PickFile(Form f, string path)
        {
            if (f.GetType().Name != "DialogForm") return false;
            object d = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
            T Get<T>(string n) => (T)typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
            Get<ComboBox>("fileNameComboBox").Text = path;
            Get<Button>("openSaveButton").PerformClick();
            return true;
        }

        [Fact]
        public void SendProject_puts_the_chosen_file_on_the_gateway()
        {
            using (Form1Harness h = new Form1Harness())
            {
                GatewayStandIn.Gateway gw = new GatewayStandIn.Gateway(Path.Combine(h.Root, "gw"));
                try
                {
                    Assert.True((bool)h.Call("frm_LinkIP", "127.0.0.1", gw.StartTcp(0)));
                    string file = Path.Combine(h.Root, "CLT.json");
                    File.WriteAllText(file, "{\"x\":1}");
                    UiHelpers.WhileModal(() => h.Click("tool_tranfile"), f => PickFile(f, file));
                    string put = Path.Combine(gw.Store, "CLT.json");
                    for (int i = 0; i < 300 && !File.Exists(put); i++) { Application.DoEvents(); Thread.Sleep(10); }
                    Assert.Equal("{\"x\":1}", File.ReadAllText(put));
                }
                finally { gw.Stop(); }
            }
        }
    }
}
