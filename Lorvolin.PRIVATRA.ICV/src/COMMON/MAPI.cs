/*
 * Sends mail through Simple MAPI by copying the recipients and attachments collected on an
 * instance into unmanaged memory. A public send goes through the private SendMail. It first
 * applies an optional send interval that all instances share. It then builds a MapiMessage from
 * GetRecipients and GetAttachments and tries the callbackconverter.dll export when the registry's
 * default mail client matches one name. Otherwise it loads MAPI32.DLL and calls MAPISendMail.
 * Every attempt that passes the interval check ends in FreeMemory, which frees the unmanaged
 * arrays and empties both lists, so recipients must be added again before the next send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Lorvolin.PRIVATRA.ICV.COMMON
{
	[System.Reflection.ObfuscationAttribute(Exclude = false, Feature="-constants")]
	public class MAPI
	{
        #region const

		/// <summary>
		/// With more recipients than this, SendMail does not call MAPI: for example, 21 recipients
		/// give ret -1 and the method returns false.
		/// </summary>
		public const int maxRecipCount = 20;
		/// <summary>
		/// Attachments are dropped without notice when there are none or more than this:
		/// GetAttachments returns a zero pointer and the mail is still sent.
		/// </summary>
		public const int maxAttachFiles = 20;

        #endregion

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

		[DllImport("callbackconverter.dll")]
		private static extern uint SendMail([In, Out] MapiMessage message, int flags);

		public enum Flag
		{
			NOTHING = 0,
			MAPI_LOGON_UI = 0x00000001,
			MAPI_PASSWORD_UI = 0x00020000,
			MAPI_NEW_SESSION = 0x00000002,
			MAPI_FORCE_DOWNLOAD = 0x00001000,
			MAPI_EXTENDED = 0x00000020,
			MAPI_DIALOG = 0x00000008,
		}

		public enum HowTo
		{
			ORIG = 0,
			TO = 1,
			CC = 2,
			BCC = 3,
		}


		/// <summary>
		/// Sequential layout makes the fields marshal in declaration order to match MAPI's message
		/// structure, and the strings marshal as pointers, so the field order must not change.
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
		}

		[StructLayout(LayoutKind.Sequential)]
		public class MapiFileDesc
		{
			public int reserved;
			public int flags;
			public int position;
			public string path = string.Empty;
			public string name = string.Empty;
			public IntPtr type = IntPtr.Zero;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class MapiRecipDesc
		{
			public int reserved;
			public int recipClass;
			public string name = string.Empty;
			public string address = string.Empty;
			public int eIDSize;
			public IntPtr entryID = IntPtr.Zero;
		}

		/// <summary>
		/// メールを送信
		/// </summary>
		[System.Reflection.ObfuscationAttribute]
        private delegate int SendFunction(IntPtr sess, IntPtr hwnd, MapiMessage message, int flg, int rsv);

		/// <summary>
		/// Interval in hours that all instances share together with dt; zero or less, including the
		/// initial -1, turns the check off.
		/// </summary>
		private static int intervalTime = -1;
		public static int IntervalTime
		{
			set { intervalTime = value; }
		}

		/// <summary>
		/// Time of the last send that returned 0. Null means no send yet and is treated as year 1,
		/// so the first send always passes the interval check.
		/// </summary>
		private static DateTime? dt = null;
		private List<MapiRecipDesc> recipDescs = new List<MapiRecipDesc>();
		private List<string> attachFiles = new List<string>();

		public int GetRecipCount
		{
			get { return recipDescs.Count; }
		}

		public MAPI()
		{
		}

		/// <summary>
		/// 宛先設定
		/// </summary>
		/// <param name="name">宛先</param>
		public void AddRecipient(string name, HowTo howto)
		{
			//重複チェック
			foreach (MapiRecipDesc tmp in recipDescs)
			{
				// Names are compared without regard to case, so adding a name a second time with a
				// different HowTo is ignored and the first class is kept.
				if (String.Compare(tmp.name, name, true) == 0)
				{
					return;
				}
			}

			MapiRecipDesc recipient = new MapiRecipDesc();

			recipient.recipClass = (int)howto;
			recipient.name = name;
			recipDescs.Add(recipient);
		}

		/// <summary>
		/// 宛先クリア
		/// </summary>
		public void ClearRecipient()
		{
			recipDescs.Clear();
		}

		/*
		 *
		 * private関数
		 * 
		 */

		private bool SendMail(string subject, string body, Flag flag)
		{
            MapiMessage msg;
			int ret;

			// 送信スパン指定
			int interval = intervalTime;
			if (0 < interval)
			{
				DateTime now = DateTime.Now;
				DateTime last = (!dt.HasValue) ? new DateTime(0) : dt.Value;

				TimeSpan span = now - last;
				// Example: with an interval of 2 and a last success 1.5 hours ago, 2 > 1.5, so the
				// method reports success without sending and leaves both lists filled.
				if (interval > span.TotalHours)
				{
					return true;
				}
			}

			msg = null;
            try
            {
                msg = new MapiMessage();
                msg.subject = subject;
                msg.noteText = body;

                // The counts are written through out straight into the message's fields, which
                // FreeMemory later uses to walk the arrays.
                msg.recips = GetRecipients(out msg.recipCount);
                msg.files = GetAttachments(out msg.fileCount);

				// 宛アドの数が多すぎ
				if (maxRecipCount < msg.recipCount)
				{
					ret = -1;
				}
				else
				{
					ret = SendMail(IntPtr.Zero, IntPtr.Zero, msg, (int)flag, 0);
				}

				if (0 == ret)
				{
					// Only 0 restarts the interval; a 1 still counts as success below but leaves
					// dt unchanged.
					dt = DateTime.Now;
				}
            }
            catch
            {
                ret = -1;
            }
            finally
            {
                FreeMemory(ref msg);
            }
            // Both 0 and 1 from the MAPI call count as success.
            if (0 == ret || 1 == ret)
            {
                return true;
            }
            return false;
		}

		public bool StartMailer(string subject, string body, string[] attachfiles)
		{
			if (null != attachfiles)
			{
				attachFiles.AddRange(attachfiles);
			}

			// Attachments are only added here; the public SendMail(subject, body) sends without
			// any UI flags.
			return SendMail(subject, body, Flag.MAPI_LOGON_UI | Flag.MAPI_DIALOG);
		}

		public bool SendMail(string subject, string body)
		{
			return SendMail(subject, body, Flag.NOTHING);
		}

		[System.Reflection.ObfuscationAttribute]
		private int SendMail(IntPtr sess, IntPtr hwnd, MapiMessage message, int flg, int rsv)
		{
			int result = -1;
			IntPtr hModule = IntPtr.Zero;

			try
			{
				// Any negative result from the registry-selected path falls through to MAPI32. Any
				// exception after that leaves result at that path's -1.
				result = SendMailByOutlook(hwnd, message, flg);
				if (0 <= result)
				{
					return result;
				}

				hModule = LoadLibrary("MAPI32.DLL");
				IntPtr ptr = GetProcAddress(hModule, "MAPISendMail");
				SendFunction Send = (SendFunction)Marshal.GetDelegateForFunctionPointer(ptr, typeof(SendFunction));

				result = Send(sess, hwnd, message, flg, rsv);
			}
			catch
			{
				// クライアントライブラリが見つかる?
				// 取得関数失敗
				// 実行時エラー
			}
			finally
			{
				// The library is released only after the call has returned, so the delegate is not
				// used afterwards.
				if (IntPtr.Zero != hModule)
				{
					FreeLibrary(hModule);
					hModule = IntPtr.Zero;
				}
			}
			return result;
		}

		private int SendMailByOutlook(IntPtr hwnd, MapiMessage message, int flg)
		{
			try
			{
				// The unnamed value of this key holds the name of the default mail client.
				RegistryKey mailKey = Registry.LocalMachine.OpenSubKey(@"Software\Clients\Mail");
				string defKey = (string)mailKey.GetValue(""); // デフォルトのメーラを取得

				if (string.IsNullOrEmpty(defKey))
				{
					return -1;
				}

				string[] keys = mailKey.GetSubKeyNames();
				int i = 0;

				for (i = 0; i < keys.Length; i++)
				{
					if (defKey == keys[i])
					{
						break;
					}
				}

				// The default name must also exist as a subkey, otherwise this path is skipped.
				if (i == keys.Length)
				{
					return -1;
				}

				if (null == keys || 0 != String.Compare(keys[i], "Microsoft Outlook", true))
				{
					return -1;
				}

				// This calls the callbackconverter import. A return of 0 or 1 is reported as 0, so
				// a 1 here still restarts the send interval.
				uint ret = SendMail(message, flg);

				if (0 != ret && 1 != ret)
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
		/// マーシャリングを行って宛先情報を作る
		/// </summary>
		private IntPtr GetRecipients(out int recipCount)
		{
			recipCount = 0;
			if (0 == recipDescs.Count)
			{
				return IntPtr.Zero;
			}

			int size = Marshal.SizeOf(typeof(MapiRecipDesc));
			// One block of Count × size bytes holds the structures end to end, the array form MAPI
			// expects.
			IntPtr intPtr = Marshal.AllocHGlobal(recipDescs.Count * size);

			long ptr = intPtr.ToInt64();
			foreach (MapiRecipDesc recip in recipDescs)
			{
				// The block is new, so nothing old is deleted. The string fields get unmanaged
				// copies that FreeMemory releases with DestroyStructure.
				Marshal.StructureToPtr(recip, (IntPtr)ptr, false);
				ptr += size;
			}

			recipCount = recipDescs.Count;

			return intPtr;
		}

		/// <summary>
		/// 添付ファイルの設定
		/// </summary>
		private IntPtr GetAttachments(out int fileCount)
		{
			fileCount = 0;

			if (null == attachFiles)
			{
				return IntPtr.Zero;
			}

			if (0 >= attachFiles.Count || maxAttachFiles < attachFiles.Count)
			{
				return IntPtr.Zero;
			}

			int size = Marshal.SizeOf(typeof(MapiFileDesc));
			IntPtr intPtr = Marshal.AllocHGlobal(attachFiles.Count * size);

			// A single MapiFileDesc is reused; each StructureToPtr call copies its current values
			// into the next slot.
			MapiFileDesc file = new MapiFileDesc();
			file.position = -1;    // ポジションいらん

			long ptr = intPtr.ToInt64();
			foreach (string attach in attachFiles)
			{
				file.name = System.IO.Path.GetFileName(attach);
				file.path = attach;

				Marshal.StructureToPtr(file, (IntPtr)ptr, false);
				ptr += size;
			}

			fileCount = attachFiles.Count;
			return intPtr;
		}

		/// <summary>
		/// メモリ解放
		/// </summary>
		private void FreeMemory(ref MapiMessage msg)
		{
			if (null == msg)
			{
				return;
			}

			int size = Marshal.SizeOf(typeof(MapiRecipDesc));
			long ptr = 0;
			if (IntPtr.Zero != msg.recips)
			{
				ptr = msg.recips.ToInt64();

				// This walks the same stride that was used to allocate, destroying each
				// structure's string copies before the block itself is freed.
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

			// Emptying the lists here means each send starts without old recipients or
			// attachments.
			recipDescs.Clear();
			attachFiles.Clear();
		}
	}
}
