/*
 * Attach binds an SBXPC object to the control together with an event multicaster, then registers
 * terminals 1 and 2 with password machineNumber * 111 and MachineID "T" plus the number. Unless
 * connect is false, it connects each terminal over TCP/IP with that password and throws if one
 * refuses. LastError returns GetLastError's code, or -1 if it is left unset.
 */
using SBXPCLib;

namespace AxSBXPCLib.Tests
{
    /// <summary>
    /// Attaches the stand-in control as a program would, with terminals 1 and 2 (passwords 111 and 222).
    /// </summary>
    internal static class Terminals
    {
        internal const string Address = "127.0.0.1";

        internal static SBXPC Attach(AxSBXPC control, bool connect = true)
        {
            SBXPC ocx = SBXPC.Attach(control, new AxSBXPCEventMulticaster(control));
            for (int machineNumber = 1; machineNumber <= 2; machineNumber++)
            {
                string address = Address;
                ocx.Devices[machineNumber] = new Device { Password = machineNumber * 111, MachineID = "T" + machineNumber };
                if (connect && !control.ConnectTcpip(machineNumber, ref address, 5005, machineNumber * 111))
                {
                    throw new System.InvalidOperationException("terminal " + machineNumber + " did not connect");
                }
            }
            return ocx;
        }

        internal static int LastError(AxSBXPC control)
        {
            int code = -1;
            control.GetLastError(ref code);
            return code;
        }
    }
}
