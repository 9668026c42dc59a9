using System;

namespace WindowsFormsApp2.Modbus485
{
    /// <summary>One burst of debug text read from the serial line, with the time it was read.</summary>
    public class debuginfo485
    {
        public DateTime DataTime;
        public byte[] info;
    }
}
