/*
 * Tests fix the behaviour of the configurator's models: the code/label converters, the gateway →
 * port → device dictionaries of Project_Gateway, the parallel rule lists of Dic_ruledata, the
 * 240-slot device numbering and the TestPoint_list slot map. Each test drives one fresh object
 * through a sequence of calls and then inspects its public fields. The calls create a gateway
 * before its ports and a port before its devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp2.DALVEREX100;
using WindowsFormsApp2.Dictory;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    public class DeviceParaAnalysisTests
    {
        readonly DeviceParaAnalysis a = new DeviceParaAnalysis();

        [Fact]
        public void Codes_and_labels_map_both_ways_with_their_defaults()
        {
            // Register type codes 1 to 19 must come back unchanged through their labels. Outside
            // that range, code 0 still reads as "Uint16" and an unknown label writes as "1".
            for (int i = 1; i <= 19; i++) Assert.Equal(i.ToString(), a.Write_reg_type(a.Read_reg_type(i.ToString())));
            Assert.Equal("Uint16", a.Read_reg_type("0"));
            Assert.Equal("1", a.Write_reg_type("x"));
            for (int i = 0; i <= 5; i++) Assert.Equal(i.ToString(), a.Write_endian(a.Read_endian(i.ToString())));
            // Decimal labels default to the Chinese list. An English label is understood only when
            // the English flag is passed; otherwise it writes as "0".
            Assert.Equal("2位小数", a.Read_dcm("2"));
            Assert.Equal("0", a.Write_dcm("2 decimal places"));
            Assert.Equal("2", a.Write_dcm("2 decimal places", true));
            Assert.Equal("5", a.Write_style("yc", true));
            Assert.Equal("yc_data", a.Read_style("9", true));
            Assert.Equal("", a.Read_CleanEmpty(a.Write_CleanEmpty("")));
        }

        [Fact]
        public void Port_keys_and_numbers_convert_as_CLT_portId_uses_them()
        {
            for (int i = 0; i <= 9; i++) Assert.Equal(i, a.Port_StringToNum(a.Write_port(i)));
            Assert.Equal(3, a.Port_StringToNum("rs485_3"));
            // "eth1:5" reads as 10 rather than by its own number, and "wifi" reads as 0.
            Assert.Equal(10, a.Port_StringToNum("eth1:5"));
            Assert.Equal(0, a.Port_StringToNum("wifi"));
            // Writing names eth1 ports by the number minus 9, so 10 gives "eth1:1" and 31 gives
            // "eth1:22". 32 lies past that range and gives "".
            Assert.Equal("eth1:1", a.Write_port(10));
            Assert.Equal("eth1:22", a.Write_port(31));
            Assert.Equal("", a.Write_port(32));
            // Bytes are taken low byte first. 0x3F800000 is the IEEE 754 single-precision pattern
            // of 1.0, so its top byte 0x3F is the last argument.
            Assert.Equal(1.0f, a.Fun_ByteToFloat(0, 0, 0x80, 0x3F));
        }
    }

    public class ProjectGatewayTests
    {
        /// <summary>
        /// The 23 port fields in stored order: 0 name, 1 enable flag, 2 baud rate, 8 protocol, 20
        /// template file, and 22 the value kept only for CMPMode.
        /// </summary>
        static string[] Port(string name, string proto) =>
            new[] { name, "true", "9600", "8", "0", "1", "", "", proto, "", "", "", "", "false", "", "false", "false", "", "", "", "tpl.csv", "", "5" };

        [Fact]
        public void Ports_and_devices_are_added_saved_found_and_removed()
        {
            Project_Gateway p = new Project_Gateway();
            p.Create_projct_Gateway_Info(new HeadInfo { confName = "gw" }, new Basic(), new Dictionary<string, Gateway_port_list>());
            Assert.Throws<ArgumentException>(() => p.Create_projct_Gateway_Info(new HeadInfo { confName = "gw" }, new Basic(), new Dictionary<string, Gateway_port_list>()));

            p.Add_Gateway_Serial_port("gw", "rs485_1", Port("rs485_1", "ModbusHost_RTU_Addr"), new Dictionary<string, Gateway_port_list_device>());
            // The port reads back field for field, except that the boolean fields come back in
            // .NET spelling, "True"/"False".
            Assert.Equal(Port("rs485_1", "ModbusHost_RTU_Addr").Select(x => x == "true" ? "True" : x == "false" ? "False" : x), p.Get_Gateway_Serial_port("gw", "rs485_1"));
            // Only CMPMode keeps index 22; other protocols store -1.
            p.Save_Gateway_Serial_port("gw", "rs485_1", Port("rs485_1", "CMPMode"));
            Assert.Equal(5, p._dic_GatewayInfo["gw"]._Gateway_port_list["rs485_1"].CPMData_Source);
            p.Save_Gateway_Serial_port("gw", "rs485_1", Port("rs485_1", "ModbusHost_RTU_Addr"));
            Assert.Equal(-1, p._dic_GatewayInfo["gw"]._Gateway_port_list["rs485_1"].CPMData_Source);

            p.Add_Gateway_device_basic("gw", "rs485_1", "1", new[] { "1", "meter", "", "1", "1", "tpl.csv" }, new List<string>());
            // Device keys are unique within a port: reusing "1" throws even though the other
            // fields differ.
            Assert.Throws<ArgumentException>(() => p.Add_Gateway_device_basic("gw", "rs485_1", "1", new[] { "1", "m2", "", "2", "1", "tpl.csv" }, new List<string>()));
            // The same point added twice is kept twice. One removal takes out only one of them, so
            // "U_1" remains.
            p.Add_projct_Device_list("gw", "rs485_1", "1", "U_1");
            p.Add_projct_Device_list("gw", "rs485_1", "1", "U_1");
            p.Remove_Gateway_device_para("gw", "rs485_1", "1", "U_1");
            Assert.Equal(new[] { "U_1" }, p._dic_GatewayInfo["gw"]._Gateway_port_list["rs485_1"]._Gateway_port_list_device["1"].dataListId);
            p.Remove_Gateway_device_basic("gw", "rs485_1", "1");
            p.Remove_Gateway_Serial_port("gw", "rs485_1");
            Assert.Empty(p._dic_GatewayInfo["gw"]._Gateway_port_list);

            // The gateway's device dictionary is seeded by hand here. A gateway with no entry in
            // it makes Create_projct_Device throw KeyNotFoundException.
            p._dictionary_Device["gw"] = new Dictionary<string, Device_parameter_list>();
            p.Create_projct_Device("gw", "tpl.csv", new Dictionary<string, Device_message>(), "");
            Assert.Throws<KeyNotFoundException>(() => p.Create_projct_Device("none", "tpl.csv", new Dictionary<string, Device_message>(), ""));
            p.Remove_projct_Device("gw", "tpl.csv");
            Assert.Empty(p._dictionary_Device["gw"]);
        }

        [Fact]
        public void FindNode_matches_direct_children_only()
        {
            TreeNode root = new TreeNode("p");
            TreeNode gw = root.Nodes.Add("gw");
            gw.Nodes.Add("rs485_1");
            Project_Gateway p = new Project_Gateway();
            // FindNode looks only at direct children, so the port two levels below root gives
            // null.
            Assert.Same(gw, p.FindNode(root, "gw"));
            Assert.Null(p.FindNode(root, "rs485_1"));
        }
    }

    public class RuleAndSlotTests
    {
        [Fact]
        public void Rule_lists_stay_parallel_through_add_change_and_delete()
        {
            Dic_ruledata d = new Dic_ruledata();
            // Each gateway keeps rule, rule_para, rule_dev and rule_dev_new in step, with one
            // entry per rule at the same index.
            d.AddParaRule("gw", "r1", new rulepara(), new List<int> { 1 }, new List<string> { "a" });
            d.AddParaRule("gw", "r2", new rulepara(), new List<int> { 2 }, new List<string> { "b" });
            rulepara np = new rulepara { type = "PID" };
            // Renaming r2 to r3 rewrites index 1 in place. SelectPara therefore finds r3 at 1,
            // holding the very parameter object passed.
            d.ChangeParaRule("gw", "r2", "r3", np, new List<int> { 3 }, new List<string> { "c" });
            Assert.Equal(1, d.SelectPara("gw", "r3"));
            Assert.Same(np, d.dic_ruledata["gw"].rule_para[1]);
            // Deleting index 0 removes one entry from all four lists and moves r3, with its device
            // list {3}, to index 0. The deleted name then gives -1.
            d.DeleteParaRule("gw", 0);
            RuleRoot r = d.dic_ruledata["gw"];
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { r.rule.Count, r.rule_para.Count, r.rule_dev.Count, r.rule_dev_new.Count });
            Assert.Equal(3, r.rule_dev[0][0]);
            Assert.Equal(-1, d.SelectPara("gw", "r1"));
        }

        [Fact]
        public void Device_ids_take_the_lowest_free_slot_of_240()
        {
            DevListDictionary d = new DevListDictionary();
            d.Init("gw");
            // SelDevNum gives the lowest unused id from 1 to 240. With 1 and 2 taken it is 3, and
            // freeing 1 makes it 1 again.
            d.AddDevNum("gw", "rs485_1", 1);
            d.AddDevNum("gw", "rs485_1", 2);
            Assert.Equal(3, d.SelDevNum("gw"));
            d.DeleteDevNum("gw", 1);
            Assert.Equal(1, d.SelDevNum("gw"));
            // Re-adding 2 in this loop is accepted. With all 240 ids taken, SelDevNum returns 0.
            for (int i = 1; i <= 240; i++) d.AddDevNum("gw", "rs485_1", i);
            Assert.Equal(0, d.SelDevNum("gw"));
            d.ReName("gw", "gw2");
            Assert.Equal(0, d.SelDevNum("gw2"));
            d.Init("gw2");
            Assert.Equal(1, d.SelDevNum("gw2"));
        }

        [Fact]
        public void Test_points_are_slots_that_only_grow_and_track_the_highest_id()
        {
            TestPoint_list t = new TestPoint_list();
            // init(3) makes slots 0 to 2. Writing slot 2 sets maxTestpoint to 2, while slot 3
            // throws KeyNotFoundException.
            t.init(3);
            t.changeValue(2, "U_1", 1.5f, 4, 1, DateTime.Now, true);
            Assert.Equal(2, t.maxTestpoint);
            Assert.Equal("U_1", t._message[2].nodeName);
            Assert.Throws<KeyNotFoundException>(() => t.changeValue(3, "x", 0, 0, 0, DateTime.Now, true));
            // AddTotal(5) grows the map to slots 0 to 4, and the smaller AddTotal(2) removes none.
            // Only init shrinks it.
            t.AddTotal(5);
            t.AddTotal(2);
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, t._message.Keys.OrderBy(k => k));
            t.init(1);
            Assert.Single(t._message);
        }
    }

    public class DALVEREX100DataSwitchTests
    {
        [Fact]
        public void Labels_round_trip_and_unknown_text_falls_back()
        {
            DALVEREX100_DataSwitch s = new DALVEREX100_DataSwitch();
            for (int i = 0; i <= 2; i++) Assert.Equal(i, s.CopyDevStyle(s.CopyDevStyle(i)));
            for (int i = 0; i <= 1; i++) Assert.Equal(i, s.TempData_ED(s.TempData_ED(i)));
            for (int i = 0; i <= 5; i++) Assert.Equal(i, s.TempData_dcm(s.TempData_dcm(i)));
            for (int i = 0; i <= 5; i++) Assert.Equal(i, s.alarm_factor(s.alarm_factor(i)));
            for (int i = 0; i <= 15; i++) Assert.Equal(i, s.TempDataStyle(s.TempDataStyle(i)));
            // Unknown text falls back differently per converter: 2 for CopyDevStyle and 0 for
            // TempDataStyle. ">=" is alarm factor 0 and "Uint16" is data style 5.
            Assert.Equal(2, s.CopyDevStyle("x"));
            Assert.Equal(0, s.alarm_factor(">="));
            Assert.Equal(5, s.TempDataStyle("Uint16"));
            Assert.Equal(0, s.TempDataStyle("x"));
        }
    }
}
