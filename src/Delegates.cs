using System.Collections.Generic;
using WindowsFormsApp2.Dictory;
using WindowsFormsApp2.Retransmission;

namespace WindowsFormsApp2
{
    public delegate bool LinkIP(string ip, int port);
    public delegate bool BreakLinkIP();
    public delegate bool linkModbus(string protName, int bauRate, int Paritynum, int databit, int stopbit);
    public delegate bool BreakModbus();
    public delegate void showForm();
    public delegate void ModifyTrans(Trans trans);
    public delegate void RenameGatewayMessage(string oldName, string newName);
    public delegate void createproject(string projectname);
    public delegate void CreateGatewayMessage(string[] headInfo, string[] basic);
    public delegate void TransfDelegate_AddDevice_All(Dictionary<string, List<List<string>>> dic);
}

namespace WindowsFormsApp2.Tcp
{
    public delegate void TranGetFileMessage();
    public delegate void TranGetFileMessageAgain(int index, string filename);
    public delegate void TranSetFileMessage();
    public delegate void TranSetFileMessageAgain(int index);
    public delegate bool checklink();
    public delegate void DeleteTemp(string tempName);
    public delegate void UpdateTemp(string tempPath, string tempName);
    public delegate List<string> FreshDevTempList();
}

namespace WindowsFormsApp2.FastConfig
{
    public delegate void AddGatherInfo(Dictionary<string, Dictionary<string, string>> portInfo, Dictionary<string, Dictionary<int, Gateway_port_list_device>> portDev);
    public delegate void AddTranInfo(Dictionary<string, Trans> tranInfo);
    public delegate void ImportFile(string path);
}

namespace WindowsFormsApp2.ProjectInfo
{
    public delegate void ReNameGateway(string oldName, string newName);
    public delegate void ReNameProjectInfo(string oldName, string newName);
}
