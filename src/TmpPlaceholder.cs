// Temporary: lets the rest build until the own-classes work (BitList, UdpScan_message, debuginfo485) lands; then deleted.
using System.Collections.Generic;
namespace WindowsFormsApp2.Dictory { public class BitList { public List<string> list_1Bit,list_2Bit,list_4Bit,list_1Bit_32,list_2Bit_32,list_4Bit_32,list_Uint8,list_Int8,list_Uint16,list_Int16,list_Uint32,list_Int32,list_Uint64,list_Int64,list_Float,list_AscII,list_BCD8,list_BCD16,list_BCD32; } }
namespace WindowsFormsApp2.Modbus485 { public class debuginfo485 { public System.DateTime DataTime; public byte[] info; } }
namespace WindowsFormsApp2.Tcp { public class UdpScan_message { public System.Collections.Generic.Dictionary<int, string> Gateways = new System.Collections.Generic.Dictionary<int, string>(); public void Save_Udp_Message(int i, string s) { } } }
