// Stand-in for the control's interop assembly (Interop.SBXPCLib), which on Windows is generated from the
// SBXPC type library. It holds only the members that AxSBXPC calls, in the signatures it calls them with.
namespace SBXPCLib
{
    /// <summary>
    /// The control's dispatch interface: every member of AxSBXPC forwards to one of these.
    /// </summary>
    public interface _DSBXPC
    {
        /// <summary>
        /// Unlike a type-library import, which gives this interface a Guid, marks it as an
        /// IDispatch interface and gives each member a DispId, this stub declares the members with
        /// no COM attributes, so it is a plain .NET interface that calls the control through no
        /// dispatch mapping.
        /// </summary>
        int CommPort { get; set; }
        int Baudrate { get; set; }
        bool ReadMark { get; set; }
        bool ReadSLogWithPos(int dwMachineNumber, int dwStartPos, int dwEndPos);
        bool GetDeviceUniqueID(int dwMachineNumber, ref object dwDeviceUniqueID);
        bool GetDeviceUniqueID1(int dwMachineNumber, ref string dwDeviceUniqueID);
        bool GetDeviceModel(int dwMachineNumber, ref int dwIsBigUserId, ref int dwCompanyType, ref int dwMachineType, ref int dwMachineVersion);
        bool XML_ParseBinaryAnsi2Unicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen);
        void AboutBox();
        bool GetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName);
        bool SetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName);
        bool StartEventCapture(int dwCommType, int dwParam1, int dwParam2);
        void StopEventCapture();
        int XML_ParseInt(ref string lpszXML, string lpszTagname);
        int XML_ParseLong(ref string lpszXML, string lpszTagname);
        bool XML_ParseBoolean(ref string lpszXML, string lpszTagname);
        bool XML_ParseString(ref string lpszXML, string lpszTagname, ref string lpszValue);
        bool XML_ParseBinaryByte(ref string lpszXML, string lpszTagname, ref byte pData, int dwLen);
        bool XML_ParseBinaryWord(ref string lpszXML, string lpszTagname, ref ushort pData, int dwLen);
        bool XML_ParseBinaryLong(ref string lpszXML, string lpszTagname, ref int pData, int dwLen);
        bool XML_ParseBinaryUnicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen);
        bool XML_AddInt(ref string lpszXML, string lpszTagname, int nValue);
        bool XML_AddLong(ref string lpszXML, string lpszTagname, int dwValue);
        bool XML_AddBoolean(ref string lpszXML, string lpszTagname, bool bValue);
        bool XML_AddString(ref string lpszXML, string lpszTagname, string lpszValue);
        bool XML_AddBinaryByte(ref string lpszXML, string lpszTagname, ref byte dwData, int dwLen);
        bool XML_AddBinaryWord(ref string lpszXML, string lpszTagname, ref ushort dwData, int dwLen);
        bool XML_AddBinaryLong(ref string lpszXML, string lpszTagname, ref int dwData, int dwLen);
        bool XML_AddBinaryUnicode(ref string lpszXML, string lpszTagname, ref string lpszData);
        bool XML_AddBinaryGlyph(ref string lpszXML, string lpszMessage, int width, int height, string lpszFontDescriptor);
        int ConnectP2p(ref string lpszMachineID, ref string lpszServerIPAddress, int dwServerPortNumber, int dwPassWord, ref int pnError);
        bool PrepareP2p(ref string lpszMachineID, ref string lpszServerIPAddress, int dwServerPortNumber, ref int dwYearStart, ref int dwMonthStart, ref int dwDayStart, ref int dwYearEnd, ref int dwMonthEnd, ref int dwDayEnd, ref int pnError);
        bool XML_AddBinaryNameGlyph(int dwMachineNumber, ref string lpszXML, ref string lpszName);
        bool XML_ParseMultiUnicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen);
        bool SetDeviceTime1(int dwMachineNumber, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond);
        void Disconnect1(int dwMachineNumber);
        void DisconnectAll();
        bool GeneralOperationXML1(int dwMachineNumber, ref string lpszReqNResXML);
        void UseInternalRedraw(int redraw);
        int GetInternalFwVer(int dwMachineNumber);
        bool ReadGLogWithPos(int dwMachineNumber, int dwStartPos, int dwEndPos);
        bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable);
        bool GetSerialNumber(int dwMachineNumber, ref string lpszSerialNumber);
        int GetBackupNumber(int dwMachineNumber);
        bool GetProductCode(int dwMachineNumber, ref string lpszProductCode);
        bool ClearKeeperData(int dwMachineNumber);
        bool EmptyEnrollData(int dwMachineNumber);
        bool EmptyGeneralLogData(int dwMachineNumber);
        bool EmptySuperLogData(int dwMachineNumber);
        bool GetUserName(int deviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName);
        bool GetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName);
        bool SetUserName(int deviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName);
        bool SetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName);
        bool GetCompanyName(int dwMachineNumber, ref object dwCompanyName);
        bool GetCompanyName1(int dwMachineNumber, ref string dwCompanyName);
        bool SetCompanyName(int dwMachineNumber, int vKind, ref object dwCompanyName);
        bool SetCompanyName1(int dwMachineNumber, int vKind, ref string dwCompanyName);
        bool GetDoorStatus(int dwMachineNumber, ref int dwValue);
        bool SetDoorStatus(int dwMachineNumber, int dwValue);
        bool GetBellTime(int dwMachineNumber, ref int dwValue, ref int dwBellInfo);
        bool SetBellTime(int dwMachineNumber, int dwValue, ref int dwBellInfo);
        bool ConnectSerial(int dwMachineNumber, int dwCommPort, int dwBaudRate);
        bool ConnectTcpip(int dwMachineNumber, ref string lpszIPAddress, int dwPortNumber, int dwPassWord);
        void Disconnect();
        bool SetIPAddress(ref string lpszIPAddress, int dwPortNumber, int dwPassWord);
        bool OpenCommPort(int dwMachineNumber);
        void CloseCommPort();
        bool GetLastError(ref int dwErrorCode);
        bool GeneralOperationXML(ref string lpszReqNResXML);
        bool GetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue);
        bool SetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue);
        bool ModifyDuressFP(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwDuressSetting);
        bool GetMachineIP(string lpszProduct, int dwMachineNumber, ref string lpszIPBuf);
        bool SetMachineType(string lpszMachineType);
        void DotNET();
        bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref object dwEnrollData, ref int dwPassWord);
        bool GetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord);
        bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, ref object dwEnrollData, int dwPassWord);
        bool SetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord);
        bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);
        bool ReadSuperLogData(int dwMachineNumber);
        bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);
        bool ReadGeneralLogData(int dwMachineNumber);
        bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);
        bool ReadAllSLogData(int dwMachineNumber);
        bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);
        bool ReadAllGLogData(int dwMachineNumber);
        bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);
        bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue);
        bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue);
        bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue);
        bool EnableDevice(int dwMachineNumber, int bFlag);
        bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int bFlag);
        bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwDayOfWeek);
        bool SetDeviceTime(int dwMachineNumber);
        bool PowerOnAllDevice();
        bool PowerOffDevice(int dwMachineNumber);
        bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege);
        bool ReadAllUserID(int dwMachineNumber);
    }

    /// <summary>
    /// The control's event interface, implemented by AxSBXPCEventMulticaster.
    /// </summary>
    public interface _DSBXPCEvents
    {
        void OnReceiveEventXML(string lpszEventXML);
    }
}
