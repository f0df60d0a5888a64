/*
 * Hosts one ActiveX control on a Windows Forms surface and turns its COM interface into ordinary
 * .NET properties, methods and an event. AxHost creates the control from the class id passed to
 * the base constructor, then calls AttachInterfaces, which casts the live object to
 * SBXPCLib._DSBXPC and stores it in ocx. Each property accessor and public method has the same
 * shape: if ocx is null it throws AxHost.InvalidActiveXStateException, otherwise it forwards its
 * arguments unchanged and returns the control's result. Events go the other way: CreateSink
 * registers an AxSBXPCEventMulticaster with the control, DetachSink ends that registration, and
 * RaiseOnOnReceiveEventXML hands each delivered event to the OnReceiveEventXML subscribers.
 */
namespace AxSBXPCLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// DefaultEvent makes the Windows Forms designer choose OnReceiveEventXML when a developer
    /// double-clicks the control. ClsidAttribute carries the same class id string that the
    /// constructor passes to AxHost, so the designer and the runtime name the same COM class.
    /// DesignTimeVisible(true) keeps the control available in the designer.
    /// </summary>
    [DefaultEvent("OnReceiveEventXML")]
    [ClsidAttribute("{2894e36d-6941-48e0-abf9-0d38241884fb}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxSBXPC : AxHost
    {
        /// <summary>
        /// Typed reference to the live COM control. It stays null until AttachInterfaces succeeds.
        /// Every guard below tests it, so a null here makes each call fail with
        /// InvalidActiveXStateException instead of a NullReferenceException deep inside a
        /// forwarding line.
        /// </summary>
        private SBXPCLib._DSBXPC ocx;
        /// <summary>
        /// Sink object that CreateSink builds and registers with the control's connection point. It
        /// is given this host in its constructor, which links control events back to
        /// RaiseOnOnReceiveEventXML.
        /// </summary>
        private AxSBXPCEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle for the connection point registration made in CreateSink; DetachSink calls
        /// Disconnect on it to end the registration. If CreateSink throws before the assignment,
        /// the field stays null.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Holds the combined delegate of all OnReceiveEventXML subscribers. It is null while
        /// nobody is subscribed, and that is the case RaiseOnOnReceiveEventXML tests before
        /// invoking it.
        /// </summary>
        private _DSBXPCEvents_OnReceiveEventXMLEventHandler receiveEventXMLHandler;

        /// <summary>
        /// Only records the class id with AxHost; the COM control is created later by the base
        /// class. When the constructor returns, ocx is still null, so any property or method used
        /// this early throws InvalidActiveXStateException.
        /// </summary>
        public AxSBXPC() : 
                base("2894e36d-6941-48e0-abf9-0d38241884fb")
        {
            // Gives AxHost the delegate it runs for the control's About command. The target is
            // AboutBox, which also throws while ocx is null, so the About command works only once
            // the control is live.
            SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(this.AboutBox));
        }

        /// <summary>
        /// Hidden serialization stops the designer from writing a CommPort assignment into
        /// generated initialization code, where a read or write before the control exists would
        /// throw. DispId 1 is the property's dispatch id on the COM interface.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(1)]
        public virtual int CommPort
        {
            // The getter reports ActiveXInvokeKind.PropertyGet when ocx is null. Otherwise it
            // reads from the control on every access. No copy is kept here, so the value is
            // whatever the control holds at that moment.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CommPort", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CommPort;
            }
            // The setter reports PropertySet instead of PropertyGet, so the exception shows
            // whether a read or a write failed. The value is passed on with no range check on this
            // side; any limits on the port number are enforced, if at all, by the control.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CommPort", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CommPort = value;
            }
        }

        /// <summary>
        /// Follows the same pattern as CommPort under dispatch id 2: hidden from designer
        /// serialization, no local copy, and no check of the rate before it reaches the control.
        /// </summary>
        [DispIdAttribute(2)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int Baudrate
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Baudrate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Baudrate;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Baudrate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Baudrate = value;
            }
        }

        /// <summary>
        /// Boolean property under dispatch id 3. Like the two int properties it stores nothing
        /// here, so each get and set is a direct call into the control, guarded by the same null
        /// check.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(3)]
        public virtual bool ReadMark
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ReadMark", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReadMark;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ReadMark", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReadMark = value;
            }
        }

        /// <summary>
        /// Custom add and remove accessors keep subscribers in receiveEventXMLHandler, the field
        /// that RaiseOnOnReceiveEventXML invokes. Subscribing does not touch ocx, so handlers can
        /// be added before the control exists. They fire only after CreateSink has registered the
        /// sink.
        /// </summary>
        public event _DSBXPCEvents_OnReceiveEventXMLEventHandler OnReceiveEventXML
        {
            // MethodImplOptions.Synchronized on an instance accessor locks on this instance. Two
            // threads subscribing at once therefore cannot overwrite each other's update of the
            // combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate combination keeps duplicates: adding the same handler twice makes it
                // run twice for each event.
                this.receiveEventXMLHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the list unchanged. Removing the
                // last one sets the field back to null, so the raise method then skips the call.
                this.receiveEventXMLHandler -= value;
            }
        }

        /// <summary>
        /// The machine number and both positions are passed on as given. This side does not check
        /// that dwStartPos is below dwEndPos or that either is non-negative.
        /// </summary>
        public virtual bool ReadSLogWithPos(int dwMachineNumber, int dwStartPos, int dwEndPos)
        {
            // This guard opens every method. ocx is null before AttachInterfaces runs, or if its
            // cast failed, and the exception carries the method name and marks the failed
            // operation as MethodInvoke.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadSLogWithPos", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The bool comes straight from the control. The wrapper keeps no log position or
            // buffer, so any state a later read depends on is held by the control.
            bool returnValue = this.ocx.ReadSLogWithPos(dwMachineNumber, dwStartPos, dwEndPos);
            return returnValue;
        }

        /// <summary>
        /// Takes its result as ref object, which COM interop marshals as a VARIANT.
        /// GetDeviceUniqueID1 below makes the same kind of request with a ref string.
        /// </summary>
        public virtual bool GetDeviceUniqueID(int dwMachineNumber, ref object dwDeviceUniqueID)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceUniqueID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Because dwDeviceUniqueID is passed by reference, whatever the control stores in it
            // reaches the caller's variable after the call.
            bool returnValue = this.ocx.GetDeviceUniqueID(dwMachineNumber, ref dwDeviceUniqueID);
            return returnValue;
        }

        /// <summary>
        /// String-typed counterpart of GetDeviceUniqueID, forwarding to the control's
        /// GetDeviceUniqueID1 with the same machine number.
        /// </summary>
        public virtual bool GetDeviceUniqueID1(int dwMachineNumber, ref string dwDeviceUniqueID)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceUniqueID1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetDeviceUniqueID1(dwMachineNumber, ref dwDeviceUniqueID);
            return returnValue;
        }

        /// <summary>
        /// Four ref ints carry values back in one call. Because ref works both ways, the caller's
        /// starting values are also sent to the control.
        /// </summary>
        public virtual bool GetDeviceModel(int dwMachineNumber, ref int dwIsBigUserId, ref int dwCompanyType, ref int dwMachineType, ref int dwMachineVersion)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceModel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetDeviceModel(dwMachineNumber, ref dwIsBigUserId, ref dwCompanyType, ref dwMachineType, ref dwMachineVersion);
            return returnValue;
        }

        /// <summary>
        /// lpszXML is passed by reference, so the caller's XML string variable can be changed by
        /// the call. dwLen is forwarded without being compared with the length of pData on this
        /// side.
        /// </summary>
        public virtual bool XML_ParseBinaryAnsi2Unicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBinaryAnsi2Unicode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_ParseBinaryAnsi2Unicode(ref lpszXML, lpszTagname, ref pData, dwLen);
            return returnValue;
        }

        /// <summary>
        /// Also reached through the delegate set in the constructor. It returns nothing, so the
        /// only failure this wrapper can raise is the exception when ocx is null.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        /// <summary>
        /// The three ints go through unchanged and the name comes back through lpszUserName by
        /// reference.
        /// </summary>
        public virtual bool GetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDepartName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetDepartName(dwMachineNumber, dwDepartNumber, dwDepartOrDaigong, ref lpszUserName);
            return returnValue;
        }

        /// <summary>
        /// Even though this sets a name, lpszUserName is passed by reference to match the control's
        /// signature, so the caller's string can come back changed.
        /// </summary>
        public virtual bool SetDepartName(int dwMachineNumber, int dwDepartNumber, int dwDepartOrDaigong, ref string lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDepartName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetDepartName(dwMachineNumber, dwDepartNumber, dwDepartOrDaigong, ref lpszUserName);
            return returnValue;
        }

        /// <summary>
        /// The comm type and both parameters are forwarded as given. Events the control raises
        /// after this reach OnReceiveEventXML subscribers only if CreateSink succeeded in
        /// registering the multicaster.
        /// </summary>
        public virtual bool StartEventCapture(int dwCommType, int dwParam1, int dwParam2)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartEventCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.StartEventCapture(dwCommType, dwParam1, dwParam2);
            return returnValue;
        }

        /// <summary>
        /// Returns nothing, so the caller gets no sign of whether anything was stopped. The wrapper
        /// only forwards the call.
        /// </summary>
        public virtual void StopEventCapture()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StopEventCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopEventCapture();
        }

        /// <summary>
        /// Returns the control's int directly. There is no separate success flag, so telling a
        /// missing tag apart from a parsed value is left to the control.
        /// </summary>
        public virtual int XML_ParseInt(ref string lpszXML, string lpszTagname)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseInt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.XML_ParseInt(ref lpszXML, lpszTagname);
            return returnValue;
        }

        /// <summary>
        /// The return type is int, 32 bits, which is the size of a COM long. Despite the name, the
        /// result range is therefore the same as XML_ParseInt.
        /// </summary>
        public virtual int XML_ParseLong(ref string lpszXML, string lpszTagname)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseLong", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.XML_ParseLong(ref lpszXML, lpszTagname);
            return returnValue;
        }

        /// <summary>
        /// Returns the control's bool directly. XML_ParseString, by contrast, returns a bool and
        /// hands its value back through a ref argument.
        /// </summary>
        public virtual bool XML_ParseBoolean(ref string lpszXML, string lpszTagname)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBoolean", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_ParseBoolean(ref lpszXML, lpszTagname);
            return returnValue;
        }

        /// <summary>
        /// The bool result and the value written into lpszValue both come from a single control
        /// call. Both the XML and the value strings are passed by reference.
        /// </summary>
        public virtual bool XML_ParseString(ref string lpszXML, string lpszTagname, ref string lpszValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_ParseString(ref lpszXML, lpszTagname, ref lpszValue);
            return returnValue;
        }

        /// <summary>
        /// pData is one ref byte and dwLen is a separate count. The wrapper forwards both without
        /// relating them to each other.
        /// </summary>
        public virtual bool XML_ParseBinaryByte(ref string lpszXML, string lpszTagname, ref byte pData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBinaryByte", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_ParseBinaryByte(ref lpszXML, lpszTagname, ref pData, dwLen);
            return returnValue;
        }

        /// <summary>
        /// Same shape as XML_ParseBinaryByte, but pData is a ref ushort of 16 bits.
        /// </summary>
        public virtual bool XML_ParseBinaryWord(ref string lpszXML, string lpszTagname, ref ushort pData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBinaryWord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_ParseBinaryWord(ref lpszXML, lpszTagname, ref pData, dwLen);
            return returnValue;
        }

        /// <summary>
        /// Same shape again, with pData as a ref int of 32 bits.
        /// </summary>
        public virtual bool XML_ParseBinaryLong(ref string lpszXML, string lpszTagname, ref int pData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBinaryLong", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_ParseBinaryLong(ref lpszXML, lpszTagname, ref pData, dwLen);
            return returnValue;
        }

        /// <summary>
        /// String form of the binary parse. It differs from XML_ParseBinaryAnsi2Unicode only in
        /// which control method it reaches.
        /// </summary>
        public virtual bool XML_ParseBinaryUnicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseBinaryUnicode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_ParseBinaryUnicode(ref lpszXML, lpszTagname, ref pData, dwLen);
            return returnValue;
        }

        /// <summary>
        /// The Add methods mirror the Parse methods. lpszXML is passed by reference, so the control
        /// can hand back a changed XML string in the caller's variable, and the bool is the
        /// control's own result.
        /// </summary>
        public virtual bool XML_AddInt(ref string lpszXML, string lpszTagname, int nValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddInt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddInt(ref lpszXML, lpszTagname, nValue);
            return returnValue;
        }

        /// <summary>
        /// dwValue is a 32-bit int, so despite the name no wider value can be passed.
        /// </summary>
        public virtual bool XML_AddLong(ref string lpszXML, string lpszTagname, int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddLong", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddLong(ref lpszXML, lpszTagname, dwValue);
            return returnValue;
        }

        /// <summary>
        /// The C# bool is passed to the control's boolean parameter as the interface declares it.
        /// </summary>
        public virtual bool XML_AddBoolean(ref string lpszXML, string lpszTagname, bool bValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBoolean", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddBoolean(ref lpszXML, lpszTagname, bValue);
            return returnValue;
        }

        /// <summary>
        /// Here the value string is passed by value and only lpszXML by reference, so only the XML
        /// can come back changed.
        /// </summary>
        public virtual bool XML_AddString(ref string lpszXML, string lpszTagname, string lpszValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddString(ref lpszXML, lpszTagname, lpszValue);
            return returnValue;
        }

        /// <summary>
        /// dwData is passed by reference because the control's signature takes it that way, even
        /// though it is being added. dwLen is forwarded as given.
        /// </summary>
        public virtual bool XML_AddBinaryByte(ref string lpszXML, string lpszTagname, ref byte dwData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryByte", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddBinaryByte(ref lpszXML, lpszTagname, ref dwData, dwLen);
            return returnValue;
        }

        /// <summary>
        /// Word-sized counterpart of XML_AddBinaryByte, passing a ref ushort together with the
        /// count.
        /// </summary>
        public virtual bool XML_AddBinaryWord(ref string lpszXML, string lpszTagname, ref ushort dwData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryWord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddBinaryWord(ref lpszXML, lpszTagname, ref dwData, dwLen);
            return returnValue;
        }

        /// <summary>
        /// Long-sized counterpart, passing a ref int together with the count.
        /// </summary>
        public virtual bool XML_AddBinaryLong(ref string lpszXML, string lpszTagname, ref int dwData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryLong", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddBinaryLong(ref lpszXML, lpszTagname, ref dwData, dwLen);
            return returnValue;
        }

        /// <summary>
        /// Unlike the byte, word and long variants, this one has no length argument. lpszData is
        /// passed by reference.
        /// </summary>
        public virtual bool XML_AddBinaryUnicode(ref string lpszXML, string lpszTagname, ref string lpszData)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryUnicode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddBinaryUnicode(ref lpszXML, lpszTagname, ref lpszData);
            return returnValue;
        }

        /// <summary>
        /// width and height are passed as plain ints, with no sign or size check on this side. The
        /// message and font descriptor strings are passed by value.
        /// </summary>
        public virtual bool XML_AddBinaryGlyph(ref string lpszXML, string lpszMessage, int width, int height, string lpszFontDescriptor)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryGlyph", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddBinaryGlyph(ref lpszXML, lpszMessage, width, height, lpszFontDescriptor);
            return returnValue;
        }

        /// <summary>
        /// Returns an int rather than a bool, and also reports through pnError by reference. The
        /// machine id and the server address are both ref strings, so the caller's copies can
        /// change.
        /// </summary>
        public virtual int ConnectP2p(ref string lpszMachineID, ref string lpszServerIPAddress, int dwServerPortNumber, int dwPassWord, ref int pnError)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ConnectP2p", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.ConnectP2p(ref lpszMachineID, ref lpszServerIPAddress, dwServerPortNumber, dwPassWord, 
                ref pnError);
            return returnValue;
        }

        /// <summary>
        /// The six date parts and pnError are all passed by reference, so each goes into the
        /// control and can come back changed. No check on calendar ranges happens here.
        /// </summary>
        public virtual bool PrepareP2p(ref string lpszMachineID, ref string lpszServerIPAddress, int dwServerPortNumber, ref int dwYearStart, ref int dwMonthStart, ref int dwDayStart, ref int dwYearEnd, ref int dwMonthEnd, ref int dwDayEnd, ref int pnError)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PrepareP2p", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.PrepareP2p(ref lpszMachineID, ref lpszServerIPAddress, dwServerPortNumber, ref dwYearStart, 
                ref dwMonthStart, ref dwDayStart, ref dwYearEnd, ref dwMonthEnd, ref dwDayEnd, 
                ref pnError);
            return returnValue;
        }

        /// <summary>
        /// Unlike the other XML_ methods, the machine number comes first and no tag name is passed.
        /// Both strings are passed by reference.
        /// </summary>
        public virtual bool XML_AddBinaryNameGlyph(int dwMachineNumber, ref string lpszXML, ref string lpszName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_AddBinaryNameGlyph", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_AddBinaryNameGlyph(dwMachineNumber, ref lpszXML, ref lpszName);
            return returnValue;
        }

        /// <summary>
        /// Same argument shape as XML_ParseBinaryUnicode: ref XML, tag name, ref output string and
        /// a length. It forwards to the control's own multi variant.
        /// </summary>
        public virtual bool XML_ParseMultiUnicode(ref string lpszXML, string lpszTagname, ref string pData, int dwLen)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("XML_ParseMultiUnicode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.XML_ParseMultiUnicode(ref lpszXML, lpszTagname, ref pData, dwLen);
            return returnValue;
        }

        /// <summary>
        /// Takes explicit date and time parts, while SetDeviceTime takes only the machine number.
        /// No check that a month falls in 1 to 12 or an hour in 0 to 23 is made here.
        /// </summary>
        public virtual bool SetDeviceTime1(int dwMachineNumber, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDeviceTime1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetDeviceTime1(dwMachineNumber, dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond);
            return returnValue;
        }

        /// <summary>
        /// Returns nothing, so no outcome is reported. It differs from Disconnect only in passing a
        /// machine number.
        /// </summary>
        public virtual void Disconnect1(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Disconnect1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disconnect1(dwMachineNumber);
        }

        /// <summary>
        /// Takes no machine number and returns nothing. Apart from the null guard, it is a bare
        /// forward.
        /// </summary>
        public virtual void DisconnectAll()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DisconnectAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisconnectAll();
        }

        /// <summary>
        /// The single XML string is passed by reference, so it carries data both into and out of
        /// the one call. The bool is the control's result.
        /// </summary>
        public virtual bool GeneralOperationXML1(int dwMachineNumber, ref string lpszReqNResXML)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GeneralOperationXML1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GeneralOperationXML1(dwMachineNumber, ref lpszReqNResXML);
            return returnValue;
        }

        /// <summary>
        /// The flag is an int, not a bool, and is forwarded as is.
        /// </summary>
        public virtual void UseInternalRedraw(int redraw)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UseInternalRedraw", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UseInternalRedraw(redraw);
        }

        /// <summary>
        /// Returns the control's int directly, with no separate success flag.
        /// </summary>
        public virtual int GetInternalFwVer(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetInternalFwVer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.GetInternalFwVer(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Same argument shape as ReadSLogWithPos; the two positions are not checked here.
        /// </summary>
        public virtual bool ReadGLogWithPos(int dwMachineNumber, int dwStartPos, int dwEndPos)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadGLogWithPos", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ReadGLogWithPos(dwMachineNumber, dwStartPos, dwEndPos);
            return returnValue;
        }

        /// <summary>
        /// Five ref ints come back from each call. This class stores nothing between calls, so
        /// whatever lets repeated calls return different records lives inside the control.
        /// </summary>
        public virtual bool GetAllUserID(int dwMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnable)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAllUserID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetAllUserID(dwMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwBackupNumber, 
                ref dwMachinePrivilege, ref dwEnable);
            return returnValue;
        }

        /// <summary>
        /// The serial number comes back through the ref string. The bool is the control's result.
        /// </summary>
        public virtual bool GetSerialNumber(int dwMachineNumber, ref string lpszSerialNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetSerialNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetSerialNumber(dwMachineNumber, ref lpszSerialNumber);
            return returnValue;
        }

        /// <summary>
        /// Returns the control's int directly, with no success flag.
        /// </summary>
        public virtual int GetBackupNumber(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBackupNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.GetBackupNumber(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// The product code comes back through the ref string.
        /// </summary>
        public virtual bool GetProductCode(int dwMachineNumber, ref string lpszProductCode)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetProductCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetProductCode(dwMachineNumber, ref lpszProductCode);
            return returnValue;
        }

        /// <summary>
        /// Takes only the machine number. Like the Empty methods that follow, it forwards without
        /// confirming anything on this side.
        /// </summary>
        public virtual bool ClearKeeperData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearKeeperData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ClearKeeperData(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Single-argument forward; the returned bool is whatever the control reports.
        /// </summary>
        public virtual bool EmptyEnrollData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EmptyEnrollData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.EmptyEnrollData(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Single-argument forward, with the same shape as EmptyEnrollData.
        /// </summary>
        public virtual bool EmptyGeneralLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EmptyGeneralLogData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.EmptyGeneralLogData(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Single-argument forward, with the same shape as EmptyEnrollData.
        /// </summary>
        public virtual bool EmptySuperLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EmptySuperLogData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.EmptySuperLogData(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// The object form also takes deviceKind and dwEMachineNumber and returns the name as a
        /// VARIANT. GetUserName1 takes neither and uses a string.
        /// </summary>
        public virtual bool GetUserName(int deviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetUserName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetUserName(deviceKind, dwMachineNumber, dwEnrollNumber, dwEMachineNumber, ref lpszUserName);
            return returnValue;
        }

        /// <summary>
        /// String form of GetUserName without deviceKind or dwEMachineNumber.
        /// </summary>
        public virtual bool GetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetUserName1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetUserName1(dwMachineNumber, dwEnrollNumber, ref lpszUserName);
            return returnValue;
        }

        /// <summary>
        /// Even when setting, the name is passed as ref object, matching the control's signature.
        /// </summary>
        public virtual bool SetUserName(int deviceKind, int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, ref object lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetUserName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetUserName(deviceKind, dwMachineNumber, dwEnrollNumber, dwEMachineNumber, ref lpszUserName);
            return returnValue;
        }

        /// <summary>
        /// String form of SetUserName without deviceKind or dwEMachineNumber. The name is still
        /// passed by reference.
        /// </summary>
        public virtual bool SetUserName1(int dwMachineNumber, int dwEnrollNumber, ref string lpszUserName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetUserName1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetUserName1(dwMachineNumber, dwEnrollNumber, ref lpszUserName);
            return returnValue;
        }

        /// <summary>
        /// Returns the name through ref object, which is marshalled as a VARIANT.
        /// </summary>
        public virtual bool GetCompanyName(int dwMachineNumber, ref object dwCompanyName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCompanyName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetCompanyName(dwMachineNumber, ref dwCompanyName);
            return returnValue;
        }

        /// <summary>
        /// String counterpart of GetCompanyName.
        /// </summary>
        public virtual bool GetCompanyName1(int dwMachineNumber, ref string dwCompanyName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCompanyName1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetCompanyName1(dwMachineNumber, ref dwCompanyName);
            return returnValue;
        }

        /// <summary>
        /// vKind is forwarded as given alongside the name, which is passed as ref object.
        /// </summary>
        public virtual bool SetCompanyName(int dwMachineNumber, int vKind, ref object dwCompanyName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCompanyName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetCompanyName(dwMachineNumber, vKind, ref dwCompanyName);
            return returnValue;
        }

        /// <summary>
        /// String counterpart of SetCompanyName, with the same vKind argument.
        /// </summary>
        public virtual bool SetCompanyName1(int dwMachineNumber, int vKind, ref string dwCompanyName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCompanyName1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetCompanyName1(dwMachineNumber, vKind, ref dwCompanyName);
            return returnValue;
        }

        /// <summary>
        /// The status comes back through dwValue by reference.
        /// </summary>
        public virtual bool GetDoorStatus(int dwMachineNumber, ref int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDoorStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetDoorStatus(dwMachineNumber, ref dwValue);
            return returnValue;
        }

        /// <summary>
        /// dwValue is passed by value here, unlike in GetDoorStatus.
        /// </summary>
        public virtual bool SetDoorStatus(int dwMachineNumber, int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDoorStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetDoorStatus(dwMachineNumber, dwValue);
            return returnValue;
        }

        /// <summary>
        /// Both dwValue and dwBellInfo come back by reference.
        /// </summary>
        public virtual bool GetBellTime(int dwMachineNumber, ref int dwValue, ref int dwBellInfo)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetBellTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetBellTime(dwMachineNumber, ref dwValue, ref dwBellInfo);
            return returnValue;
        }

        /// <summary>
        /// dwValue is passed by value, but dwBellInfo is still ref, so the caller's variable can
        /// change even on this set call.
        /// </summary>
        public virtual bool SetBellTime(int dwMachineNumber, int dwValue, ref int dwBellInfo)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetBellTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetBellTime(dwMachineNumber, dwValue, ref dwBellInfo);
            return returnValue;
        }

        /// <summary>
        /// Port and rate are passed directly as arguments. This method does not read the CommPort
        /// or Baudrate properties.
        /// </summary>
        public virtual bool ConnectSerial(int dwMachineNumber, int dwCommPort, int dwBaudRate)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ConnectSerial", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ConnectSerial(dwMachineNumber, dwCommPort, dwBaudRate);
            return returnValue;
        }

        /// <summary>
        /// The IP address is a ref string. The port and password are ints passed by value.
        /// </summary>
        public virtual bool ConnectTcpip(int dwMachineNumber, ref string lpszIPAddress, int dwPortNumber, int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ConnectTcpip", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ConnectTcpip(dwMachineNumber, ref lpszIPAddress, dwPortNumber, dwPassWord);
            return returnValue;
        }

        /// <summary>
        /// Takes no argument and returns nothing, unlike Disconnect1, which takes a machine number.
        /// </summary>
        public virtual void Disconnect()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Disconnect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disconnect();
        }

        /// <summary>
        /// Takes no machine number. The address is passed by reference, while the port and password
        /// are passed by value.
        /// </summary>
        public virtual bool SetIPAddress(ref string lpszIPAddress, int dwPortNumber, int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetIPAddress", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetIPAddress(ref lpszIPAddress, dwPortNumber, dwPassWord);
            return returnValue;
        }

        /// <summary>
        /// Only the machine number is sent; the port settings are not passed here.
        /// </summary>
        public virtual bool OpenCommPort(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("OpenCommPort", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.OpenCommPort(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Takes no argument and returns nothing.
        /// </summary>
        public virtual void CloseCommPort()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CloseCommPort", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseCommPort();
        }

        /// <summary>
        /// The code comes back through dwErrorCode. The bool is a separate result from the same
        /// control call.
        /// </summary>
        public virtual bool GetLastError(ref int dwErrorCode)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetLastError", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetLastError(ref dwErrorCode);
            return returnValue;
        }

        /// <summary>
        /// Same as GeneralOperationXML1 but without a machine number. The XML goes in and comes
        /// back by reference.
        /// </summary>
        public virtual bool GeneralOperationXML(ref string lpszReqNResXML)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GeneralOperationXML", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GeneralOperationXML(ref lpszReqNResXML);
            return returnValue;
        }

        /// <summary>
        /// dwInfo selects what is read, and the value returns through the ref dwValue.
        /// </summary>
        public virtual bool GetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceLongInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetDeviceLongInfo(dwMachineNumber, dwInfo, ref dwValue);
            return returnValue;
        }

        /// <summary>
        /// dwValue is ref even on this set call, so the caller's variable can change.
        /// </summary>
        public virtual bool SetDeviceLongInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDeviceLongInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetDeviceLongInfo(dwMachineNumber, dwInfo, ref dwValue);
            return returnValue;
        }

        /// <summary>
        /// All four ints are passed by value, and the bool is the control's result.
        /// </summary>
        public virtual bool ModifyDuressFP(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwDuressSetting)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ModifyDuressFP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ModifyDuressFP(dwMachineNumber, dwEnrollNumber, dwBackupNumber, dwDuressSetting);
            return returnValue;
        }

        /// <summary>
        /// lpszProduct is passed by value and the result string by reference.
        /// </summary>
        public virtual bool GetMachineIP(string lpszProduct, int dwMachineNumber, ref string lpszIPBuf)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetMachineIP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetMachineIP(lpszProduct, dwMachineNumber, ref lpszIPBuf);
            return returnValue;
        }

        /// <summary>
        /// Takes one string by value and returns the control's bool.
        /// </summary>
        public virtual bool SetMachineType(string lpszMachineType)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetMachineType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetMachineType(lpszMachineType);
            return returnValue;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. The wrapper only forwards the call after the
        /// null guard.
        /// </summary>
        public virtual void DotNET()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DotNET", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DotNET();
        }

        /// <summary>
        /// The object form passes the enrollment data as a VARIANT by reference and includes
        /// dwEMachineNumber. The privilege and password also come back by reference.
        /// </summary>
        public virtual bool GetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref object dwEnrollData, ref int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetEnrollData(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, ref dwMachinePrivilege, 
                ref dwEnrollData, ref dwPassWord);
            return returnValue;
        }

        /// <summary>
        /// The int form has no dwEMachineNumber, and dwEnrollData is a single ref int instead of a
        /// VARIANT.
        /// </summary>
        public virtual bool GetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, ref int dwMachinePrivilege, ref int dwEnrollData, ref int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetEnrollData1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetEnrollData1(dwMachineNumber, dwEnrollNumber, dwBackupNumber, ref dwMachinePrivilege, 
                ref dwEnrollData, ref dwPassWord);
            return returnValue;
        }

        /// <summary>
        /// Privilege and password are passed by value here, but dwEnrollData is still ref object.
        /// </summary>
        public virtual bool SetEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege, ref object dwEnrollData, int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetEnrollData(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, dwMachinePrivilege, 
                ref dwEnrollData, dwPassWord);
            return returnValue;
        }

        /// <summary>
        /// Int form of SetEnrollData, without dwEMachineNumber. dwEnrollData is passed as a ref
        /// int.
        /// </summary>
        public virtual bool SetEnrollData1(int dwMachineNumber, int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, ref int dwEnrollData, int dwPassWord)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetEnrollData1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetEnrollData1(dwMachineNumber, dwEnrollNumber, dwBackupNumber, dwMachinePrivilege, ref dwEnrollData, 
                dwPassWord);
            return returnValue;
        }

        /// <summary>
        /// All four ints are passed by value, and the bool is the control's result.
        /// </summary>
        public virtual bool DeleteEnrollData(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteEnrollData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.DeleteEnrollData(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber);
            return returnValue;
        }

        /// <summary>
        /// Takes only the machine number. Any records it makes available are held by the control,
        /// because this class stores none.
        /// </summary>
        public virtual bool ReadSuperLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadSuperLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ReadSuperLogData(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Takes the machine number by value plus thirteen ref ints, all filled by one control
        /// call. Nothing is buffered here between calls.
        /// </summary>
        public virtual bool GetSuperLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetSuperLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetSuperLogData(dwMachineNumber, ref dwTMachineNumber, ref dwSEnrollNumber, ref dwSMachineNumber, ref dwGEnrollNumber, 
                ref dwGMachineNumber, ref dwManipulation, ref dwBackupNumber, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
            return returnValue;
        }

        /// <summary>
        /// Single-argument forward with the same shape as ReadSuperLogData.
        /// </summary>
        public virtual bool ReadGeneralLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadGeneralLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ReadGeneralLogData(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Takes the machine number by value plus ten ref ints, ending with the six date and time
        /// parts.
        /// </summary>
        public virtual bool GetGeneralLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetGeneralLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetGeneralLogData(dwMachineNumber, ref dwTMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwVerifyMode, 
                ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
            return returnValue;
        }

        /// <summary>
        /// Single-argument forward, like ReadSuperLogData.
        /// </summary>
        public virtual bool ReadAllSLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadAllSLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ReadAllSLogData(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Same fourteen-parameter shape as GetSuperLogData, forwarded to a different control
        /// method.
        /// </summary>
        public virtual bool GetAllSLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwSEnrollNumber, ref int dwSMachineNumber, ref int dwGEnrollNumber, ref int dwGMachineNumber, ref int dwManipulation, ref int dwBackupNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAllSLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetAllSLogData(dwMachineNumber, ref dwTMachineNumber, ref dwSEnrollNumber, ref dwSMachineNumber, ref dwGEnrollNumber, 
                ref dwGMachineNumber, ref dwManipulation, ref dwBackupNumber, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
            return returnValue;
        }

        /// <summary>
        /// Single-argument forward, like ReadGeneralLogData.
        /// </summary>
        public virtual bool ReadAllGLogData(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadAllGLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ReadAllGLogData(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Same eleven-parameter shape as GetGeneralLogData, forwarded to a different control
        /// method.
        /// </summary>
        public virtual bool GetAllGLogData(int dwMachineNumber, ref int dwTMachineNumber, ref int dwEnrollNumber, ref int dwEMachineNumber, ref int dwVerifyMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAllGLogData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetAllGLogData(dwMachineNumber, ref dwTMachineNumber, ref dwEnrollNumber, ref dwEMachineNumber, ref dwVerifyMode, 
                ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond);
            return returnValue;
        }

        /// <summary>
        /// dwStatus selects what is queried, and the answer comes back through the ref dwValue.
        /// </summary>
        public virtual bool GetDeviceStatus(int dwMachineNumber, int dwStatus, ref int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetDeviceStatus(dwMachineNumber, dwStatus, ref dwValue);
            return returnValue;
        }

        /// <summary>
        /// dwInfo selects what is read, and the answer comes back through the ref dwValue.
        /// </summary>
        public virtual bool GetDeviceInfo(int dwMachineNumber, int dwInfo, ref int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetDeviceInfo(dwMachineNumber, dwInfo, ref dwValue);
            return returnValue;
        }

        /// <summary>
        /// Unlike SetDeviceLongInfo, dwValue is passed by value here.
        /// </summary>
        public virtual bool SetDeviceInfo(int dwMachineNumber, int dwInfo, int dwValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDeviceInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetDeviceInfo(dwMachineNumber, dwInfo, dwValue);
            return returnValue;
        }

        /// <summary>
        /// bFlag is an int, not a bool, and is forwarded as is.
        /// </summary>
        public virtual bool EnableDevice(int dwMachineNumber, int bFlag)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableDevice", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.EnableDevice(dwMachineNumber, bFlag);
            return returnValue;
        }

        /// <summary>
        /// Four identifying ints and an int flag are passed by value.
        /// </summary>
        public virtual bool EnableUser(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int bFlag)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableUser", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.EnableUser(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, bFlag);
            return returnValue;
        }

        /// <summary>
        /// Seven ref ints, including day of week, come back from one call.
        /// </summary>
        public virtual bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwDayOfWeek)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.GetDeviceTime(dwMachineNumber, ref dwYear, ref dwMonth, ref dwDay, ref dwHour, ref dwMinute, ref dwSecond, 
                ref dwDayOfWeek);
            return returnValue;
        }

        /// <summary>
        /// Takes only the machine number. No time value is passed from this side.
        /// </summary>
        public virtual bool SetDeviceTime(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDeviceTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetDeviceTime(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// Takes no machine number at all.
        /// </summary>
        public virtual bool PowerOnAllDevice()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PowerOnAllDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.PowerOnAllDevice();
            return returnValue;
        }

        /// <summary>
        /// Takes only the machine number and returns the control's bool.
        /// </summary>
        public virtual bool PowerOffDevice(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PowerOffDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.PowerOffDevice(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// All five ints are passed by value.
        /// </summary>
        public virtual bool ModifyPrivilege(int dwMachineNumber, int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber, int dwMachinePrivilege)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ModifyPrivilege", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ModifyPrivilege(dwMachineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, dwMachinePrivilege);
            return returnValue;
        }

        /// <summary>
        /// Takes only the machine number. Reading the results through GetAllUserID depends on state
        /// held in the control, not in this class.
        /// </summary>
        public virtual bool ReadAllUserID(int dwMachineNumber)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadAllUserID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.ReadAllUserID(dwMachineNumber);
            return returnValue;
        }

        /// <summary>
        /// AxHost calls this once the control exists so that events can be received. The
        /// multicaster is built first because ConnectionPointCookie needs the sink object to
        /// register with the control.
        /// </summary>
        protected override void CreateSink()
        {
            // Any exception is swallowed, for example when the control exposes no _DSBXPCEvents
            // connection point. Calls into the control still work, but OnReceiveEventXML
            // subscribers then receive nothing.
            try
            {
                this.eventMulticaster = new AxSBXPCEventMulticaster(this);
                // Registers the multicaster with the control's connection point for _DSBXPCEvents.
                // The cookie is stored so DetachSink can undo the registration.
                this.cookie = new ConnectionPointCookie(this.ocx, eventMulticaster, typeof(SBXPCLib._DSBXPCEvents));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this when the control is being torn down. Disconnecting the cookie ends the
        /// registration, so the control no longer calls into the multicaster.
        /// </summary>
        protected override void DetachSink()
        {
            // If CreateSink never assigned cookie, the call fails on a null reference and the
            // empty catch absorbs it, so detaching does nothing in that case.
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the underlying control has been created. GetOcx returns that
        /// object, and the cast stores the typed interface that every forwarding member uses.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // If the cast throws, the catch leaves ocx null, and from then on every property and
            // method throws InvalidActiveXStateException instead.
            try
            {
                this.ocx = ((SBXPCLib._DSBXPC)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so code inside this assembly, such as the sink, can deliver events. The sender
        /// and event object are passed to subscribers untouched.
        /// </summary>
        internal void RaiseOnOnReceiveEventXML(object sender, _DSBXPCEvents_OnReceiveEventXMLEvent e)
        {
            // A null field means no subscribers, and in that case the event is dropped without
            // error.
            if ((this.receiveEventXMLHandler != null))
            {
                this.receiveEventXMLHandler(sender, e);
            }
        }
    }
}
