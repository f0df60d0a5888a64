/*
 * Tests the AxSBXPC wrapper's connection, clock, settings, identity, terminal-control and About
 * box members. Each test creates its own control in a using block, so the control is disposed at
 * the end. Terminals.Attach registers terminals 1 and 2 first. Each test then checks a call's
 * boolean or int result and, for failures, the code read through Terminals.LastError. Some tests
 * pass false to Attach so the connection calls themselves are what is tested. Others reach into
 * the Devices of the returned SBXPC object to set terminal state or simulate a verification, then
 * read the effect back through the wrapper.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SBXPCLib;
using Xunit;

namespace AxSBXPCLib.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// TCP/IP, serial, SetIPAddress with OpenCommPort, and P2P connections, and each way to end one.
        /// </summary>
        [Fact]
        public void ConnectsAndDisconnectsTerminals()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                // Passing false registers terminals 1 and 2 without connecting them, so each
                // connect call below is the first one for its terminal.
                SBXPC ocx = Terminals.Attach(control, false);
                // "T2" is the MachineID that Attach gives terminal 2, which is what ConnectP2p
                // looks up further down.
                string address = Terminals.Address, id = "T2", found = null;
                int error = -1, day = 0;
                // 111 is terminal 1's password, since Attach sets each password to machineNumber *
                // 111.
                Assert.True(control.ConnectTcpip(1, ref address, 5005, 111));
                Assert.True(control.GetMachineIP("", 1, ref found));
                Assert.Equal(Terminals.Address, found);
                // After this serial connection to terminal 2, CommPort and Baudrate read back the
                // port and rate that were passed in.
                Assert.True(control.ConnectSerial(2, 3, 115200));
                Assert.Equal(new[] { 3, 115200 }, new[] { control.CommPort, control.Baudrate });
                // A terminal reached only over serial has no IP to report, so GetMachineIP fails
                // for terminal 2.
                Assert.False(control.GetMachineIP("", 2, ref found));
                // Disconnect takes no machine number; the next two checks show it ends terminal
                // 2's serial link while terminal 1's TCP/IP link stays up.
                control.Disconnect();
                Assert.False(control.GetDeviceInfo(2, 1, ref day));
                Assert.True(control.GetDeviceInfo(1, 1, ref day));
                // SetIPAddress only stores the address, port and password 222, and the link opens
                // when OpenCommPort(2) is called; && runs OpenCommPort only if SetIPAddress
                // returned true.
                Assert.True(control.SetIPAddress(ref address, 5005, 222) && control.OpenCommPort(2));
                Assert.True(control.GetMachineIP("", 2, ref found));
                // Disconnect1 ends terminal 1 alone, and CloseCommPort then ends terminal 2's
                // link, each checked by GetDeviceInfo failing.
                control.Disconnect1(1);
                Assert.False(control.GetDeviceInfo(1, 1, ref day));
                control.CloseCommPort();
                Assert.False(control.GetDeviceInfo(2, 1, ref day));
                // ConnectP2p answers with an int rather than a bool: 2 here, for the terminal with
                // MachineID T2 and password 222. It returns 0 on failure, as the next test shows,
                // and reports its code through the ref error argument.
                Assert.Equal(2, control.ConnectP2p(ref id, ref address, 7000, 222, ref error));
                Assert.Equal(SBXPC.NoError, error);
                Assert.True(control.ConnectTcpip(1, ref address, 5005, 111));
                // DisconnectAll ends every link at once, so neither terminal answers afterwards.
                control.DisconnectAll();
                Assert.False(control.GetDeviceInfo(1, 1, ref day) || control.GetDeviceInfo(2, 1, ref day));
                // The machine type name given to the control is stored on the SBXPC object, where
                // MachineTypeName reads it.
                Assert.True(control.SetMachineType("BIG"));
                Assert.Equal("BIG", ocx.MachineTypeName);
            }
        }

        /// <summary>
        /// A wrong password, an unknown or powered-off terminal and a bad P2P date range fail,
        /// each with its code in GetLastError.
        /// </summary>
        [Fact]
        public void FailedConnectionsReportTheirError()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                // The terminals are left unconnected, so every connect attempt below is checked on
                // its own.
                SBXPC ocx = Terminals.Attach(control, false);
                string address = Terminals.Address, id = "T9";
                // start (2024) and end (2023) are reused as years, and once as a day, to build the
                // invalid ranges for PrepareP2p.
                int error = -1, start = 2024, month = 5, day = 10, end = 2023;
                // 999 is not terminal 1's password 111, so the connection is refused with
                // WrongPassword.
                Assert.False(control.ConnectTcpip(1, ref address, 5005, 999));
                Assert.Equal(SBXPC.WrongPassword, Terminals.LastError(control));
                // Machine number 3 is never registered by Attach, so even password 0 gives
                // NotConnected.
                Assert.False(control.ConnectTcpip(3, ref address, 5005, 0));
                Assert.Equal(SBXPC.NotConnected, Terminals.LastError(control));
                // SetIPAddress accepts the wrong password; the check happens at OpenCommPort,
                // which then fails with WrongPassword.
                Assert.True(control.SetIPAddress(ref address, 5005, 999));
                Assert.False(control.OpenCommPort(1));
                Assert.Equal(SBXPC.WrongPassword, Terminals.LastError(control));
                // No terminal has MachineID "T9", so ConnectP2p returns 0 and puts NotConnected in
                // its ref error.
                Assert.Equal(0, control.ConnectP2p(ref id, ref address, 7000, 111, ref error));
                Assert.Equal(SBXPC.NotConnected, error);
                id = "T1";
                // The start date 2024-5-10 lies after the end date 2023-5-10, so the range is
                // refused with BadParameter.
                Assert.False(control.PrepareP2p(ref id, ref address, 7000, ref start, ref month, ref day, ref end, ref month, ref day, ref error));
                Assert.Equal(SBXPC.BadParameter, error);
                // The range is in order but its end day is 2024, which is impossible, so this also
                // gives BadParameter.
                Assert.False(control.PrepareP2p(ref id, ref address, 7000, ref end, ref month, ref day, ref start, ref month, ref start, ref error));
                Assert.Equal(SBXPC.BadParameter, error);
                // 2023-5-10 to 2024-5-10 with MachineID T1 is valid, and the success also resets
                // GetLastError to NoError.
                Assert.True(control.PrepareP2p(ref id, ref address, 7000, ref end, ref month, ref day, ref start, ref month, ref day, ref error));
                Assert.Equal(SBXPC.NoError, Terminals.LastError(control));
                // Setting PoweredOff directly on terminal 1's Device makes even the correct
                // password 111 fail with NotConnected.
                ocx.Devices[1].PoweredOff = true;
                Assert.False(control.ConnectTcpip(1, ref address, 5005, 111));
                Assert.Equal(SBXPC.NotConnected, Terminals.LastError(control));
            }
        }

        /// <summary>
        /// Each terminal keeps its own clock; an impossible date is refused and changes nothing.
        /// </summary>
        [Fact]
        public void SetsAndReadsTheTerminalClock()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                Terminals.Attach(control);
                int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0, dayOfWeek = -1;
                // 2024 is a leap year, so 29 February is accepted. 2023 is not, so the next call
                // fails with BadParameter and the clock keeps 2024-02-29.
                Assert.True(control.SetDeviceTime1(1, 2024, 2, 29, 13, 14, 15));
                Assert.False(control.SetDeviceTime1(1, 2023, 2, 29, 13, 14, 15));
                Assert.Equal(SBXPC.BadParameter, Terminals.LastError(control));
                Assert.True(control.GetDeviceTime(1, ref year, ref month, ref day, ref hour, ref minute, ref second, ref dayOfWeek));
                // The day of week is compared as the DayOfWeek number, where 29 February 2024 is a
                // Thursday (4, counting from Sunday as 0).
                Assert.Equal(new[] { 2024, 2, 29, 13, 14, (int)DayOfWeek.Thursday }, new[] { year, month, day, hour, minute, dayOfWeek });
                // The terminal clock keeps running from the time that was set, so the seconds may
                // have moved from 15 by the time they are read.
                Assert.InRange(second, 15, 17);
                // SetDeviceTime without a date sets terminal 2 to the host's current time,
                // replacing the 2030 value. The read-back must therefore fall within a few seconds
                // of DateTime.Now.
                Assert.True(control.SetDeviceTime1(2, 2030, 1, 1, 0, 0, 0) && control.SetDeviceTime(2));
                Assert.True(control.GetDeviceTime(2, ref year, ref month, ref day, ref hour, ref minute, ref second, ref dayOfWeek));
                Assert.InRange(new DateTime(year, month, day, hour, minute, second), DateTime.Now.AddSeconds(-3), DateTime.Now.AddSeconds(1));
            }
        }

        /// <summary>
        /// Settings are kept per terminal and item, status counts what the terminal holds, and the
        /// identity members answer the terminal's own values.
        /// </summary>
        [Fact]
        public void ReadsSettingsStatusAndIdentity()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                SBXPC ocx = Terminals.Attach(control);
                // These fields are set directly on terminal 2's Device so the identity members
                // below can be checked against known values.
                Device device = ocx.Devices[2];
                device.SerialNumber = "SN-2";
                device.ProductCode = "PC-2";
                device.UniqueID = "U-2";
                device.FirmwareVersion = 20240101;
                device.BackupNumber = 10;
                device.MachineType = 7;
                // One super log of 13 zeroed ints is added, so status item 4 below reads 1.
                device.SuperLogs.Add(new int[13]);
                int value = 42, big = 0, company = 0, type = 0, version = 0;
                string serial = null, product = null, unique = null;
                object uniqueObject = null;
                // Item 5 is stored per terminal: terminal 1 gets 42 through both the short and
                // long setters, and terminal 2 gets 7.
                Assert.True(control.SetDeviceInfo(1, 5, 42) && control.SetDeviceLongInfo(1, 5, ref value) && control.SetDeviceInfo(2, 5, 7));
                Assert.True(control.GetDeviceInfo(1, 5, ref value));
                Assert.Equal(42, value);
                // Terminal 2's long value for item 5 reads 0 even though SetDeviceInfo stored 7,
                // so the long and short settings are read from separate values.
                Assert.True(control.GetDeviceLongInfo(2, 5, ref value));
                Assert.Equal(0, value);
                Assert.True(control.GetDeviceStatus(2, 4, ref value));
                Assert.Equal(1, value);
                // Status item 9 is outside the accepted items, so the call fails with
                // BadParameter.
                Assert.False(control.GetDeviceStatus(2, 9, ref value));
                Assert.Equal(SBXPC.BadParameter, Terminals.LastError(control));
                // Only the type output is checked; it answers the Device's MachineType of 7.
                Assert.True(control.GetDeviceModel(2, ref big, ref company, ref type, ref version));
                Assert.Equal(7, type);
                Assert.True(control.GetSerialNumber(2, ref serial) && control.GetProductCode(2, ref product));
                // GetDeviceUniqueID fills an object that is cast to string below, while
                // GetDeviceUniqueID1 fills a string directly.
                Assert.True(control.GetDeviceUniqueID(2, ref uniqueObject) && control.GetDeviceUniqueID1(2, ref unique));
                Assert.Equal(new[] { "SN-2", "PC-2", "U-2", "U-2" }, new[] { serial, product, unique, (string)uniqueObject });
                Assert.Equal(20240101, control.GetInternalFwVer(2));
                Assert.Equal(10, control.GetBackupNumber(2));
                // Terminal 3 is not registered, so the backup number reads 0 and the error is
                // NotConnected.
                Assert.Equal(0, control.GetBackupNumber(3));
                Assert.Equal(SBXPC.NotConnected, Terminals.LastError(control));
            }
        }

        /// <summary>
        /// Enabling, powering off and on, door and bell values, and clearing the terminal's data.
        /// </summary>
        [Fact]
        public void ControlsTheTerminal()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                SBXPC ocx = Terminals.Attach(control);
                Device device = ocx.Devices[1];
                // An Enrollment under key (5, 0) lets user 5 verify; the UserNames entry is one of
                // the things ClearKeeperData must remove.
                device.Enrollments[(5, 0)] = new Enrollment();
                device.UserNames[5] = "Ann";
                string address = Terminals.Address;
                int value = 0, bell = 9, status = -1;
                // While terminal 1 is disabled, user 5's verification fails; enabling it again
                // lets the same verification succeed.
                Assert.True(control.EnableDevice(1, 0));
                Assert.False(ocx.Verify(1, 5, 1));
                Assert.True(control.EnableDevice(1, 1));
                Assert.True(ocx.Verify(1, 5, 1));
                // SetBellTime(1, 8, ref bell = 9) stores 8 and 9, which GetBellTime returns as
                // status 8 and bell 9, next to door value 2.
                Assert.True(control.SetDoorStatus(1, 2) && control.SetBellTime(1, 8, ref bell));
                Assert.True(control.GetDoorStatus(1, ref value) && control.GetBellTime(1, ref status, ref bell));
                Assert.Equal(new[] { 2, 8, 9 }, new[] { value, status, bell });
                // Clearing empties terminal 1: status items 1 and 3 both read 0 and UserNames is
                // empty.
                Assert.True(control.ClearKeeperData(1));
                Assert.True(control.GetDeviceStatus(1, 1, ref value) && control.GetDeviceStatus(1, 3, ref status));
                Assert.Equal(new[] { 0, 0 }, new[] { value, status });
                Assert.Empty(device.UserNames);
                // A powered-off terminal answers nothing and refuses reconnection with
                // NotConnected, while terminal 2 keeps answering. PowerOnAllDevice then lets
                // terminal 1 connect again.
                Assert.True(control.PowerOffDevice(1));
                Assert.False(control.GetDoorStatus(1, ref value) || control.ConnectTcpip(1, ref address, 5005, 111));
                Assert.Equal(SBXPC.NotConnected, Terminals.LastError(control));
                Assert.True(control.GetDoorStatus(2, ref value));
                Assert.True(control.PowerOnAllDevice());
                Assert.True(control.ConnectTcpip(1, ref address, 5005, 111));
                Assert.Equal(SBXPC.NoError, Terminals.LastError(control));
            }
        }

        /// <summary>
        /// The host's About box request opens the control's About form; the switches reach it.
        /// </summary>
        [Fact]
        public void ShowsTheAboutBoxAndKeepsTheSwitches()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                SBXPC ocx = Terminals.Attach(control, false);
                control.ShowAboutBox();
                // The About form is found among the open forms by its title; Single fails if none
                // or more than one is open.
                Form about = Application.OpenForms.Cast<Form>().Single(form => form.Text == "About SBXPC");
                Assert.True(about.Visible);
                // The form is closed so it does not stay open into later tests.
                about.Close();
                // Both switches are forwarded to the SBXPC object, where InternalRedraw and DotNet
                // read them back.
                control.UseInternalRedraw(1);
                control.DotNET();
                Assert.Equal(1, ocx.InternalRedraw);
                Assert.True(ocx.DotNet);
            }
        }
    }
}
