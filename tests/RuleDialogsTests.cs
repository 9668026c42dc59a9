/*
 * Runs the three alarm-rule editors through a refused OK and then an accepted one. Each test wires
 * the lookups the editor asks for, shows the form, sets controls by name and records what
 * _modfityrule_dev raises in a local tuple. Because the tuple starts as default, a null got.p
 * after a refused OK shows that nothing was raised. The accepted rule is checked field by field,
 * which separates the values taken from controls from those carried over from the rulepara passed
 * in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.Dictory;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    /// <summary>The alarm-rule editors: the check each makes on OK, and the rule it raises through _modfityrule_dev.</summary>
    public class RuleDialogsTests
    {
        /// <summary>
        /// Device ids mapped to names and shared by every editor; each test's lookups return
        /// subsets of these.
        /// </summary>
        static readonly Dictionary<int, string> Devs = new Dictionary<int, string> { { 1, "meter" }, { 2, "inv1" }, { 3, "inv2" } };

        /// <summary>
        /// Takes the first control with that name anywhere in the form; a missing name throws on
        /// the index.
        /// </summary>
        static T C<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        /// <summary>Presses OK and returns the message boxes it showed.</summary>
        static List<string> Ok(Form f) => UiHelpers.CaptureMessageBoxes(() => C<Button>(f, "buttonX1").PerformClick());

        [Fact]
        public void Normal_needs_a_numeric_threshold_and_raises_the_limit_rule_for_the_ticked_devices()
        {
            var p = new rulepara { en = true, tid = 1, ch = 1, period = 100, mth = "alarm" };
            // The 4 passed in comes back as got.i, and the list argument pre-selects device 1.
            using (var f = new ruleEdit_Normal(true, 4, new List<int> { 1 }, Devs, p, ""))
            {
                (int i, string rule, rulepara p, List<int> dev) got = default;
                // Lookups are attached before Show, so they are in place when the form is
                // displayed.
                f._loopList += id => new List<int> { 1, 2 };
                f._para_NormalList += (id, loop) => new List<string> { "Ua", "Ia" };
                f._dev_SameTemp += id => new Dictionary<int, string> { { 1, "meter" }, { 3, "inv2" } };
                f._modfityrule_dev += (i, r, rp, d) => got = (i, r, rp, d);
                f.Show();
                C<ComboBox>(f, "comboBox2").SelectedItem = 2;
                C<ComboBox>(f, "comboBox3").SelectedItem = "Ia";
                C<DataGridView>(f, "dataGridViewX1").Rows[1].Cells[1].Value = true;
                C<ComboBox>(f, "comboBox4").SelectedIndex = 2;
                // A threshold that is not a number is refused with the Threshold message.
                C<TextBox>(f, "textBox5").Text = "high";
                Assert.Equal(new[] { "Threshold" }, Ok(f));
                Assert.Null(got.p);

                C<TextBox>(f, "textBox5").Text = "250.5";
                C<TextBox>(f, "textBox3").Text = "over";
                C<TextBox>(f, "textBox4").Text = "back";
                C<TextBox>(f, "textBox2").Text = "50";
                Assert.Empty(Ok(f));
                Assert.Equal((4, "Ia"), (got.i, got.rule));
                // Index 2 of comboBox4 is written as limit:H; textBox5, textBox3 and textBox4 fill
                // value, en and dis in that order.
                Assert.Equal("limit:H;value:250.5;en:over;dis:back;", got.p.para);
                // Type becomes NORMAL, the channel comes from comboBox2 and the period from
                // textBox2, while tid and en keep their passed-in values.
                Assert.Equal(("NORMAL", 2, 50, 1, true), (got.p.type, got.p.ch, got.p.period, got.p.tid, got.p.en));
                // Devices 1 and 3 are the ids _dev_SameTemp returns: 1 is pre-selected by the
                // constructor list and 3 sits in the ticked row 1.
                Assert.Equal(new[] { 1, 3 }, got.dev);
            }
        }

        [Fact]
        public void Bit_needs_a_whole_bit_number_and_raises_the_bit_rule_keeping_its_type()
        {
            var p = new rulepara { en = true, tid = 1, ch = 1, period = 100, type = "BIT_NORMAL", mth = "alarm", codepro = "", para = "bit:0;en:;dis:;" };
            using (var f = new ruleEdit_BIT(true, 0, new List<int> { 2 }, Devs, p, ""))
            {
                (int i, string rule, rulepara p, List<int> dev) got = default;
                f._loopList += id => new List<int> { 1 };
                f._para_NormalList += (id, loop) => new List<string> { "State", "Fault" };
                f._dev_SameTemp += id => new Dictionary<int, string> { { 2, "inv1" }, { 3, "inv2" } };
                f._modfityrule_dev += (i, r, rp, d) => got = (i, r, rp, d);
                f.Show();
                C<ComboBox>(f, "comboBox3").SelectedItem = "Fault";
                // A fractional bit number is refused with the Criteria message.
                C<TextBox>(f, "textBox5").Text = "1.5";
                Assert.Equal(new[] { "Criteria" }, Ok(f));
                Assert.Null(got.p);

                C<TextBox>(f, "textBox5").Text = "3";
                C<TextBox>(f, "textBox3").Text = "on";
                C<TextBox>(f, "textBox4").Text = "off";
                // Ticking checkBox3 yields codepro settingValue; in the expected rule, while the
                // type BIT_NORMAL is kept.
                C<CheckBox>(f, "checkBox3").Checked = true;
                Assert.Empty(Ok(f));
                Assert.Equal((0, "Fault"), (got.i, got.rule));
                Assert.Equal("bit:3;en:on;dis:off;", got.p.para);
                Assert.Equal(("BIT_NORMAL", "settingValue;"), (got.p.type, got.p.codepro));
                // No grid row is ticked, so only the constructor's device 2 is raised.
                Assert.Equal(new[] { 2 }, got.dev);
            }
        }

        [Fact]
        public void Pid_needs_numeric_steps_and_raises_the_anti_backflow_rule_for_meter_and_inverter()
        {
            var p = new rulepara { en = true, tid = 1, ch = 1, period = 1000, type = "PID", mth = "notice", codepro = "",
                para = "inDevId:1;outDevId:2;Alarm2Step:100;Alarm1Step:3;AllEN:1;UpStep:1;target:3;" };
            // The last argument is the current rule, with two names joined by a semicolon; picking
            // Pset replaces only the second, giving P;Pset.
            using (var f = new ruleEdit_PID(true, 2, Devs, p, "P;QUpower_per"))
            {
                (int i, string rule, rulepara p, List<int> dev) got = default;
                // Device 1 matches inDevId in the para and gets P and Q; any other id gets
                // QUpower_per and Pset.
                f._para_NormalListAll += id => id == 1 ? new List<string> { "P", "Q" } : new List<string> { "QUpower_per", "Pset" };
                f._dev_SameTemp += id => new Dictionary<int, string> { { 2, "inv1" }, { 3, "inv2" } };
                f._modfityrule_dev += (i, r, rp, d) => got = (i, r, rp, d);
                f.Show();
                // Entries read id:name, so picking 3:inv2 sets outDevId to 3.
                C<ComboBox>(f, "comboBox2").SelectedItem = "3:inv2";
                C<ComboBox>(f, "comboBox4").SelectedItem = "Pset";
                // Index 1 turns AllEN from 1 to 0 in the raised para.
                C<ComboBox>(f, "comboBox5").SelectedIndex = 1;
                C<TextBox>(f, "textBox5").Text = "fast";
                Assert.Equal(new[] { "Reverse flow interval step size" }, Ok(f));
                Assert.Null(got.p);

                C<TextBox>(f, "textBox5").Text = "50";
                C<TextBox>(f, "textBox4").Text = "5";
                Assert.Empty(Ok(f));
                Assert.Equal((2, "P;Pset"), (got.i, got.rule));
                // Alarm2Step takes textBox5 and target takes textBox4, while Alarm1Step and UpStep
                // keep the values from the original para.
                Assert.Equal("inDevId:1;outDevId:3;Alarm2Step:50;Alarm1Step:3;AllEN:0;UpStep:1;target:5;", got.p.para);
                Assert.Equal(("PID", "notice", 1000), (got.p.type, got.p.mth, got.p.period));
                // The raised devices are the in and out devices, 1 and 3.
                Assert.Equal(new[] { 1, 3 }, got.dev);
            }
        }
    }
}
