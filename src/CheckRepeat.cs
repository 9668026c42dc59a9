using System.Collections.Generic;

namespace WindowsFormsApp2
{
    public class CheckRepeat
    {
        /// <summary>The first key that occurs a second time, or "" when all differ.</summary>
        public string Check(string[] keys)
        {
            HashSet<string> seen = new HashSet<string>();
            foreach (string k in keys)
                if (!seen.Add(k)) return k;
            return "";
        }
    }
}
