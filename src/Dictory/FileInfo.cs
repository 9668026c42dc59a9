/*
 * Describes one file-transfer entry: a name, a size, counters bag and Tbag, a message, and error
 * and success flags.
 */
namespace WindowsFormsApp2.Dictory
{
    public class FileInfo
    {
        public string name { get; set; }
        public int size { get; set; }
        public int bag { get; set; }
        public int Tbag { get; set; }
        public string message { get; set; }
        public bool geterror { get; set; }
        public bool getsuccess { get; set; }
    }
}
