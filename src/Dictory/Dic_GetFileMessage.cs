/*
 * Holds file-transfer entries, keyed by an integer, in one public dictionary.
 */
using System.Collections.Generic;

namespace WindowsFormsApp2.Dictory
{
    public class Dic_GetFileMessage
    {
        public Dictionary<int, FileInfo> _dicFileInfo = new Dictionary<int, FileInfo>();
    }
}
