/*
 * Carries the player control's event data to .NET handlers as plain argument objects. Each
 * constructor copies its parameters, in declaration order, into public writable fields, and
 * nothing is checked, converted or copied deeper. None of the argument classes derives from
 * EventArgs, so a handler takes exactly the argument class of its own delegate type.
 */
namespace AxInCarVideoX3Lib
{
    // The host-side events of the player control: each callback of the event interface that carries
    // data becomes an argument class holding its parameters as fields, under their COM names, and a
    // handler delegate (sender, arguments). The event multicaster builds them.
    public delegate void _DInCarVideoX3Events_FsGetURLEventEventHandler(object sender, _DInCarVideoX3Events_FsGetURLEventEvent e);

    /// <summary>
    /// Holds url, id, response and content in constructor order. The two strings are stored as the
    /// same references the caller passed in.
    /// </summary>
    public class _DInCarVideoX3Events_FsGetURLEventEvent
    {
        /// <summary>
        /// The fields are public and writable. When one delegate holds several handlers, every
        /// handler receives the same instance, so a value changed by one handler is what the next
        /// one reads.
        /// </summary>
        public string url;
        public int id;
        public int response;
        public string content;

        public _DInCarVideoX3Events_FsGetURLEventEvent(string url, int id, int response, string content)
        {
            this.url = url;
            this.id = id;
            this.response = response;
            this.content = content;
        }
    }

    public delegate void _DInCarVideoX3Events_MouseDownEventHandler(object sender, _DInCarVideoX3Events_MouseDownEvent e);

    public class _DInCarVideoX3Events_MouseDownEvent
    {
        /// <summary>
        /// button and shift are 16-bit shorts and x and y are ints, all kept raw. Nothing here
        /// translates them into Windows Forms MouseButtons, Keys or a MouseEventArgs.
        /// </summary>
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DInCarVideoX3Events_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DInCarVideoX3Events_MouseUpEventHandler(object sender, _DInCarVideoX3Events_MouseUpEvent e);

    public class _DInCarVideoX3Events_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DInCarVideoX3Events_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DInCarVideoX3Events_OnDlEventEventHandler(object sender, _DInCarVideoX3Events_OnDlEventEvent e);

    public class _DInCarVideoX3Events_OnDlEventEvent
    {
        public string url;
        public int id;
        /// <summary>
        /// The at-sign lets the C# keyword event serve as a field and parameter name, so code
        /// reading the field writes e.@event.
        /// </summary>
        public int @event;
        public int value;

        public _DInCarVideoX3Events_OnDlEventEvent(string url, int id, int @event, int value)
        {
            this.url = url;
            this.id = id;
            this.@event = @event;
            this.value = value;
        }
    }

    public delegate void _DInCarVideoX3Events_OnFlagsChangedEventHandler(object sender, _DInCarVideoX3Events_OnFlagsChangedEvent e);

    /// <summary>
    /// This class has the same four fields, with the same types, as the GPI-changed and UTC-changed
    /// arguments below. The three are still separate classes, so a handler written for one cannot
    /// be attached to another's delegate type.
    /// </summary>
    public class _DInCarVideoX3Events_OnFlagsChangedEvent
    {
        public int object_num;
        /// <summary>
        /// timestamp arrives already as a System.DateTime. Its Kind and time zone are whatever the
        /// constructing caller supplied, and nothing here adjusts them.
        /// </summary>
        public System.DateTime timestamp;
        /// <summary>
        /// gpi and flags are unsigned 32-bit values. A value with the top bit set stays positive
        /// here but overflows a checked cast to int.
        /// </summary>
        public uint gpi;
        public uint flags;

        public _DInCarVideoX3Events_OnFlagsChangedEvent(int object_num, System.DateTime timestamp, uint gpi, uint flags)
        {
            this.object_num = object_num;
            this.timestamp = timestamp;
            this.gpi = gpi;
            this.flags = flags;
        }
    }

    public delegate void _DInCarVideoX3Events_OnFrameReceivedEventHandler(object sender, _DInCarVideoX3Events_OnFrameReceivedEvent e);

    /// <summary>
    /// Only the object number and a timestamp travel with this event; no frame data is carried.
    /// </summary>
    public class _DInCarVideoX3Events_OnFrameReceivedEvent
    {
        public int object_num;
        public System.DateTime timestamp;

        public _DInCarVideoX3Events_OnFrameReceivedEvent(int object_num, System.DateTime timestamp)
        {
            this.object_num = object_num;
            this.timestamp = timestamp;
        }
    }

    public delegate void _DInCarVideoX3Events_OnGPIChangedEventHandler(object sender, _DInCarVideoX3Events_OnGPIChangedEvent e);

    public class _DInCarVideoX3Events_OnGPIChangedEvent
    {
        public int object_num;
        public System.DateTime timestamp;
        public uint gpi;
        public uint flags;

        public _DInCarVideoX3Events_OnGPIChangedEvent(int object_num, System.DateTime timestamp, uint gpi, uint flags)
        {
            this.object_num = object_num;
            this.timestamp = timestamp;
            this.gpi = gpi;
            this.flags = flags;
        }
    }

    public delegate void _DInCarVideoX3Events_OnMetaEventEventHandler(object sender, _DInCarVideoX3Events_OnMetaEventEvent e);

    public class _DInCarVideoX3Events_OnMetaEventEvent
    {
        /// <summary>
        /// This class names its number and time no and ts, unlike the object_num and timestamp of
        /// its neighbours. strElements is kept as one string, whatever it contains.
        /// </summary>
        public int no;
        public System.DateTime ts;
        public string strElements;

        public _DInCarVideoX3Events_OnMetaEventEvent(int no, System.DateTime ts, string strElements)
        {
            this.no = no;
            this.ts = ts;
            this.strElements = strElements;
        }
    }

    public delegate void _DInCarVideoX3Events_OnUTCChangedEventHandler(object sender, _DInCarVideoX3Events_OnUTCChangedEvent e);

    public class _DInCarVideoX3Events_OnUTCChangedEvent
    {
        public int object_num;
        public System.DateTime timestamp;
        public uint gpi;
        public uint flags;

        public _DInCarVideoX3Events_OnUTCChangedEvent(int object_num, System.DateTime timestamp, uint gpi, uint flags)
        {
            this.object_num = object_num;
            this.timestamp = timestamp;
            this.gpi = gpi;
            this.flags = flags;
        }
    }

    public delegate void _DInCarVideoX3Events_OnUpEventEventHandler(object sender, _DInCarVideoX3Events_OnUpEventEvent e);

    public class _DInCarVideoX3Events_OnUpEventEvent
    {
        public int id;
        public int code;

        public _DInCarVideoX3Events_OnUpEventEvent(int id, int code)
        {
            this.id = id;
            this.code = code;
        }
    }

    public delegate void _DInCarVideoX3Events_OnVpuEvConnectEventHandler(object sender, _DInCarVideoX3Events_OnVpuEvConnectEvent e);

    public class _DInCarVideoX3Events_OnVpuEvConnectEvent
    {
        /// <summary>
        /// An int handle appears again in the disconnect, notify and request arguments below, so
        /// handlers can compare it across those events as a plain int.
        /// </summary>
        public int handle;
        public string version;
        public string mac;
        public string ip;
        public string systemName;

        public _DInCarVideoX3Events_OnVpuEvConnectEvent(int handle, string version, string mac, string ip, string systemName)
        {
            this.handle = handle;
            this.version = version;
            this.mac = mac;
            this.ip = ip;
            this.systemName = systemName;
        }
    }

    public delegate void _DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler(object sender, _DInCarVideoX3Events_OnVpuEvDisconnectExEvent e);

    public class _DInCarVideoX3Events_OnVpuEvDisconnectExEvent
    {
        public int handle;

        public _DInCarVideoX3Events_OnVpuEvDisconnectExEvent(int handle)
        {
            this.handle = handle;
        }
    }

    public delegate void _DInCarVideoX3Events_OnVpuEvNotifyEventHandler(object sender, _DInCarVideoX3Events_OnVpuEvNotifyEvent e);

    public class _DInCarVideoX3Events_OnVpuEvNotifyEvent
    {
        /// <summary>
        /// msg is typed object, so a handler must test or cast it before use. The constructor
        /// stores the reference unchanged.
        /// </summary>
        public object msg;

        public _DInCarVideoX3Events_OnVpuEvNotifyEvent(object msg)
        {
            this.msg = msg;
        }
    }

    public delegate void _DInCarVideoX3Events_OnVpuEvNotifyExEventHandler(object sender, _DInCarVideoX3Events_OnVpuEvNotifyExEvent e);

    public class _DInCarVideoX3Events_OnVpuEvNotifyExEvent
    {
        public int handle;
        public object msg;

        public _DInCarVideoX3Events_OnVpuEvNotifyExEvent(int handle, object msg)
        {
            this.handle = handle;
            this.msg = msg;
        }
    }

    public delegate void _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEventHandler(object sender, _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEvent e);

    public class _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEvent
    {
        public object msg;

        public _DInCarVideoX3Events_OnVpuEvReceiveUDPMessageEvent(object msg)
        {
            this.msg = msg;
        }
    }

    public delegate void _DInCarVideoX3Events_OnVpuEvRequestExEventHandler(object sender, _DInCarVideoX3Events_OnVpuEvRequestExEvent e);

    public class _DInCarVideoX3Events_OnVpuEvRequestExEvent
    {
        public int handle;
        public object msg;

        public _DInCarVideoX3Events_OnVpuEvRequestExEvent(int handle, object msg)
        {
            this.handle = handle;
            this.msg = msg;
        }
    }
}
