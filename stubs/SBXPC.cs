// Stand-in for the SBXPC ActiveX control, which cannot be had here and which Mono could not host (it has no
// COM). It keeps the terminals it reaches in Devices and does their work itself. Written from AxSBXPC's
// callers, names and comments, not from the real control; its error codes are its own.
namespace SBXPCLib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The stand-in control that AxSBXPC forwards to once Attach has set it up.
    /// </summary>
    public class SBXPC : _DSBXPC
    {
        public const int NoError = 0;
        /// <summary>
        /// The terminal is not connected, does not exist or is powered off.
        /// </summary>
        public const int NotConnected = 1;
        public const int WrongPassword = 2;
        /// <summary>
        /// No such record, nothing to read, or the end of a read loop.
        /// </summary>
        public const int NoData = 3;
        public const int BadParameter = 4;
        public const int NotSupported = 5;
        /// <summary>
        /// How many ints an enrollment template holds.
        /// </summary>
        public const int TemplateLength = 8;
        public const int NameGlyphWidth = 96;
        public const int NameGlyphHeight = 16;

        /// <summary>
        /// The terminals this control can reach, by machine number. The caller fills it.
        /// </summary>
        public Dictionary<int, Device> Devices = new Dictionary<int, Device>();

        /// <summary>
        /// The connected terminals, each with the IP address it was connected at (null over a serial port).
        /// </summary>
        private Dictionary<int, string> connections = new Dictionary<int, string>();
        private int lastConnected;
        private int lastError;
        private string pendingIPAddress;
        private int pendingPassword;
        private bool capturing;
        private _DSBXPCEvents sink;
        private Queue<int[]> users = new Queue<int[]>();
        private Queue<int[]> generalLogs = new Queue<int[]>();
        private Queue<int[]> superLogs = new Queue<int[]>();

        public int CommPort { get; set; }
        public int Baudrate { get; set; }
        public bool ReadMark { get; set; }
        /// <summary>
        /// The last value given to SetMachineType.
        /// </summary>
        public string MachineTypeName { get; private set; }
        /// <summary>
        /// The last value given to UseInternalRedraw.
        /// </summary>
        public int InternalRedraw { get; private set; }
        /// <summary>
        /// Set once DotNET has been called.
        /// </summary>
        public bool DotNet { get; private set; }

        /// <summary>
        /// Does COM's part for a host under Mono: creates the stand-in, hands it to the host's
        /// AttachInterfaces as the host's ocx, and keeps the sink as the advised event sink. CreateSink is
        /// not run, since Mono's ConnectionPointCookie throws.
        /// </summary>
        public static SBXPC Attach(AxHost host, _DSBXPCEvents sink)
        {
            SBXPC control = new SBXPC();
            control.sink = sink;
            FieldInfo instance = typeof(AxHost).GetField("instance", BindingFlags.NonPublic | BindingFlags.Instance);
            instance.SetValue(host, control);
            typeof(AxHost).GetMethod("AttachInterfaces", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, null);
            // Mono's AxHost.Dispose hands instance to Marshal.ReleaseComObject, which refuses a managed object.
            instance.SetValue(host, null);
            return control;
        }

        /// <summary>
        /// The terminal's side: a person verifies at a terminal. Records a general log at the terminal's
        /// clock and, while capture is on, sends it as an event. Refused when the terminal is disabled or
        /// powered off, or the user is not enrolled or is disabled.
        /// </summary>
        public bool Verify(int machineNumber, int enrollNumber, int verifyMode)
        {
            Device device;
            if (!this.Devices.TryGetValue(machineNumber, out device) || !device.Enabled || device.PoweredOff)
            {
                return false;
            }
            Enrollment record = device.Enrollments.Where(pair => pair.Key.EnrollNumber == enrollNumber && pair.Value.Enabled)
                .Select(pair => pair.Value).FirstOrDefault();
            if (record == null)
            {
                return false;
            }
            DateTime now = device.Now;
            device.GeneralLogs.Add(new int[] { machineNumber, enrollNumber, record.EMachineNumber, verifyMode,
                now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second });
            if (this.capturing && this.sink != null)
            {
                string xml = "";
                this.XML_AddInt(ref xml, "MACHINENUMBER", machineNumber);
                this.XML_AddInt(ref xml, "ENROLLNUMBER", enrollNumber);
                this.XML_AddInt(ref xml, "VERIFYMODE", verifyMode);
                this.XML_AddInt(ref xml, "YEAR", now.Year);
                this.XML_AddInt(ref xml, "MONTH", now.Month);
                this.XML_AddInt(ref xml, "DAY", now.Day);
                this.XML_AddInt(ref xml, "HOUR", now.Hour);
                this.XML_AddInt(ref xml, "MINUTE", now.Minute);
                this.XML_AddInt(ref xml, "SECOND", now.Second);
                this.sink.OnReceiveEventXML(xml);
            }
            return true;
        }

        /// <summary>
        /// Keeps the error code for GetLastError and tells whether it is NoError.
        /// </summary>
        private bool Done(int error)
        {
            this.lastError = error;
            return error == NoError;
        }

        /// <summary>
        /// The terminal, when it is connected and powered on; else null, with NotConnected kept.
        /// </summary>
        private Device Connected(int machineNumber)
        {
            Device device;
            if (!this.connections.ContainsKey(machineNumber) || !this.Devices.TryGetValue(machineNumber, out device) || device.PoweredOff)
            {
                this.Done(NotConnected);
                return null;
            }
            this.Done(NoError);
            return device;
        }

        /// <summary>
        /// Connects a terminal that exists and is powered on, checking its password unless password is null.
        /// </summary>
        private bool Connect(int machineNumber, string ipAddress, int? password)
        {
            Device device;
            if (!this.Devices.TryGetValue(machineNumber, out device) || device.PoweredOff)
            {
                return this.Done(NotConnected);
            }
            if (password.HasValue && password.Value != device.Password)
            {
                return this.Done(WrongPassword);
            }
            this.connections[machineNumber] = ipAddress;
            this.lastConnected = machineNumber;
            return this.Done(NoError);
        }

        public bool ConnectTcpip(int dwMachineNumber, ref string lpszIPAddress, int dwPortNumber, int dwPassWord)
        {
            return this.Connect(dwMachineNumber, lpszIPAddress, dwPassWord);
        }

        public bool ConnectSerial(int dwMachineNumber, int dwCommPort, int dwBaudRate)
        {
            this.CommPort = dwCommPort;
            this.Baudrate = dwBaudRate;
            return this.OpenCommPort(dwMachineNumber);
        }

        public bool SetIPAddress(ref string lpszIPAddress, int dwPortNumber, int dwPassWord)
        {
            this.pendingIPAddress = lpszIPAddress;
            this.pendingPassword = dwPassWord;
            return this.Done(NoError);
        }

        /// <summary>
        /// Connects over TCP/IP when SetIPAddress came before, else over the serial port.
        /// </summary>
        public bool OpenCommPort(int dwMachineNumber)
        {
            string ipAddress = this.pendingIPAddress;
            this.pendingIPAddress = null;
            return this.Connect(dwMachineNumber, ipAddress, ipAddress == null ? (int?)null : this.pendingPassword);
        }

        public void CloseCommPort()
        {
            this.Disconnect();
        }

        public void Disconnect()
        {
            this.Disconnect1(this.lastConnected);
        }

        public void Disconnect1(int dwMachineNumber)
        {
            this.connections.Remove(dwMachineNumber);
            this.Done(NoError);
        }

        public void DisconnectAll()
        {
            this.connections.Clear();
            this.Done(NoError);
        }

        /// <summary>
        /// Connects the terminal whose MachineID is given and returns its machine number, or 0 with the
        /// error in pnError.
        /// </summary>
        public int ConnectP2p(ref string lpszMachineID, ref string lpszServerIPAddress, int dwServerPortNumber, int dwPassWord, ref int pnError)
        {
            int machineNumber = this.FindMachine(lpszMachineID);
            bool connected = machineNumber != 0 && this.Connect(machineNumber, lpszServerIPAddress, dwPassWord);
            pnError = this.lastError;
            return connected ? machineNumber : 0;
        }

        public bool PrepareP2p(ref string lpszMachineID, ref string lpszServerIPAddress, int dwServerPortNumber, ref int dwYearStart, ref int dwMonthStart, ref int dwDayStart, ref int dwYearEnd, ref int dwMonthEnd, ref int dwDayEnd, ref int pnError)
        {
            DateTime start, end;
            if (this.FindMachine(lpszMachineID) != 0 && this.TryDate(dwYearStart, dwMonthStart, dwDayStart, 0, 0, 0, out start)
                && this.TryDate(dwYearEnd, dwMonthEnd, dwDayEnd, 0, 0, 0, out end) && start > end)
            {
                this.Done(BadParameter);
            }
            pnError = this.lastError;
            return pnError == NoError;
        }

        /// <summary>
        /// The machine number of the terminal with that MachineID, or 0 with NotConnected kept.
        /// </summary>
        private int FindMachine(string machineID)
        {
            int machineNumber = this.Devices.Where(pair => pair.Value.MachineID == machineID).Select(pair => pair.Key).FirstOrDefault();
            this.Done(machineNumber == 0 ? NotConnected : NoError);
            return machineNumber;
        }

        /// <summary>
        /// Makes the date, or keeps BadParameter when it is impossible.
        /// </summary>
        private bool TryDate(int year, int month, int day, int hour, int minute, int second, out DateTime date)
        {
            try
            {
                date = new DateTime(year, month, day, hour, minute, second);
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                date = DateTime.MinValue;
                return this.Done(BadParameter);
            }
        }

        public bool SetMachineType(string lpszMachineType)
        {
            this.MachineTypeName = lpszMachineType;
            return this.Done(NoError);
        }

        public bool GetMachineIP(string lpszProduct, int dwMachineNumber, ref string lpszIPBuf)
        {
            if (this.Connected(dwMachineNumber) == null)
            {
                return false;
            }
            if (this.connections[dwMachineNumber] == null)
            {
                return this.Done(NoData);
            }
            lpszIPBuf = this.connections[dwMachineNumber];
            return true;
        }

        public bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwDayOfWeek)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device == null)
            {
                return false;
            }
            DateTime now = device.Now;
            dwYear = now.Year;
            dwMonth = now.Month;
            dwDay = now.Day;
            dwHour = now.Hour;
            dwMinute = now.Minute;
            dwSecond = now.Second;
            dwDayOfWeek = (int)now.DayOfWeek;
            return true;
        }

        /// <summary>
        /// Sets the terminal's clock to the PC's.
        /// </summary>
        public bool SetDeviceTime(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.ClockOffset = TimeSpan.Zero;
            }
            return device != null;
        }

        public bool SetDeviceTime1(int dwMachineNumber, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond)
        {
            Device device = this.Connected(dwMachineNumber);
            DateTime time;
            if (device == null || !this.TryDate(dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond, out time))
            {
                return false;
            }
            device.ClockOffset = time - DateTime.Now;
            return true;
        }

        public bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.Get(device.Info, dwInfo, ref dwValue);
        }

        public bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.Set(device.Info, dwInfo, dwValue);
        }

        public bool GetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.Get(device.LongInfo, dwInfo, ref dwValue);
        }

        public bool SetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.Set(device.LongInfo, dwInfo, dwValue);
        }

        /// <summary>
        /// Reads a setting, 0 until it is set.
        /// </summary>
        private bool Get(Dictionary<int, int> settings, int item, ref int value)
        {
            settings.TryGetValue(item, out value);
            return true;
        }

        private bool Set(Dictionary<int, int> settings, int item, int value)
        {
            settings[item] = value;
            return true;
        }

        /// <summary>
        /// Counts 1 users, 2 enrollment records, 3 general logs or 4 super logs.
        /// </summary>
        public bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device == null)
            {
                return false;
            }
            switch (dwStatus)
            {
                case 1:
                    dwValue = device.Enrollments.Keys.Select(key => key.EnrollNumber).Distinct().Count();
                    return true;
                case 2:
                    dwValue = device.Enrollments.Count;
                    return true;
                case 3:
                    dwValue = device.GeneralLogs.Count;
                    return true;
                case 4:
                    dwValue = device.SuperLogs.Count;
                    return true;
                default:
                    return this.Done(BadParameter);
            }
        }

        public bool GetDeviceModel(int dwMachineNumber, ref int dwIsBigUserId, ref int dwCompanyType, ref int dwMachineType, ref int dwMachineVersion)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device == null)
            {
                return false;
            }
            dwIsBigUserId = device.IsBigUserId;
            dwCompanyType = device.CompanyType;
            dwMachineType = device.MachineType;
            dwMachineVersion = device.MachineVersion;
            return true;
        }

        public bool GetSerialNumber(int dwMachineNumber, ref string lpszSerialNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            lpszSerialNumber = device == null ? lpszSerialNumber : device.SerialNumber;
            return device != null;
        }

        public bool GetProductCode(int dwMachineNumber, ref string lpszProductCode)
        {
            Device device = this.Connected(dwMachineNumber);
            lpszProductCode = device == null ? lpszProductCode : device.ProductCode;
            return device != null;
        }

        public bool GetDeviceUniqueID(int dwMachineNumber, ref object dwDeviceUniqueID)
        {
            string uniqueID = null;
            bool found = this.GetDeviceUniqueID1(dwMachineNumber, ref uniqueID);
            dwDeviceUniqueID = found ? uniqueID : dwDeviceUniqueID;
            return found;
        }

        public bool GetDeviceUniqueID1(int dwMachineNumber, ref string dwDeviceUniqueID)
        {
            Device device = this.Connected(dwMachineNumber);
            dwDeviceUniqueID = device == null ? dwDeviceUniqueID : device.UniqueID;
            return device != null;
        }

        /// <summary>
        /// The terminal's firmware version, or 0 when it is not connected.
        /// </summary>
        public int GetInternalFwVer(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            return device == null ? 0 : device.FirmwareVersion;
        }

        /// <summary>
        /// The terminal's backup number, or 0 when it is not connected.
        /// </summary>
        public int GetBackupNumber(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            return device == null ? 0 : device.BackupNumber;
        }

        public bool EnableDevice(int dwMachineNumber, int bFlag)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.Enabled = bFlag != 0;
            }
            return device != null;
        }

        /// <summary>
        /// Powers the terminal off, which also ends its connection.
        /// </summary>
        public bool PowerOffDevice(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.PoweredOff = true;
                this.connections.Remove(dwMachineNumber);
            }
            return device != null;
        }

        public bool PowerOnAllDevice()
        {
            foreach (Device device in this.Devices.Values)
            {
                device.PoweredOff = false;
            }
            return this.Done(NoError);
        }

        public bool GetDoorStatus(int dwMachineNumber, ref int dwValue)
        {
            Device device = this.Connected(dwMachineNumber);
            dwValue = device == null ? dwValue : device.DoorStatus;
            return device != null;
        }

        public bool SetDoorStatus(int dwMachineNumber, int dwValue)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.DoorStatus = dwValue;
            }
            return device != null;
        }

        public bool GetBellTime(int dwMachineNumber, ref int dwValue, ref int dwBellInfo)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device == null)
            {
                return false;
            }
            dwValue = device.BellTime;
            dwBellInfo = device.BellInfo;
            return true;
        }

        public bool SetBellTime(int dwMachineNumber, int dwValue, ref int dwBellInfo)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device == null)
            {
                return false;
            }
            device.BellTime = dwValue;
            device.BellInfo = dwBellInfo;
            return true;
        }

        /// <summary>
        /// Empties the terminal's users, their names and both logs.
        /// </summary>
        public bool ClearKeeperData(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device == null)
            {
                return false;
            }
            device.Enrollments.Clear();
            device.UserNames.Clear();
            this.EmptyGeneralLogData(dwMachineNumber);
            return this.EmptySuperLogData(dwMachineNumber);
        }

        public bool GetLastError(ref int dwErrorCode)
        {
            dwErrorCode = this.lastError;
            return true;
        }

        /// <summary>
        /// Shows a small non-modal About box.
        /// </summary>
        public void AboutBox()
        {
            Form about = new Form();
            about.Text = "About SBXPC";
            about.ClientSize = new Size(240, 60);
            about.Controls.Add(new Label { Text = "SBXPC stand-in control", Dock = DockStyle.Fill });
            about.Show();
            this.Done(NoError);
        }

        public void UseInternalRedraw(int redraw)
        {
            this.InternalRedraw = redraw;
            this.Done(NoError);
        }

        public void DotNET()
        {
            this.DotNet = true;
            this.Done(NoError);
        }

        /// <summary>
        /// The record of that user and backup number, or null with NoData kept.
        /// </summary>
        private Enrollment Record(Device device, int enrollNumber, int backupNumber)
        {
            Enrollment record = null;
            if (device != null && !device.Enrollments.TryGetValue((enrollNumber, backupNumber), out record))
            {
                this.Done(NoData);
            }
            return record;
        }

        /// <summary>
        /// Loads every enrollment record of the terminal for the GetAllUserID loop.
        /// </summary>
        public bool ReadAllUserID(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.Load(this.users, device.Enrollments.Select(pair => new int[] {
                pair.Key.EnrollNumber, pair.Value.EMachineNumber, pair.Key.BackupNumber, pair.Value.Privilege, pair.Value.Enabled ? 1 : 0 }));
        }

        public bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable)
        {
            int[] user = this.Next(dwMachineNumber, this.users);
            if (user == null)
            {
                return false;
            }
            dwEnrollNumber = user[0];
            dwEMachineNumber = user[1];
            dwBackupNumber = user[2];
            dwMachinePrivilege = user[3];
            dwEnable = user[4];
            return true;
        }

        /// <summary>
        /// Gives the template as an int[] of TemplateLength.
        /// </summary>
        public bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref object dwEnrollData, ref int dwPassWord)
        {
            int[] template = new int[TemplateLength];
            bool found = this.GetEnrollData1(dwMachineNumber, dwEnrollNumber, dwBackupNumber, ref dwMachinePrivilege, ref template[0], ref dwPassWord);
            dwEnrollData = found ? template : dwEnrollData;
            return found;
        }

        /// <summary>
        /// Writes the template into the caller's buffer of TemplateLength ints that starts at dwEnrollData.
        /// </summary>
        public unsafe bool GetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord)
        {
            Enrollment record = this.Record(this.Connected(dwMachineNumber), dwEnrollNumber, dwBackupNumber);
            if (record == null)
            {
                return false;
            }
            dwMachinePrivilege = record.Privilege;
            dwPassWord = record.Password;
            fixed (int* buffer = &dwEnrollData)
            {
                Marshal.Copy(record.Template, 0, (IntPtr)buffer, TemplateLength);
            }
            return true;
        }

        /// <summary>
        /// Takes the template as an int[] of TemplateLength; another length is a bad parameter.
        /// </summary>
        public bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, ref object dwEnrollData, int dwPassWord)
        {
            int[] template = dwEnrollData as int[];
            if (template == null || template.Length != TemplateLength)
            {
                return this.Done(BadParameter);
            }
            return this.Enroll(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, dwMachinePrivilege, (int[])template.Clone(), dwPassWord);
        }

        /// <summary>
        /// Reads the template from the caller's buffer of TemplateLength ints that starts at dwEnrollData.
        /// </summary>
        public unsafe bool SetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord)
        {
            int[] template = new int[TemplateLength];
            fixed (int* buffer = &dwEnrollData)
            {
                Marshal.Copy((IntPtr)buffer, template, 0, TemplateLength);
            }
            return this.Enroll(dwMachineNumber, dwEnrollNumber, dwMachineNumber, dwBackupNumber, dwMachinePrivilege, template, dwPassWord);
        }

        private bool Enroll(int machineNumber, int enrollNumber, int eMachineNumber, int backupNumber, int privilege, int[] template, int password)
        {
            Device device = this.Connected(machineNumber);
            if (device != null)
            {
                device.Enrollments[(enrollNumber, backupNumber)] = new Enrollment
                {
                    EMachineNumber = eMachineNumber, Privilege = privilege, Password = password, Template = template
                };
            }
            return device != null;
        }

        public bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            return this.Record(device, dwEnrollNumber, dwBackupNumber) != null && device.Enrollments.Remove((dwEnrollNumber, dwBackupNumber));
        }

        public bool EmptyEnrollData(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.Enrollments.Clear();
            }
            return device != null;
        }

        public bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege)
        {
            Enrollment record = this.Record(this.Connected(dwMachineNumber), dwEnrollNumber, dwBackupNumber);
            if (record != null)
            {
                record.Privilege = dwMachinePrivilege;
            }
            return record != null;
        }

        public bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int bFlag)
        {
            Enrollment record = this.Record(this.Connected(dwMachineNumber), dwEnrollNumber, dwBackupNumber);
            if (record != null)
            {
                record.Enabled = bFlag != 0;
            }
            return record != null;
        }

        public bool ModifyDuressFP(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwDuressSetting)
        {
            Enrollment record = this.Record(this.Connected(dwMachineNumber), dwEnrollNumber, dwBackupNumber);
            if (record != null)
            {
                record.Duress = dwDuressSetting;
            }
            return record != null;
        }

        /// <summary>
        /// Gives the user's name as a string.
        /// </summary>
        public bool GetUserName(int deviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName)
        {
            string name = null;
            bool found = this.GetUserName1(dwMachineNumber, dwEnrollNumber, ref name);
            lpszUserName = found ? name : lpszUserName;
            return found;
        }

        public bool GetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.Find(device.UserNames, dwEnrollNumber, ref lpszUserName);
        }

        /// <summary>
        /// Takes the user's name as a string.
        /// </summary>
        public bool SetUserName(int deviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName)
        {
            string name = lpszUserName as string;
            return name == null ? this.Done(BadParameter) : this.SetUserName1(dwMachineNumber, dwEnrollNumber, ref name);
        }

        public bool SetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.UserNames[dwEnrollNumber] = lpszUserName;
            }
            return device != null;
        }

        public bool GetCompanyName(int dwMachineNumber, ref object dwCompanyName)
        {
            string name = null;
            bool found = this.GetCompanyName1(dwMachineNumber, ref name);
            dwCompanyName = found ? name : dwCompanyName;
            return found;
        }

        public bool GetCompanyName1(int dwMachineNumber, ref string dwCompanyName)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device == null)
            {
                return false;
            }
            if (device.CompanyName == null)
            {
                return this.Done(NoData);
            }
            dwCompanyName = device.CompanyName;
            return true;
        }

        /// <summary>
        /// Takes the company name as a string.
        /// </summary>
        public bool SetCompanyName(int dwMachineNumber, int vKind, ref object dwCompanyName)
        {
            string name = dwCompanyName as string;
            return name == null ? this.Done(BadParameter) : this.SetCompanyName1(dwMachineNumber, vKind, ref name);
        }

        public bool SetCompanyName1(int dwMachineNumber, int vKind, ref string dwCompanyName)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.CompanyName = dwCompanyName;
            }
            return device != null;
        }

        public bool GetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.Find(device.DepartNames, (dwDepartNumber, dwDepartOrDaigong), ref lpszUserName);
        }

        public bool SetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.DepartNames[(dwDepartNumber, dwDepartOrDaigong)] = lpszUserName;
            }
            return device != null;
        }

        /// <summary>
        /// Looks a name up, keeping NoData when it is missing.
        /// </summary>
        private bool Find<TKey>(Dictionary<TKey, string> names, TKey key, ref string name)
        {
            string found;
            if (!names.TryGetValue(key, out found))
            {
                return this.Done(NoData);
            }
            name = found;
            return true;
        }

        /// <summary>
        /// Loads the records for a Get loop; loading nothing is NoData.
        /// </summary>
        private bool Load(Queue<int[]> loaded, IEnumerable<int[]> records)
        {
            loaded.Clear();
            foreach (int[] record in records)
            {
                loaded.Enqueue(record);
            }
            return this.Done(loaded.Count > 0 ? NoError : NoData);
        }

        /// <summary>
        /// The next loaded record, or null with NoData kept at the end.
        /// </summary>
        private int[] Next(int machineNumber, Queue<int[]> loaded)
        {
            if (this.Connected(machineNumber) == null)
            {
                return null;
            }
            if (loaded.Count == 0)
            {
                this.Done(NoData);
                return null;
            }
            return loaded.Dequeue();
        }

        /// <summary>
        /// Loads the logs at positions startPos to endPos, counting from 1, end included, clamped to the
        /// count; with mark set, the logs count as read afterwards.
        /// </summary>
        private bool ReadLogs(List<int[]> logs, ref int readMark, Queue<int[]> loaded, int startPos, int endPos, bool mark)
        {
            int first = Math.Max(startPos, 1) - 1;
            int last = Math.Min(endPos, logs.Count);
            if (mark)
            {
                readMark = logs.Count;
            }
            return this.Load(loaded, logs.Skip(first).Take(last - first).ToList());
        }

        /// <summary>
        /// Loads the general logs not yet read when ReadMark is set, else all of them.
        /// </summary>
        public bool ReadGeneralLogData(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.ReadLogs(device.GeneralLogs, ref device.GeneralLogsRead, this.generalLogs,
                this.ReadMark ? device.GeneralLogsRead + 1 : 1, int.MaxValue, this.ReadMark);
        }

        public bool ReadAllGLogData(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.ReadLogs(device.GeneralLogs, ref device.GeneralLogsRead, this.generalLogs, 1, int.MaxValue, false);
        }

        public bool ReadGLogWithPos(int dwMachineNumber, int dwStartPos, int dwEndPos)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.ReadLogs(device.GeneralLogs, ref device.GeneralLogsRead, this.generalLogs, dwStartPos, dwEndPos, false);
        }

        public bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            int[] log = this.Next(dwMachineNumber, this.generalLogs);
            if (log == null)
            {
                return false;
            }
            dwTMachineNumber = log[0];
            dwEnrollNumber = log[1];
            dwEMachineNumber = log[2];
            dwVerifyMode = log[3];
            dwYear = log[4];
            dwMonth = log[5];
            dwDay = log[6];
            dwHour = log[7];
            dwMinute = log[8];
            dwSecond = log[9];
            return true;
        }

        public bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            return this.GetGeneralLogData(dwMachineNumber, ref dwTMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwVerifyMode,
                ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
        }

        public bool EmptyGeneralLogData(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.GeneralLogs.Clear();
                device.GeneralLogsRead = 0;
            }
            return device != null;
        }

        /// <summary>
        /// Loads the super logs not yet read when ReadMark is set, else all of them.
        /// </summary>
        public bool ReadSuperLogData(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.ReadLogs(device.SuperLogs, ref device.SuperLogsRead, this.superLogs,
                this.ReadMark ? device.SuperLogsRead + 1 : 1, int.MaxValue, this.ReadMark);
        }

        public bool ReadAllSLogData(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.ReadLogs(device.SuperLogs, ref device.SuperLogsRead, this.superLogs, 1, int.MaxValue, false);
        }

        public bool ReadSLogWithPos(int dwMachineNumber, int dwStartPos, int dwEndPos)
        {
            Device device = this.Connected(dwMachineNumber);
            return device != null && this.ReadLogs(device.SuperLogs, ref device.SuperLogsRead, this.superLogs, dwStartPos, dwEndPos, false);
        }

        public bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            int[] log = this.Next(dwMachineNumber, this.superLogs);
            if (log == null)
            {
                return false;
            }
            dwTMachineNumber = log[0];
            dwSEnrollNumber = log[1];
            dwSMachineNumber = log[2];
            dwGEnrollNumber = log[3];
            dwGMachineNumber = log[4];
            dwManipulation = log[5];
            dwBackupNumber = log[6];
            dwYear = log[7];
            dwMonth = log[8];
            dwDay = log[9];
            dwHour = log[10];
            dwMinute = log[11];
            dwSecond = log[12];
            return true;
        }

        public bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            return this.GetSuperLogData(dwMachineNumber, ref dwTMachineNumber, ref dwSEnrollNumber, ref dwSMachineNumber, ref dwGEnrollNumber,
                ref dwGMachineNumber, ref dwManipulation, ref dwBackupNumber, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
        }

        public bool EmptySuperLogData(int dwMachineNumber)
        {
            Device device = this.Connected(dwMachineNumber);
            if (device != null)
            {
                device.SuperLogs.Clear();
                device.SuperLogsRead = 0;
            }
            return device != null;
        }

        /// <summary>
        /// Appends &lt;tag&gt;text&lt;/tag&gt; to the document.
        /// </summary>
        private bool Add(ref string lpszXML, string tag, string text)
        {
            lpszXML = lpszXML + "<" + tag + ">" + text + "</" + tag + ">";
            return this.Done(NoError);
        }

        /// <summary>
        /// The text of the first element with that tag, or null with NoData kept.
        /// </summary>
        private string Element(string lpszXML, string tag)
        {
            string open = "<" + tag + ">";
            int start = (lpszXML ?? "").IndexOf(open, StringComparison.Ordinal);
            int end = start < 0 ? -1 : lpszXML.IndexOf("</" + tag + ">", start + open.Length, StringComparison.Ordinal);
            if (end < 0)
            {
                this.Done(NoData);
                return null;
            }
            this.Done(NoError);
            return lpszXML.Substring(start + open.Length, end - start - open.Length);
        }

        /// <summary>
        /// The bytes held as two hex digits each under that tag, or null with the error kept.
        /// </summary>
        private byte[] ElementBytes(string lpszXML, string tag)
        {
            string text = this.Element(lpszXML, tag);
            try
            {
                return text == null ? null : Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(2 * i, 2), 16)).ToArray();
            }
            catch (FormatException)
            {
                this.Done(BadParameter);
                return null;
            }
        }

        private bool AddBytes(ref string lpszXML, string tag, byte[] bytes)
        {
            return this.Add(ref lpszXML, tag, BitConverter.ToString(bytes).Replace("-", ""));
        }

        /// <summary>
        /// Adds byteCount bytes read from the caller's buffer.
        /// </summary>
        private bool AddBinary(ref string lpszXML, string tag, IntPtr data, int byteCount)
        {
            byte[] bytes = new byte[byteCount];
            Marshal.Copy(data, bytes, 0, byteCount);
            return this.AddBytes(ref lpszXML, tag, bytes);
        }

        /// <summary>
        /// Writes at most byteCount bytes into the caller's buffer.
        /// </summary>
        private bool ParseBinary(string lpszXML, string tag, IntPtr data, int byteCount)
        {
            byte[] bytes = this.ElementBytes(lpszXML, tag);
            if (bytes != null)
            {
                Marshal.Copy(bytes, 0, data, Math.Min(bytes.Length, byteCount));
            }
            return bytes != null;
        }

        /// <summary>
        /// Decodes the bytes under that tag into at most dwLen characters.
        /// </summary>
        private bool ParseText(string lpszXML, string tag, ref string pData, int dwLen, Encoding encoding)
        {
            byte[] bytes = this.ElementBytes(lpszXML, tag);
            if (bytes == null)
            {
                return false;
            }
            string text = encoding.GetString(bytes);
            pData = text.Length > dwLen ? text.Substring(0, dwLen) : text;
            return true;
        }

        public bool XML_AddInt(ref string lpszXML, string lpszTagname, int nValue)
        {
            return this.Add(ref lpszXML, lpszTagname, nValue.ToString());
        }

        public bool XML_AddLong(ref string lpszXML, string lpszTagname, int dwValue)
        {
            return this.XML_AddInt(ref lpszXML, lpszTagname, dwValue);
        }

        public bool XML_AddBoolean(ref string lpszXML, string lpszTagname, bool bValue)
        {
            return this.Add(ref lpszXML, lpszTagname, bValue ? "1" : "0");
        }

        public bool XML_AddString(ref string lpszXML, string lpszTagname, string lpszValue)
        {
            return this.Add(ref lpszXML, lpszTagname, SecurityElement.Escape(lpszValue));
        }

        public unsafe bool XML_AddBinaryByte(ref string lpszXML, string lpszTagname, ref byte dwData, int dwLen)
        {
            fixed (byte* data = &dwData)
            {
                return this.AddBinary(ref lpszXML, lpszTagname, (IntPtr)data, dwLen);
            }
        }

        public unsafe bool XML_AddBinaryWord(ref string lpszXML, string lpszTagname, ref ushort dwData, int dwLen)
        {
            fixed (ushort* data = &dwData)
            {
                return this.AddBinary(ref lpszXML, lpszTagname, (IntPtr)data, dwLen * 2);
            }
        }

        public unsafe bool XML_AddBinaryLong(ref string lpszXML, string lpszTagname, ref int dwData, int dwLen)
        {
            fixed (int* data = &dwData)
            {
                return this.AddBinary(ref lpszXML, lpszTagname, (IntPtr)data, dwLen * 4);
            }
        }

        public bool XML_AddBinaryUnicode(ref string lpszXML, string lpszTagname, ref string lpszData)
        {
            return this.AddBytes(ref lpszXML, lpszTagname, Encoding.Unicode.GetBytes(lpszData));
        }

        /// <summary>
        /// Draws the message into a width by height one-bit image, with the font that the descriptor names,
        /// and adds it under GLYPH.
        /// </summary>
        public bool XML_AddBinaryGlyph(ref string lpszXML, string lpszMessage, int width, int height, string lpszFontDescriptor)
        {
            Font font;
            try
            {
                font = (Font)new FontConverter().ConvertFromInvariantString(lpszFontDescriptor);
            }
            catch (ArgumentException)
            {
                return this.Done(BadParameter);
            }
            return this.AddGlyph(ref lpszXML, "GLYPH", lpszMessage, width, height, font);
        }

        /// <summary>
        /// Draws the name at the name-glyph size and adds it under NAMEGLYPH.
        /// </summary>
        public bool XML_AddBinaryNameGlyph(int dwMachineNumber, ref string lpszXML, ref string lpszName)
        {
            return this.Connected(dwMachineNumber) != null
                && this.AddGlyph(ref lpszXML, "NAMEGLYPH", lpszName, NameGlyphWidth, NameGlyphHeight, SystemFonts.DefaultFont);
        }

        /// <summary>
        /// Packs the drawn text eight pixels a byte, each row starting a new byte, the leftmost pixel in the
        /// high bit.
        /// </summary>
        private bool AddGlyph(ref string lpszXML, string tag, string message, int width, int height, Font font)
        {
            int stride = (width + 7) / 8;
            byte[] bits = new byte[stride * height];
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                    graphics.DrawString(message, font, Brushes.Black, 0, 0);
                }
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                        {
                            bits[y * stride + x / 8] |= (byte)(0x80 >> (x % 8));
                        }
                    }
                }
            }
            return this.AddBytes(ref lpszXML, tag, bits);
        }

        /// <summary>
        /// The value of the first element with that tag, or 0 when it is missing.
        /// </summary>
        public int XML_ParseInt(ref string lpszXML, string lpszTagname)
        {
            int value = 0;
            string text = this.Element(lpszXML, lpszTagname);
            if (text != null && !int.TryParse(text, out value))
            {
                this.Done(BadParameter);
            }
            return value;
        }

        public int XML_ParseLong(ref string lpszXML, string lpszTagname)
        {
            return this.XML_ParseInt(ref lpszXML, lpszTagname);
        }

        public bool XML_ParseBoolean(ref string lpszXML, string lpszTagname)
        {
            return this.Element(lpszXML, lpszTagname) == "1";
        }

        public bool XML_ParseString(ref string lpszXML, string lpszTagname, ref string lpszValue)
        {
            string text = this.Element(lpszXML, lpszTagname);
            lpszValue = text == null ? lpszValue : WebUtility.HtmlDecode(text);
            return text != null;
        }

        public unsafe bool XML_ParseBinaryByte(ref string lpszXML, string lpszTagname, ref byte pData, int dwLen)
        {
            fixed (byte* data = &pData)
            {
                return this.ParseBinary(lpszXML, lpszTagname, (IntPtr)data, dwLen);
            }
        }

        public unsafe bool XML_ParseBinaryWord(ref string lpszXML, string lpszTagname, ref ushort pData, int dwLen)
        {
            fixed (ushort* data = &pData)
            {
                return this.ParseBinary(lpszXML, lpszTagname, (IntPtr)data, dwLen * 2);
            }
        }

        public unsafe bool XML_ParseBinaryLong(ref string lpszXML, string lpszTagname, ref int pData, int dwLen)
        {
            fixed (int* data = &pData)
            {
                return this.ParseBinary(lpszXML, lpszTagname, (IntPtr)data, dwLen * 4);
            }
        }

        public bool XML_ParseBinaryUnicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen)
        {
            return this.ParseText(lpszXML, lpszTagname, ref pData, dwLen, Encoding.Unicode);
        }

        public bool XML_ParseBinaryAnsi2Unicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen)
        {
            return this.ParseText(lpszXML, lpszTagname, ref pData, dwLen, Encoding.Default);
        }

        public bool XML_ParseMultiUnicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen)
        {
            return this.ParseText(lpszXML, lpszTagname, ref pData, dwLen, Encoding.UTF8);
        }

        /// <summary>
        /// Runs the operation that the request names in REQUEST on the terminal named in MACHINENUMBER.
        /// </summary>
        public bool GeneralOperationXML(ref string lpszReqNResXML)
        {
            return this.GeneralOperationXML1(this.XML_ParseInt(ref lpszReqNResXML, "MACHINENUMBER"), ref lpszReqNResXML);
        }

        /// <summary>
        /// Runs the operation that the request names in REQUEST: GetDeviceTime adds the terminal's time to
        /// the document, SetUserName sets NAME for ENROLLNUMBER; any other is not supported.
        /// </summary>
        public bool GeneralOperationXML1(int dwMachineNumber, ref string lpszReqNResXML)
        {
            string request = null;
            if (!this.XML_ParseString(ref lpszReqNResXML, "REQUEST", ref request))
            {
                return false;
            }
            switch (request)
            {
                case "GetDeviceTime":
                    int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0, dayOfWeek = 0;
                    return this.GetDeviceTime(dwMachineNumber, ref year, ref month, ref day, ref hour, ref minute, ref second, ref dayOfWeek)
                        && this.XML_AddInt(ref lpszReqNResXML, "YEAR", year) && this.XML_AddInt(ref lpszReqNResXML, "MONTH", month)
                        && this.XML_AddInt(ref lpszReqNResXML, "DAY", day) && this.XML_AddInt(ref lpszReqNResXML, "HOUR", hour)
                        && this.XML_AddInt(ref lpszReqNResXML, "MINUTE", minute) && this.XML_AddInt(ref lpszReqNResXML, "SECOND", second);
                case "SetUserName":
                    int enrollNumber = this.XML_ParseInt(ref lpszReqNResXML, "ENROLLNUMBER");
                    string name = null;
                    return this.XML_ParseString(ref lpszReqNResXML, "NAME", ref name) && this.SetUserName1(dwMachineNumber, enrollNumber, ref name);
                default:
                    return this.Done(NotSupported);
            }
        }

        public bool StartEventCapture(int dwCommType, int dwParam1, int dwParam2)
        {
            this.capturing = true;
            return this.Done(NoError);
        }

        public void StopEventCapture()
        {
            this.capturing = false;
            this.Done(NoError);
        }
    }
}
