using WindowsFormsApp2.Dictory;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void PortKeysMapToNumbers()
        {
            Assert.Equal(3, new DeviceParaAnalysis().Port_StringToNum("rs485_3"));
        }
    }
}
