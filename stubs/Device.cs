// Stand-in for a time-attendance terminal that the SBXPC control talks to. It holds what only the terminal
// knows; the stand-in control (SBXPC.cs) reads and changes it. Written from AxSBXPC's callers, not from the
// real device.
namespace SBXPCLib
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One terminal, known to the control by its machine number (the key in SBXPC.Devices).
    /// </summary>
    public class Device
    {
        public int Password;
        /// <summary>
        /// The id that ConnectP2p and PrepareP2p look the terminal up by.
        /// </summary>
        public string MachineID;
        public string SerialNumber;
        public string ProductCode;
        public string UniqueID;
        public int FirmwareVersion;
        public int BackupNumber;
        public int IsBigUserId;
        public int CompanyType;
        public int MachineType;
        public int MachineVersion;
        public bool Enabled = true;
        public bool PoweredOff;
        /// <summary>
        /// The terminal's clock is the PC's clock plus this offset.
        /// </summary>
        public TimeSpan ClockOffset;
        public Dictionary<int, int> Info = new Dictionary<int, int>();
        public Dictionary<int, int> LongInfo = new Dictionary<int, int>();
        public int DoorStatus;
        public int BellTime;
        public int BellInfo;
        public string CompanyName;
        public Dictionary<(int Number, int Kind), string> DepartNames = new Dictionary<(int Number, int Kind), string>();
        public Dictionary<int, string> UserNames = new Dictionary<int, string>();
        public SortedDictionary<(int EnrollNumber, int BackupNumber), Enrollment> Enrollments = new SortedDictionary<(int EnrollNumber, int BackupNumber), Enrollment>();
        /// <summary>
        /// Each record holds, in order: TMachineNumber, EnrollNumber, EMachineNumber, VerifyMode, Year, Month,
        /// Day, Hour, Minute, Second, as GetGeneralLogData fills them.
        /// </summary>
        public List<int[]> GeneralLogs = new List<int[]>();
        /// <summary>
        /// Each record holds, in order: TMachineNumber, SEnrollNumber, SMachineNumber, GEnrollNumber,
        /// GMachineNumber, Manipulation, BackupNumber, Year, Month, Day, Hour, Minute, Second, as
        /// GetSuperLogData fills them.
        /// </summary>
        public List<int[]> SuperLogs = new List<int[]>();
        /// <summary>
        /// How many general logs a ReadGeneralLogData with ReadMark set has already read.
        /// </summary>
        public int GeneralLogsRead;
        /// <summary>
        /// How many super logs a ReadSuperLogData with ReadMark set has already read.
        /// </summary>
        public int SuperLogsRead;

        /// <summary>
        /// The terminal's current time.
        /// </summary>
        public DateTime Now
        {
            get
            {
                return DateTime.Now + this.ClockOffset;
            }
        }
    }

    /// <summary>
    /// One enrollment record of a user, kept per enroll number and backup number.
    /// </summary>
    public class Enrollment
    {
        public int EMachineNumber;
        public int Privilege;
        public bool Enabled = true;
        public int Duress;
        public int Password;
        public int[] Template;
    }
}
