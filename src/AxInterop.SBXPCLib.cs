/*
 * Relays SBXPC COM events into .NET: the multicaster implements the event interface, wraps each
 * received XML string in an event-args object, and hands it to its AxSBXPC parent to raise.
 */
namespace AxSBXPCLib {
    
    
    public class _DSBXPCEvents_OnReceiveEventXMLEvent {
        
        public string lpszEventXML;
        
        public _DSBXPCEvents_OnReceiveEventXMLEvent(string lpszEventXML) {
            this.lpszEventXML = lpszEventXML;
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxSBXPCEventMulticaster : SBXPCLib._DSBXPCEvents {
        
        private AxSBXPC parent;
        
        public AxSBXPCEventMulticaster(AxSBXPC parent) {
            this.parent = parent;
        }
        
        public virtual void OnReceiveEventXML(string lpszEventXML) {
            _DSBXPCEvents_OnReceiveEventXMLEvent e = new _DSBXPCEvents_OnReceiveEventXMLEvent(lpszEventXML);
            // Passes the parent as sender, so handlers receive the AxSBXPC control rather than
            // this multicaster.
            parent.RaiseOnOnReceiveEventXML(parent, e);
        }
    }

    public delegate void _DSBXPCEvents_OnReceiveEventXMLEventHandler(object sender, _DSBXPCEvents_OnReceiveEventXMLEvent e);
}
