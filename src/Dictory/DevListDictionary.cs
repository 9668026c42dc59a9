/*
 * Keeps, for each project name, a fixed table of 240 device-ID slots numbered 1 to 240, each
 * marked used or free together with a port name. Init must run for a project before any other call
 * that names it, because SelDevNum, AddDevNum, DeleteDevNum and ReName index the outer dictionary
 * directly and throw KeyNotFoundException for an unknown project. A caller typically asks
 * SelDevNum for a free ID, then claims it with AddDevNum and later frees it with DeleteDevNum.
 */
using System.Collections.Generic;

namespace WindowsFormsApp2.Dictory
{
    internal class DevListInit
    {
        public bool IsUsed = false;
        public string PortName = string.Empty;
    }

    public class DevListDictionary
    {
        private Dictionary<string, Dictionary<int, DevListInit>> _dicDevTotal = new Dictionary<string, Dictionary<int, DevListInit>>();

        public void Init(string projectname)
        {
            // Calling Init again for an existing project discards its old slots, so every device
            // ID of that project becomes free.
            if (_dicDevTotal.ContainsKey(projectname))
            {
                _dicDevTotal.Remove(projectname);
            }
            Dictionary<int, DevListInit> slots = new Dictionary<int, DevListInit>();
            // Keys run from 1 to 240, not 0 to 239, so slot 0 never exists and 0 can serve as the
            // "none free" result of SelDevNum.
            for (int i = 0; i < 240; i++)
            {
                DevListInit devListInit = new DevListInit();
                slots.Add(i + 1, devListInit);
            }
            _dicDevTotal.Add(projectname, slots);
        }

        public void ReName(string oldName,string newName)
        {
            // The same slot table object is moved under the new key, so used/free state survives
            // the rename.
            Dictionary<int, DevListInit> oldDic = _dicDevTotal[oldName];
            _dicDevTotal.Remove(oldName);
            _dicDevTotal.Add(newName, oldDic);
        }

        /// <summary>
        /// 查找可用设备ID
        /// </summary>
        public int SelDevNum(string projectname)
        {
            // Scans from ID 1 upward and returns the lowest free ID; for example, with IDs 1 and 2
            // used and 3 free it returns 3, and with all 240 used it returns 0.
            for (int i = 0; i < 240; i++)
            {
                if (!_dicDevTotal[projectname][i + 1].IsUsed)
                    return i + 1;
            }
            return 0;            
        }

        /// <summary>
        /// 删除指定位置设备ID
        /// </summary>
        public void DeleteDevNum(string projectname,int DevNum)
        {
            // Freeing replaces the entry with a new default one (IsUsed false, empty PortName); a
            // DevNum outside 1 to 240 adds a new key instead of failing.
            DevListInit devListInit = new DevListInit();
            _dicDevTotal[projectname][DevNum] = devListInit;
        }

        /// <summary>
        /// 添加设备
        /// </summary>
        public void AddDevNum(string projectname, string PortName, int devNum)
        {
            // Overwrites whatever was in the slot, so claiming an already used ID silently
            // replaces its port name.
            DevListInit devListInit = new DevListInit();
            devListInit.IsUsed = true;
            devListInit.PortName = PortName;
            _dicDevTotal[projectname][devNum] = devListInit;
        }
    }
}
