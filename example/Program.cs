/*
 * Runs one session against two terminals. It attaches an SBXPC to the host control and registers
 * terminals 1 and 2 with their passwords, then shows a refused connect and its error code. With
 * event capture on, it connects, clock-syncs, enrolls and names one user per terminal, and has
 * that user verify. Finally it reads each terminal's general logs back, resolves the user names,
 * and disconnects.
 */
using System;
using AxSBXPCLib;
using SBXPCLib;

namespace Example
{
    /// <summary>
    /// Connects two terminals, enrolls a user at each, captures their verifications as events and reads
    /// the attendance logs back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            using (AxSBXPC control = new AxSBXPC())
            {
                // The returned SBXPC is kept so the program can fill Devices and call Verify,
                // which is a method of SBXPC.
                SBXPC ocx = SBXPC.Attach(control, new AxSBXPCEventMulticaster(control));
                ocx.Devices[1] = new Device { Password = 1111 };
                ocx.Devices[2] = new Device { Password = 2222 };
                string address = "127.0.0.1";
                int error = 0;
                // 9999 matches neither password, so this connect is expected to fail and leave a
                // code for GetLastError.
                Console.WriteLine("Connect to terminal 1 with a wrong password: " + control.ConnectTcpip(1, ref address, 5005, 9999));
                control.GetLastError(ref error);
                Console.WriteLine("GetLastError: " + error + " (wrong password is " + SBXPC.WrongPassword + ")");
                // The handler is subscribed before capture starts, so the verifications in the
                // loop below arrive as XML events.
                control.OnReceiveEventXML += (sender, e) => Console.WriteLine("Event: " + e.lpszEventXML);
                control.StartEventCapture(0, 0, 0);
                for (int machineNumber = 1; machineNumber <= 2; machineNumber++)
                {
                    int[] template = new int[SBXPC.TemplateLength];
                    string name = machineNumber == 1 ? "Ann" : "Bob";
                    Console.WriteLine("Connect to terminal " + machineNumber + ": " + control.ConnectTcpip(machineNumber, ref address, 5005, machineNumber * 1111));
                    Console.WriteLine("Set its clock to the PC's: " + control.SetDeviceTime(machineNumber));
                    // SetEnrollData1 receives a ref to the first element and reads TemplateLength
                    // ints from there, so the array must be at least that long. The && skips
                    // naming the user if enrollment fails.
                    Console.WriteLine("Enroll user " + machineNumber + ", " + name + ": "
                        + (control.SetEnrollData1(machineNumber, machineNumber, 0, 0, ref template[0], 0) && control.SetUserName1(machineNumber, machineNumber, ref name)));
                    Console.WriteLine(name + " verifies at terminal " + machineNumber + ": " + ocx.Verify(machineNumber, machineNumber, 1));
                }
                for (int machineNumber = 1; machineNumber <= 2; machineNumber++)
                {
                    // These are initialised because C# requires ref arguments to be definitely
                    // assigned.
                    int tMachineNumber = 0, enrollNumber = 0, eMachineNumber = 0, mode = 0, year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0;
                    string name = null;
                    Console.WriteLine("Read the logs of terminal " + machineNumber + ": " + control.ReadAllGLogData(machineNumber));
                    // The loop stops when GetAllGLogData returns false, after the records loaded
                    // by ReadAllGLogData run out.
                    while (control.GetAllGLogData(machineNumber, ref tMachineNumber, ref enrollNumber, ref eMachineNumber, ref mode, ref year, ref month, ref day, ref hour, ref minute, ref second))
                    {
                        control.GetUserName1(machineNumber, enrollNumber, ref name);
                        Console.WriteLine("Log: terminal {0}, user {1} ({2}), verify mode {3}, {4:D4}-{5:D2}-{6:D2} {7:D2}:{8:D2}:{9:D2}",
                            tMachineNumber, enrollNumber, name, mode, year, month, day, hour, minute, second);
                    }
                }
                control.DisconnectAll();
                Console.WriteLine("Disconnected");
            }
        }
    }
}
