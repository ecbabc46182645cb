/*
 * Carries the XS control's event data to .NET handlers: for each event with parameters there is a
 * class whose constructor copies its arguments, in declared order, into public fields of the same
 * names, plus a delegate that receives the sender and that object. Nothing here raises events or
 * keeps state; one instance is built per callback and passed to the matching handler. The fields
 * are public and writable, so when one instance goes through a multicast delegate, handlers later
 * in the invocation list see any field changes made by earlier ones.
 */
namespace AxInCarVideoXSLib
{
    // The host-side events of the player control: each callback of the event interface that carries
    // data becomes an argument class holding its parameters as fields, under their COM names, and a
    // handler delegate (sender, arguments). The event multicaster builds them.
    public delegate void _DInCarVideoXSEvents_MouseDownEventHandler(object sender, _DInCarVideoXSEvents_MouseDownEvent e);

    /// <summary>
    /// Button and shift are 16-bit short while the position is 32-bit int, and the constructor
    /// takes them as button, shift, x, y, so swapping two arguments of the same type still compiles
    /// and fills the wrong fields.
    /// </summary>
    public class _DInCarVideoXSEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DInCarVideoXSEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DInCarVideoXSEvents_MouseUpEventHandler(object sender, _DInCarVideoXSEvents_MouseUpEvent e);

    /// <summary>
    /// Same four fields and constructor as the MouseDown class, but a separate type, so a method
    /// written for MouseDown's argument cannot be converted to this handler delegate without an
    /// adapter.
    /// </summary>
    public class _DInCarVideoXSEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DInCarVideoXSEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnErrorMessageEventHandler(object sender, _DInCarVideoXSEvents_OnErrorMessageEvent e);

    public class _DInCarVideoXSEvents_OnErrorMessageEvent
    {
        public int error_code;
        /// <summary>
        /// Kept as the reference passed in, null included; the constructor does no check.
        /// </summary>
        public string message;

        public _DInCarVideoXSEvents_OnErrorMessageEvent(int error_code, string message)
        {
            this.error_code = error_code;
            this.message = message;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnFileStatusEventHandler(object sender, _DInCarVideoXSEvents_OnFileStatusEvent e);

    public class _DInCarVideoXSEvents_OnFileStatusEvent
    {
        /// <summary>
        /// Both values are stored as given with no range check, so negative or unknown values reach
        /// the handler unchanged.
        /// </summary>
        public int instance_id;
        public int status;

        public _DInCarVideoXSEvents_OnFileStatusEvent(int instance_id, int status)
        {
            this.instance_id = instance_id;
            this.status = status;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnFlagsChangedEventHandler(object sender, _DInCarVideoXSEvents_OnFlagsChangedEvent e);

    public class _DInCarVideoXSEvents_OnFlagsChangedEvent
    {
        public int object_num;
        /// <summary>
        /// Kept as text exactly as received; nothing here parses it, so its format is whatever the
        /// control supplies.
        /// </summary>
        public string time_stamp;
        /// <summary>
        /// Gpi and flags are unsigned, so a value with the top bit set, such as 0x80000000, reads
        /// as 2147483648 rather than as a negative number, and bit masks need no sign handling.
        /// </summary>
        public uint gpi;
        public uint flags;

        public _DInCarVideoXSEvents_OnFlagsChangedEvent(int object_num, string time_stamp, uint gpi, uint flags)
        {
            this.object_num = object_num;
            this.time_stamp = time_stamp;
            this.gpi = gpi;
            this.flags = flags;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnFrameReceivedEventHandler(object sender, _DInCarVideoXSEvents_OnFrameReceivedEvent e);

    /// <summary>
    /// Only the object number and time stamp; unlike the flags, UTC and MP4 time classes it has no
    /// gpi or flags fields.
    /// </summary>
    public class _DInCarVideoXSEvents_OnFrameReceivedEvent
    {
        public int object_num;
        public string time_stamp;

        public _DInCarVideoXSEvents_OnFrameReceivedEvent(int object_num, string time_stamp)
        {
            this.object_num = object_num;
            this.time_stamp = time_stamp;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnMetaEventEventHandler(object sender, _DInCarVideoXSEvents_OnMetaEventEvent e);

    public class _DInCarVideoXSEvents_OnMetaEventEvent
    {
        /// <summary>
        /// No and ts are the COM parameter names kept as they stand; strElements arrives as one
        /// string and is not split here.
        /// </summary>
        public int no;
        public string ts;
        public string strElements;

        public _DInCarVideoXSEvents_OnMetaEventEvent(int no, string ts, string strElements)
        {
            this.no = no;
            this.ts = ts;
            this.strElements = strElements;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnReadFileEventHandler(object sender, _DInCarVideoXSEvents_OnReadFileEvent e);

    /// <summary>
    /// TotalFileNum and readedFileNum are stored independently, with no check that the count read
    /// stays within the total or that the total is non-zero; for example 3 of 12 gives 3 * 100 / 12
    /// = 25 percent, but a total of 0 would divide by zero.
    /// </summary>
    public class _DInCarVideoXSEvents_OnReadFileEvent
    {
        public int instance_id;
        public string strFileName;
        public int totalFileNum;
        public int readedFileNum;

        public _DInCarVideoXSEvents_OnReadFileEvent(int instance_id, string strFileName, int totalFileNum, int readedFileNum)
        {
            this.instance_id = instance_id;
            this.strFileName = strFileName;
            this.totalFileNum = totalFileNum;
            this.readedFileNum = readedFileNum;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnTimeChangedMP4EventHandler(object sender, _DInCarVideoXSEvents_OnTimeChangedMP4Event e);

    /// <summary>
    /// Same layout as the flags-changed and UTC-changed classes (object number, time stamp, gpi,
    /// flags), yet each is its own type with its own delegate, so a handler for one cannot be
    /// subscribed to another.
    /// </summary>
    public class _DInCarVideoXSEvents_OnTimeChangedMP4Event
    {
        public int object_num;
        public string time_stamp;
        public uint gpi;
        public uint flags;

        public _DInCarVideoXSEvents_OnTimeChangedMP4Event(int object_num, string time_stamp, uint gpi, uint flags)
        {
            this.object_num = object_num;
            this.time_stamp = time_stamp;
            this.gpi = gpi;
            this.flags = flags;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnUTCChangedEventHandler(object sender, _DInCarVideoXSEvents_OnUTCChangedEvent e);

    public class _DInCarVideoXSEvents_OnUTCChangedEvent
    {
        public int object_num;
        public string time_stamp;
        public uint gpi;
        public uint flags;

        public _DInCarVideoXSEvents_OnUTCChangedEvent(int object_num, string time_stamp, uint gpi, uint flags)
        {
            this.object_num = object_num;
            this.time_stamp = time_stamp;
            this.gpi = gpi;
            this.flags = flags;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnUpEventEventHandler(object sender, _DInCarVideoXSEvents_OnUpEventEvent e);

    public class _DInCarVideoXSEvents_OnUpEventEvent
    {
        public int id;
        /// <summary>
        /// The @ prefix escapes the C# keyword so the field keeps the COM parameter name; callers
        /// read it as e.@event.
        /// </summary>
        public int @event;

        public _DInCarVideoXSEvents_OnUpEventEvent(int id, int @event)
        {
            this.id = id;
            this.@event = @event;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnVpuEvConnectEventHandler(object sender, _DInCarVideoXSEvents_OnVpuEvConnectEvent e);

    /// <summary>
    /// The handle comes with four strings, each stored as the reference passed in, null included.
    /// </summary>
    public class _DInCarVideoXSEvents_OnVpuEvConnectEvent
    {
        public int handle;
        public string version;
        public string mac;
        public string ip;
        public string system_name;

        public _DInCarVideoXSEvents_OnVpuEvConnectEvent(int handle, string version, string mac, string ip, string system_name)
        {
            this.handle = handle;
            this.version = version;
            this.mac = mac;
            this.ip = ip;
            this.system_name = system_name;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnVpuEvConnectedExEventHandler(object sender, _DInCarVideoXSEvents_OnVpuEvConnectedExEvent e);

    /// <summary>
    /// Shares the handle with the connect class but carries a serial_number string and protocol and
    /// session_number ints instead of the four strings there.
    /// </summary>
    public class _DInCarVideoXSEvents_OnVpuEvConnectedExEvent
    {
        public int handle;
        public string serial_number;
        public int protocol;
        public int session_number;

        public _DInCarVideoXSEvents_OnVpuEvConnectedExEvent(int handle, string serial_number, int protocol, int session_number)
        {
            this.handle = handle;
            this.serial_number = serial_number;
            this.protocol = protocol;
            this.session_number = session_number;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler(object sender, _DInCarVideoXSEvents_OnVpuEvDisconnectExEvent e);

    public class _DInCarVideoXSEvents_OnVpuEvDisconnectExEvent
    {
        /// <summary>
        /// Only the handle is passed; no status or reason value comes with it.
        /// </summary>
        public int handle;

        public _DInCarVideoXSEvents_OnVpuEvDisconnectExEvent(int handle)
        {
            this.handle = handle;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnVpuEvNotifyEventHandler(object sender, _DInCarVideoXSEvents_OnVpuEvNotifyEvent e);

    public class _DInCarVideoXSEvents_OnVpuEvNotifyEvent
    {
        /// <summary>
        /// Typed as object, so a handler must test or cast msg before use; its runtime type depends
        /// on how the interop layer marshaled the control's argument.
        /// </summary>
        public object msg;

        public _DInCarVideoXSEvents_OnVpuEvNotifyEvent(object msg)
        {
            this.msg = msg;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler(object sender, _DInCarVideoXSEvents_OnVpuEvNotifyExEvent e);

    public class _DInCarVideoXSEvents_OnVpuEvNotifyExEvent
    {
        /// <summary>
        /// Same shape as the request class below, a handle plus an object msg, but a distinct type
        /// with its own delegate.
        /// </summary>
        public int handle;
        public object msg;

        public _DInCarVideoXSEvents_OnVpuEvNotifyExEvent(int handle, object msg)
        {
            this.handle = handle;
            this.msg = msg;
        }
    }

    public delegate void _DInCarVideoXSEvents_OnVpuEvRequestExEventHandler(object sender, _DInCarVideoXSEvents_OnVpuEvRequestExEvent e);

    public class _DInCarVideoXSEvents_OnVpuEvRequestExEvent
    {
        public int handle;
        public object msg;

        public _DInCarVideoXSEvents_OnVpuEvRequestExEvent(int handle, object msg)
        {
            this.handle = handle;
            this.msg = msg;
        }
    }
}
