/*
 * Collects recipients and attachments on an instance, marshals them into unmanaged Simple MAPI
 * structures and sends a message. The private three-argument SendMail first applies a static
 * throttle, then builds a MapiMessage. It hands the message to the five-argument SendMail, which
 * tries the registered default mail client through the native SendMail export and otherwise loads
 * MAPI32.DLL and calls MAPISendMail. FreeMemory runs after every attempt and also empties the
 * recipient and attachment lists, so each send uses them up. The interval and the time of the last
 * successful send are static and shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
    /// <summary>
    /// Sends mail through Outlook or the Simple MAPI interface.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    internal class MAPI
    {
        /// <summary>
        /// More recipients than this makes the send fail with -1 before MAPI is called.
        /// </summary>
        public const int maxRecipCount = 20;
        /// <summary>
        /// With more attachments than this, GetAttachments returns no buffer and the message goes
        /// out without files.
        /// </summary>
        public const int maxAttachFiles = 20;

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Native export used for the default-client path; SendMailByOutlook treats a return of 0
        /// or 1 as success.
        /// </summary>
        [DllImport("callbackconverter.dll", EntryPoint = "SendMail")]
        private static extern uint SendMail([In, Out] MapiMessage message, int flags);

        private List<MapiRecipDesc> recipDescs = new List<MapiRecipDesc>();
        private List<string> attachFiles = new List<string>();
        /// <summary>
        /// Minimum hours between successful sends; a value of 0 or less turns the throttle off.
        /// </summary>
        private static int intervalTime = -1;
        /// <summary>
        /// Time of the last send that returned 0; null before the first one, so the first send is
        /// never throttled.
        /// </summary>
        private static DateTime? dt = null;

        public MAPI()
        {
        }

        /// <summary>
        /// Write-only, and measured in hours because SendMail compares it with TotalHours.
        /// </summary>
        public static int IntervalTime
        {
            set
            {
                intervalTime = value;
            }
        }

        public int GetRecipCount
        {
            get
            {
                return recipDescs.Count;
            }
        }

        /// <summary>
        /// A name that matches an existing recipient, ignoring case, is ignored. The address stays
        /// empty and only the name and recipient class are set.
        /// </summary>
        public void AddRecipient(string name, HowTo howto)
        {
            foreach (MapiRecipDesc desc in recipDescs)
            {
                if (string.Compare(desc.name, name, true) == 0)
                {
                    return;
                }
            }
            MapiRecipDesc recip = new MapiRecipDesc();
            recip.recipClass = (int)howto;
            recip.name = name;
            recipDescs.Add(recip);
        }

        public void ClearRecipient()
        {
            recipDescs.Clear();
        }

        /// <summary>
        /// Attachments build up in the list until the next send clears them. The logon UI and
        /// dialog flags let the user see the message before it is sent.
        /// </summary>
        public bool StartMailer(string subject, string body, string[] attachfiles)
        {
            if (attachfiles != null)
            {
                attachFiles.AddRange(attachfiles);
            }
            return SendMail(subject, body, Flag.MAPI_LOGON_UI | Flag.MAPI_DIALOG);
        }

        /// <summary>
        /// Sends without UI. Attachments only come from StartMailer and are cleared after every
        /// send, so this normally sends no files.
        /// </summary>
        public bool SendMail(string subject, string body)
        {
            return SendMail(subject, body, Flag.NOTHING);
        }

        /// <summary>
        /// Throttle example: with an interval of 24 and the last success 5 hours ago, 24 &gt; 5, so
        /// it returns true without sending. A result of 0, or 1 (the user cancelled in Simple
        /// MAPI), returns true, but only 0 updates the last-send time.
        /// </summary>
        private bool SendMail(string subject, string body, Flag flag)
        {
            int interval = intervalTime;
            if (0 < interval)
            {
                DateTime now = DateTime.Now;
                DateTime lastDate = !dt.HasValue ? new DateTime(0L) : dt.Value;
                TimeSpan elapsed = now - lastDate;
                if (interval > elapsed.TotalHours)
                {
                    return true;
                }
            }

            MapiMessage message = null;
            int result;
            try
            {
                message = new MapiMessage();
                message.subject = subject;
                message.noteText = body;
                // The out arguments fill the message's count fields directly, so each count always
                // matches the buffer built for it.
                message.recips = GetRecipients(out message.recipCount);
                message.files = GetAttachments(out message.fileCount);
                if (maxRecipCount < message.recipCount)
                {
                    result = -1;
                }
                else
                {
                    result = SendMail(IntPtr.Zero, IntPtr.Zero, message, (int)flag, 0);
                }
                if (result == 0)
                {
                    dt = DateTime.Now;
                }
            }
            catch
            {
                result = -1;
            }
            finally
            {
                // Frees the unmanaged buffers whether or not the send succeeded, and clears the
                // lists for the next message.
                FreeMemory(ref message);
            }

            if (result == 0 || result == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries the default-client path first, where a negative value means that path did not
        /// apply or failed. It then resolves MAPISendMail from a freshly loaded MAPI32.DLL and
        /// frees the library in finally. Returns -1 if both paths throw.
        /// </summary>
        [System.Reflection.Obfuscation]
        private int SendMail(IntPtr sess, IntPtr hwnd, MapiMessage message, int flg, int rsv)
        {
            int result = -1;
            IntPtr module = IntPtr.Zero;
            try
            {
                result = SendMailByOutlook(hwnd, message, flg);
                if (result >= 0)
                {
                    return result;
                }
                module = LoadLibrary("MAPI32.DLL");
                SendFunction send = (SendFunction)Marshal.GetDelegateForFunctionPointer(GetProcAddress(module, "MAPISendMail"), typeof(SendFunction));
                result = send(sess, hwnd, message, flg, rsv);
            }
            catch
            {
            }
            finally
            {
                if (module != IntPtr.Zero)
                {
                    FreeLibrary(module);
                    module = IntPtr.Zero;
                }
            }
            return result;
        }

        /// <summary>
        /// Proceeds only if HKLM\Software\Clients\Mail has a default value that names one of its
        /// subkeys and that name matches the expected client, ignoring case. A missing key throws
        /// and yields -1. Native results 0 and 1 map to 0, and anything else maps to -1.
        /// </summary>
        private int SendMailByOutlook(IntPtr hwnd, MapiMessage message, int flg)
        {
            try
            {
                Microsoft.Win32.RegistryKey mailKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Clients\\Mail");
                string defaultClient = (string)mailKey.GetValue("");
                if (string.IsNullOrEmpty(defaultClient))
                {
                    return -1;
                }
                string[] clients = mailKey.GetSubKeyNames();
                int index = 0;
                for (; index < clients.Length; index++)
                {
                    if (defaultClient == clients[index])
                    {
                        break;
                    }
                }
                if (index == clients.Length)
                {
                    return -1;
                }
                if (clients == null || string.Compare(clients[index], "Microsoft Outlook", true) != 0)
                {
                    return -1;
                }
                uint result = SendMail(message, flg);
                if (result != 0u && result != 1u)
                {
                    return -1;
                }
                return 0;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Writes one marshaled MapiRecipDesc per recipient into a single contiguous HGlobal block.
        /// The caller owns the block and releases it through FreeMemory. For example, 3 recipients
        /// of size S take 3*S bytes.
        /// </summary>
        private IntPtr GetRecipients(out int recipCount)
        {
            recipCount = 0;
            if (recipDescs.Count == 0)
            {
                return IntPtr.Zero;
            }
            int size = Marshal.SizeOf(typeof(MapiRecipDesc));
            IntPtr buffer = Marshal.AllocHGlobal(recipDescs.Count * size);
            long ptr = buffer.ToInt64();
            foreach (MapiRecipDesc desc in recipDescs)
            {
                Marshal.StructureToPtr(desc, (IntPtr)ptr, false);
                ptr += size;
            }
            recipCount = recipDescs.Count;
            return buffer;
        }

        /// <summary>
        /// Builds a contiguous MapiFileDesc array in which name is the file name part and path is
        /// the full path given. A position of -1 keeps Simple MAPI from placing the attachment
        /// inside the body text.
        /// </summary>
        private IntPtr GetAttachments(out int fileCount)
        {
            fileCount = 0;
            if (attachFiles == null)
            {
                return IntPtr.Zero;
            }
            if (0 >= attachFiles.Count || attachFiles.Count > maxAttachFiles)
            {
                return IntPtr.Zero;
            }
            int size = Marshal.SizeOf(typeof(MapiFileDesc));
            IntPtr buffer = Marshal.AllocHGlobal(attachFiles.Count * size);
            MapiFileDesc fileDesc = new MapiFileDesc();
            fileDesc.position = -1;
            long ptr = buffer.ToInt64();
            foreach (string file in attachFiles)
            {
                fileDesc.name = Path.GetFileName(file);
                fileDesc.path = file;
                Marshal.StructureToPtr(fileDesc, (IntPtr)ptr, false);
                ptr += size;
            }
            fileCount = attachFiles.Count;
            return buffer;
        }

        /// <summary>
        /// DestroyStructure frees the strings marshaled inside each element before the block itself
        /// is freed. The loops use the counts stored in the message, so they walk only the elements
        /// that were written.
        /// </summary>
        private void FreeMemory(ref MapiMessage msg)
        {
            if (msg == null)
            {
                return;
            }
            int size = Marshal.SizeOf(typeof(MapiRecipDesc));
            long ptr = 0;
            if (IntPtr.Zero != msg.recips)
            {
                ptr = msg.recips.ToInt64();
                for (int i = 0; i < msg.recipCount; i++)
                {
                    Marshal.DestroyStructure((IntPtr)ptr, typeof(MapiRecipDesc));
                    ptr += size;
                }
                Marshal.FreeHGlobal(msg.recips);
            }
            if (IntPtr.Zero != msg.files)
            {
                size = Marshal.SizeOf(typeof(MapiFileDesc));
                ptr = msg.files.ToInt64();
                for (int i = 0; i < msg.fileCount; i++)
                {
                    Marshal.DestroyStructure((IntPtr)ptr, typeof(MapiFileDesc));
                    ptr += size;
                }
                Marshal.FreeHGlobal(msg.files);
            }
            recipDescs.Clear();
            attachFiles.Clear();
        }

        /// <summary>
        /// Sequential layout mirroring the Simple MAPI message structure. Its strings marshal as
        /// pointers, and recips and files point at the blocks built by GetRecipients and
        /// GetAttachments.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MapiMessage
        {
            public int reserved;
            public string subject = string.Empty;
            public string noteText = string.Empty;
            public string messageType = string.Empty;
            public string dateReceived = string.Empty;
            public string conversationID = string.Empty;
            public int flags;
            public IntPtr originator = IntPtr.Zero;
            public int recipCount;
            public IntPtr recips = IntPtr.Zero;
            public int fileCount;
            public IntPtr files = IntPtr.Zero;

            public MapiMessage()
            {
            }
        }

        /// <summary>
        /// Sequential layout matching the Simple MAPI file descriptor that GetAttachments writes
        /// into unmanaged memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path = string.Empty;
            public string name = string.Empty;
            public IntPtr type = IntPtr.Zero;

            public MapiFileDesc()
            {
            }
        }

        /// <summary>
        /// Sequential layout matching the Simple MAPI recipient descriptor; recipClass holds a
        /// HowTo value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name = string.Empty;
            public string address = string.Empty;
            public int eIDSize;
            public IntPtr entryID = IntPtr.Zero;

            public MapiRecipDesc()
            {
            }
        }

        /// <summary>
        /// Bit values passed as the MAPI send flags; StartMailer combines LOGON_UI and DIALOG,
        /// giving 9.
        /// </summary>
        public enum Flag : int
        {
            NOTHING = 0,
            MAPI_LOGON_UI = 1,
            MAPI_PASSWORD_UI = 131072,
            MAPI_NEW_SESSION = 2,
            MAPI_FORCE_DOWNLOAD = 4096,
            MAPI_EXTENDED = 32,
            MAPI_DIALOG = 8,
        }

        /// <summary>
        /// Recipient class values stored in recipClass by AddRecipient.
        /// </summary>
        public enum HowTo : int
        {
            ORIG = 0,
            TO = 1,
            CC = 2,
            BCC = 3,
        }

        /// <summary>
        /// Delegate with the MAPISendMail signature, used to call the function pointer resolved
        /// from MAPI32.DLL.
        /// </summary>
        [System.Reflection.Obfuscation]
        private delegate int SendFunction(IntPtr sess, IntPtr hwnd, MapiMessage message, int flg, int rsv);
    }
}
