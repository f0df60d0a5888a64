using System.Windows.Forms;
using AxSBXPCLib;
using Xunit;

// Mono's Windows Forms is not thread-safe, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AxSBXPCLib.Tests
{
    public class GuardTests
    {
        /// <summary>
        /// Before the control is attached, methods, property accessors and the About box
        /// throw InvalidActiveXStateException naming the member.
        /// </summary>
        [Fact]
        public void MembersThrowUntilTheControlIsAttached()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0, dayOfWeek = 0;
                Assert.Contains("GetDeviceTime", Assert.Throws<AxHost.InvalidActiveXStateException>(
                    () => control.GetDeviceTime(1, ref year, ref month, ref day, ref hour, ref minute, ref second, ref dayOfWeek)).ToString());
                Assert.Contains("CommPort", Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.CommPort).ToString());
                Assert.Contains("ReadMark", Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.ReadMark = true).ToString());
                Assert.Contains("AboutBox", Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.ShowAboutBox()).ToString());
            }
        }
    }
}
