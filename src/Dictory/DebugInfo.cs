/*
 * Holds debug text entries keyed by an integer, in one public dictionary.
 */
using System.Collections.Generic;

namespace WindowsFormsApp2.Dictory
{
    public class DebugInfo
    {
        public Dictionary<int, string> info = new Dictionary<int, string>();
    }
}
