/*
 * Wraps a native disc-authoring engine's C-style API in COM-visible managed classes. AudioVR owns
 * a small native audio-settings block and maps its codec, bit depth and sample rate to managed
 * enums, and its nested PCM class is a view over that same block. AuthorScriptSD is a static entry
 * point: it initializes and quits the engine, sets the log file and error language, and creates
 * devices and projects. DeviceImpl and ButtonImpl each allocate a native handle, have the engine
 * fill it, then forward most properties and methods to one AS_* call whose status goes to
 * AuthorScriptException.Check. Native memory held by these classes is released only through
 * Dispose.
 */
namespace AuthorScript.SD
{
using System;


using System.Runtime.InteropServices;

[System.CLSCompliant(true)]
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.AutoDispatch)]
public class AudioVR : IDisposable
{
	/// <summary>
	/// Every property below reads or writes this block directly, so none of them may be used after
	/// Dispose.
	/// </summary>
	unsafe private AS_PlusVR.Audio* m_Audio;
	private PCM m_PCM;

    public PCM Pcm
    {
        get
        {
            return m_PCM;
        }
    }
	public unsafe AudioVR()
	{
		// Allocates a raw 20-byte native block for the engine's audio settings. This object owns
		// it, and only Dispose frees it.
		void* pPCM = Module1.@new(20u);
		m_Audio = (AS_PlusVR.Audio*)pPCM;
		// PCM shares this same pointer without owning it, so Pcm must not be used after this
		// object is disposed.
		m_PCM = new PCM(m_Audio);
	}

	/// <summary>
	/// Returns the raw pointer this object still owns; callers must not delete it or keep it after
	/// Dispose.
	/// </summary>
	public unsafe AS_PlusVR.Audio* Get_AS_PlusVR_Audio()
	{
		return m_Audio;
	}

	public unsafe AudioVR.Format AudioFormat
	{
		get
		{
			// The native codec is compared as an int against Format's numbers, so a stored codec
			// of 3 reads back as Format.PCM.
			int format = (int) m_Audio->Codec;

			switch(format){
			case (int) AudioVR.Format.AC3:
				return AudioVR.Format.AC3;
			case (int) AudioVR.Format.MPG:
				return AudioVR.Format.MPG;
			case (int) AudioVR.Format.PCM:
				return AudioVR.Format.PCM;
			
			}
			// Any codec value not listed in Format reads back as MPG.
			return AudioVR.Format.MPG;
		}
		set
		{
			// The casts depend on Format's numbers matching the native codec values. Undefined
			// Format values leave the codec unchanged.
			switch (value)
			{
			case AudioVR.Format.AC3:
				m_Audio->Codec = (AS_PlusVR.Audio.CODEC)AudioVR.Format.AC3;
				break;
			case AudioVR.Format.MPG:
				m_Audio->Codec = (AS_PlusVR.Audio.CODEC)AudioVR.Format.MPG;
				break;
			case AudioVR.Format.PCM:
				m_Audio->Codec = (AS_PlusVR.Audio.CODEC)AudioVR.Format.PCM;
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Bitrate is passed through to the native field without any range check.
	/// </summary>
	public unsafe int Bitrate
	{
		get
		{
			return m_Audio->Bitrate;
		}
		set
		{
			m_Audio->Bitrate = value;
		}
	}

	/// <summary>
	/// Channels is passed through unchecked, like Bitrate.
	/// </summary>
	public unsafe int Channels
	{
		get
		{
			return m_Audio->Channels;
		}
		set
		{
			m_Audio->Channels = value;
		}
	}

	/// <summary>
	/// There is no finalizer, so the native block is freed only by Dispose(true).
	/// </summary>
	unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// With disposing false nothing is freed.
		if(disposing){
			Module1.delete((void*)m_Audio);
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}


	/// <summary>
	/// A view over the parent's native block that holds no memory of its own, which is why its
	/// Dispose does nothing.
	/// </summary>
	public class PCM : IDisposable
	{
		unsafe private AS_PlusVR.Audio* m_PCM_Audio;

		/// <summary>
		/// The enum values equal the bit counts, so the getter can compare them with the native
		/// field by casting.
		/// </summary>
		public enum Bits
		{
			Bits_24 = 24,
			Bits_20 = 20,
			Bits_16 = 16
		}

		/// <summary>
		/// The values are in hertz, the same unit as the native SampleRate field.
		/// </summary>
		public enum Rate
		{
			Rate_96KHz = 96000,
			Rate_48KHz = 48000
		}

		/// <summary>
		/// The pointer is stored without a null check, and every property dereferences it.
		/// </summary>
		unsafe public PCM(AS_PlusVR.Audio* asaudio)
		{
			m_PCM_Audio = asaudio;
		}

		public unsafe PCM.Bits BitDepth
		{
			get
			{
				// Example: a native value of 20 matches the second case and returns Bits_20.
				int bits = m_PCM_Audio->BitsPerSample;

				switch (bits)
				{
				case (int)PCM.Bits.Bits_16:
					return PCM.Bits.Bits_16;
				case (int)PCM.Bits.Bits_20:
					return PCM.Bits.Bits_20;
				case (int)PCM.Bits.Bits_24:
					return PCM.Bits.Bits_24;
				}
				
				// Any bit depth other than 16, 20 or 24 reads back as 16.
				return PCM.Bits.Bits_16;
			}
			set
			{
				// Undefined Bits values leave the native field unchanged.
				switch (value)
				{
				case PCM.Bits.Bits_16:
					m_PCM_Audio->BitsPerSample = 16;
					break;
				case PCM.Bits.Bits_20:
					m_PCM_Audio->BitsPerSample = 20;
					break;
				case PCM.Bits.Bits_24:
					m_PCM_Audio->BitsPerSample = 24;
					break;
				}
			}
		}

		public unsafe PCM.Rate SampleRate
		{
			get
			{
				int rate = m_PCM_Audio->SampleRate;
				switch (rate)
				{
				case (int)PCM.Rate.Rate_48KHz:
					return PCM.Rate.Rate_48KHz;
				case (int)PCM.Rate.Rate_96KHz:
					return PCM.Rate.Rate_96KHz;
				}
				// Any rate other than 48000 or 96000 reads back as 48 kHz.
				return PCM.Rate.Rate_48KHz;
			}
			set
			{
				// Undefined Rate values match no case and leave the native rate unchanged.
				switch (value)
				{
				case PCM.Rate.Rate_48KHz:
					m_PCM_Audio->SampleRate = 48000;
					break;
				case PCM.Rate.Rate_96KHz:
					m_PCM_Audio->SampleRate = 96000;
					break;
				}
			}
		}
		
		/// <summary>
		/// Nothing to release, because the pointer belongs to the AudioVR that created this view.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


    }


    public enum Format
    {
        /// <summary>
        /// These numbers are written straight into the native codec field, so renumbering them
        /// changes what the engine receives.
        /// </summary>
        PCM = 3,
        MPG = 2,
        AC3 = 1
    }

}



/// <summary>
/// Its members are static, so an instance's Dispose releases nothing.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.CLSCompliant(true)]
[System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.AutoDispatch)]
public class AuthorScriptSD : IDisposable
{
	Project m_pProject;
	Device m_pDevice;
	/// <summary>
	/// This handler is static, so all instances share it.
	/// </summary>
	private static AlertHandler s_Handler;
	public AuthorScriptSD(){}


	public static AlertHandler Handler
	{
		get
		{
			return s_Handler;
		}
		set
		{
			s_Handler = value;
		}
	}

	public static Device SelectDevice(int index)
	{
		// A negative index wraps when cast to uint, so -1 becomes 4294967295.
		return new DeviceImpl((uint)index);
	}
	public static Project CreateProject(string tempPath, Project.Type type, Project.TV tv)
	{
		return new ProjectImpl(tempPath, type, tv);
	}
	public static Project OpenProject(string tempPath, string projectPath)
	{
		return new ProjectImpl(tempPath, projectPath);
	}
    public static LanguageCollection Languages
    {
        get
        {
            // Each read builds a new collection.
            return new LanguageCollection();
        }
    }
    public static ErrorLanguageCollection ErrorLanguages
    {
        get
        {
            return new ErrorLanguageCollection();
        }
    }
	public static int ErrorCode
	{
		get
		{
			// This is the engine-wide error code, not the per-device one that DeviceImpl.ErrorCode
			// reports.
			return Module1.AS_GetError();
		}
	}

	/// <summary>
	/// Starts the engine for the named application; call it before the first project.
	/// </summary>
	public static unsafe void Initialize(string name)
	{
		// Pinning keeps the string's characters at a fixed address, so the AS_String built from
		// them stays valid for the engine call inside this block.
		fixed (char* chars = name)
		{
			AS_String asname = MarshalUtilities.ASString.From(chars, name);
			AuthorScriptException.Check(Module1.AS_Init(&asname));
		}
	}

	public static void Quit()
	{
		AuthorScriptException.Check(Module1.AS_Quit());
	}

	/// <summary>
	/// Selects the language of the engine's error messages by its index in ErrorLanguages.
	/// </summary>
	public static void SetErrorLanguage(int index)
	{
		// As in SelectDevice, a negative index wraps to a large unsigned value.
		AuthorScriptException.Check(Module1.AS_SetErrorLanguage((uint)index));
	}

	public static unsafe void SetLogFile(string path)
	{
		fixed (char* chars = path)
		{
			AS_String aspath = MarshalUtilities.ASString.From(chars, path);
			AuthorScriptException.Check(Module1.AS_SetLogFile(&aspath));
		}
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}


/// <summary>
/// Wraps one selected native device. Each property issues a fresh engine query through m_Device
/// rather than caching values, so results reflect the device state at the moment of reading.
/// </summary>
internal class DeviceImpl : Device, IDisposable
{
	/// <summary>
	/// Allocated in the constructor and deleted only by Dispose.
	/// </summary>
	unsafe private AS_Device* m_Device;

	/// <summary>
	/// This field is public and static, so SetProgressHandler on any device replaces the handler
	/// shared by all devices.
	/// </summary>
	public static ProgressHandler m_ProgressHandler;

	unsafe public DeviceImpl(uint index)
	{
		// The native handle is allocated first, and AS_SelectDevice then binds it to the device at
		// index.
		m_Device = Module1.New<AS_Device>();
		AuthorScriptException.Check(Module1.AS_SelectDevice(index, m_Device));
	}

	unsafe private bool HasCaps(AS_Device.Caps caps)
	{
		AS_Device.Caps devicecaps;
		AuthorScriptException.Check(Module1.AS_Device_GetCaps(m_Device, &devicecaps));
		// The result is true if any bit of the mask is set, so a mask of several flags is true
		// when just one of them matches.
		return (devicecaps & caps) != 0;
	}

	unsafe private bool HasMediaAttrs(AS_Media.Attrs attrs)
	{
		AS_Media.Attrs mediaattrs;
		AuthorScriptException.Check(Module1.AS_Device_GetMediaAttrs(m_Device, &mediaattrs));
		return (mediaattrs & attrs) != 0;
	}

	/// <summary>
	/// Reads one of the vendor, product and version strings (index 0, 1, 2).
	/// </summary>
	unsafe private string GetIDString(int index)
	{
		// All three strings are fetched on each call, and only the one at index is converted.
		AS_String* strings = stackalloc AS_String[3];
		AuthorScriptException.Check(Module1.AS_Device_GetIDStrings(m_Device, &strings[0], &strings[1], &strings[2]));
		return MarshalUtilities.ASString.ToManaged(&strings[index]);
	}

	unsafe public virtual void LockMedia(bool @lock)
	{
		AuthorScriptException.Check(Module1.AS_Device_LockMedia(m_Device, @lock));
	}

	public virtual void SetProgressHandler(ProgressHandler handler)
	{
		m_ProgressHandler = handler;
	}

	unsafe public virtual void Deselect()
	{
		AuthorScriptException.Check(Module1.AS_Device_Deselect(m_Device));
	}

	unsafe public virtual void EjectMedia()
	{
		AuthorScriptException.Check(Module1.AS_Device_EjectMedia(m_Device));
	}

	unsafe public virtual void EraseMedia()
	{
		AuthorScriptException.Check(Module1.AS_Device_EraseMedia(m_Device));
	}

	unsafe public virtual Device.State GetState(int timeout)
	{
		AS_Device.State state;
		// A negative timeout wraps when cast to uint.
		AuthorScriptException.Check(Module1.AS_Device_GetState(m_Device, (uint)timeout, &state));
		// The cast relies on Device.State having the same numbers as the native state.
		return (Device.State)state;
	}

	unsafe public virtual int GetSpeedValue(int index)
	{
		uint speed;
		AuthorScriptException.Check(Module1.AS_Device_GetSpeedValue(m_Device, (uint)index, &speed));
		// A speed above int.MaxValue would come back negative after this cast.
		return (int)speed;
	}

	unsafe public virtual void SetCopyCount(int count)
	{
		AuthorScriptException.Check(Module1.AS_Device_SetCopyCount(m_Device, (uint)count));
	}

	unsafe public virtual void SetMediaEject(bool eject)
	{
		AuthorScriptException.Check(Module1.AS_Device_SetMediaEject(m_Device, eject));
	}

	unsafe public virtual void SetMediaErase(bool erase)
	{
		AuthorScriptException.Check(Module1.AS_Device_SetMediaErase(m_Device, erase));
	}

	unsafe public virtual void SetMediaEdit(Device.Edit edit)
	{
		AuthorScriptException.Check(Module1.AS_Device_SetMediaEdit(m_Device, (AS_Device.Edit)edit));
	}

	unsafe public virtual void SetSpeed(int index)
	{
		AuthorScriptException.Check(Module1.AS_Device_SetSpeed(m_Device, (uint)index));
	}

	unsafe public virtual void SetTestMode(bool test)
	{
		AuthorScriptException.Check(Module1.AS_Device_SetTestMode(m_Device, test));
	}

	unsafe public virtual int SpeedCount
	{
		get
		{
			uint count;
			AuthorScriptException.Check(Module1.AS_Device_GetSpeedCount(m_Device, &count));
			return (int)count;
		}
	}

	unsafe public virtual Device.Type DeviceType
	{
		get
		{
			AS_Device.Type type;
			AuthorScriptException.Check(Module1.AS_Device_GetType(m_Device, &type));
			return (Device.Type)type;
		}
	}

	/// <summary>
	/// Each capability property makes a separate AS_Device_GetCaps call through HasCaps.
	/// </summary>
	public virtual bool CanBurnDualLayer { get { return HasCaps(AS_Device.Caps.DualLayer); } }
	public virtual bool CanBurnDVD { get { return HasCaps(AS_Device.Caps.DVD); } }
	public virtual bool CanBurnVCD { get { return HasCaps(AS_Device.Caps.VCD); } }
	public virtual bool CanEditMedia { get { return HasCaps(AS_Device.Caps.Edit); } }
	public virtual bool HasTestMode { get { return HasCaps(AS_Device.Caps.TestMode); } }

	unsafe public virtual string Name
	{
		get
		{
			AS_String name;
			AuthorScriptException.Check(Module1.AS_Device_GetName(m_Device, &name));
			return MarshalUtilities.ASString.ToManaged(&name);
		}
	}

	public virtual string Vendor { get { return GetIDString(0); } }
	public virtual string Product { get { return GetIDString(1); } }
	public virtual string Version { get { return GetIDString(2); } }

	unsafe public virtual Media.Type MediaType
	{
		get
		{
			AS_Media.Type type;
			AuthorScriptException.Check(Module1.AS_Device_GetMediaType(m_Device, &type));
			return (Media.Type)type;
		}
	}

	/// <summary>
	/// Each media property makes a separate AS_Device_GetMediaAttrs call through HasMediaAttrs.
	/// </summary>
	public virtual bool IsMediaBlank { get { return HasMediaAttrs(AS_Media.Attrs.Blank); } }
	public virtual bool IsMediaDualLayer { get { return HasMediaAttrs(AS_Media.Attrs.DualLayer); } }
	public virtual bool IsMediaErasable { get { return HasMediaAttrs(AS_Media.Attrs.Erasable); } }
	public virtual bool IsMediaWritable { get { return HasMediaAttrs(AS_Media.Attrs.Writable); } }

	unsafe public virtual ulong MediaCapacity
	{
		get
		{
			ulong capacity;
			AuthorScriptException.Check(Module1.AS_Device_GetMediaCapacity(m_Device, &capacity));
			return capacity;
		}
	}

	unsafe public virtual Media.State MediaState
	{
		get
		{
			AS_Media.State state;
			AuthorScriptException.Check(Module1.AS_Device_GetMediaState(m_Device, &state));
			return (Media.State)state;
		}
	}

	unsafe public virtual string ErrorMessage
	{
		get
		{
			AS_String message;
			// The status this call returns is discarded rather than passed to Check, so reading
			// the message raises no engine-status exception.
			Module1.AS_Device_GetErrorMessage(m_Device, &message);
			return MarshalUtilities.ASString.ToManaged(&message);
		}
	}

	unsafe private void DeleteDevice()
	{
		Module1.delete((void*) m_Device);
	}

	unsafe public virtual AS_Device* get_AS_Device()
	{
		return m_Device;
	}

	/// <summary>
	/// Both PlusVR factories pass this device to PlusVRImpl.
	/// </summary>
	public virtual PlusVR CreatePlusVR(Project.TV tv)
	{
		return new PlusVRImpl(tv, this);
	}

	public virtual PlusVR OpenPlusVR()
	{
		return new PlusVRImpl(this);
	}

	unsafe public virtual int ErrorCode
	{
		get
		{
			// Reports the error code for this device alone, unlike AuthorScriptSD.ErrorCode.
			return Module1.AS_Device_GetError(m_Device);
		}
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if(disposing){
			DeleteDevice();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
};


/// <summary>
/// Wraps one native menu button, and most members forward to an AS_Button_* call on m_Button. Link
/// hands m_Project to each ProgramImpl it creates.
/// </summary>
public class ButtonImpl : Button, IDisposable
{
	private Project m_Project;

	unsafe private AS_Button* m_Button;

	/// <summary>
	/// Holds the last value written through AutoActivate. It starts false and is never read back
	/// from the engine.
	/// </summary>
	private bool m_bAutoActivate;

	/// <summary>
	/// Creates a new button on menu.
	/// </summary>
	unsafe public ButtonImpl(Project project, Menu menu, System.Drawing.Rectangle bounds)
	{
		m_Project = project;
		m_Button = Module1.New<AS_Button>();
		AS_Rect rect = ToRect(bounds);
		// The menu must be a MenuImpl; any other Menu implementation makes this cast throw
		// InvalidCastException.
		AuthorScriptException.Check(Module1.AS_Menu_CreateButton(((MenuImpl)menu).AS_Menu, &rect, m_Button));
	}

	/// <summary>
	/// Wraps the menu's button at index.
	/// </summary>
	unsafe public ButtonImpl(Project project, Menu menu, uint index)
	{
		m_Project = project;
		m_Button = Module1.New<AS_Button>();
		AuthorScriptException.Check(Module1.AS_Menu_GetButton(((MenuImpl)menu).AS_Menu, index, m_Button));
	}

	/// <summary>
	/// System.Drawing's Right and Bottom are Left+Width and Top+Height, so Rectangle(10, 20, 100,
	/// 50) becomes Left 10, Top 20, Right 110, Bottom 70.
	/// </summary>
	private static AS_Rect ToRect(System.Drawing.Rectangle rectangle)
	{
		AS_Rect rect;
		rect.Left = rectangle.Left;
		rect.Top = rectangle.Top;
		rect.Right = rectangle.Right;
		rect.Bottom = rectangle.Bottom;
		return rect;
	}

	unsafe private byte GetAdjacent(AS_Button.Adjacent adjacent)
	{
		byte number;
		AuthorScriptException.Check(Module1.AS_Button_GetAdjacent(m_Button, adjacent, &number));
		return number;
	}

	unsafe private void SetAdjacent(AS_Button.Adjacent adjacent, byte number)
	{
		AuthorScriptException.Check(Module1.AS_Button_SetAdjacent(m_Button, adjacent, number));
	}

	unsafe public virtual void Delete()
	{
		AuthorScriptException.Check(Module1.AS_Button_Delete(m_Button));
	}

	unsafe public virtual void SetOutro(Segment video, Segment audio)
	{
		// Both segments must be SegmentImpl instances, or the casts throw.
		AuthorScriptException.Check(Module1.AS_Button_SetOutro(m_Button, ((SegmentImpl)video).get_AS_Segment(), ((SegmentImpl)audio).get_AS_Segment()));
	}

	unsafe public virtual void SetThumbnailOffset(Time offset, bool brightestFrame)
	{
		AuthorScriptException.Check(Module1.AS_Button_SetThumbOffset(m_Button, offset.get_AS_Time(), brightestFrame));
	}

	/// <summary>
	/// Each direction reads or writes its own adjacent-button number through GetAdjacent and
	/// SetAdjacent.
	/// </summary>
	public virtual byte AdjacentUp { get { return GetAdjacent(AS_Button.Adjacent.Up); } set { SetAdjacent(AS_Button.Adjacent.Up, value); } }
	public virtual byte AdjacentDown { get { return GetAdjacent(AS_Button.Adjacent.Down); } set { SetAdjacent(AS_Button.Adjacent.Down, value); } }
	public virtual byte AdjacentLeft { get { return GetAdjacent(AS_Button.Adjacent.Left); } set { SetAdjacent(AS_Button.Adjacent.Left, value); } }
	public virtual byte AdjacentRight { get { return GetAdjacent(AS_Button.Adjacent.Right); } set { SetAdjacent(AS_Button.Adjacent.Right, value); } }

	unsafe public virtual byte ColorGroup
	{
		get
		{
			byte group;
			AuthorScriptException.Check(Module1.AS_Button_GetColorGroup(m_Button, &group));
			return group;
		}
		set
		{
			AuthorScriptException.Check(Module1.AS_Button_SetColorGroup(m_Button, value));
		}
	}

	unsafe public virtual Program Link
	{
		get
		{
			// Each read allocates a new native program and wraps it in a new ProgramImpl, so two
			// reads return distinct objects.
			AS_Program* program = Module1.New<AS_Program>();
			AuthorScriptException.Check(Module1.AS_Button_GetLink(m_Button, program));
			return new ProgramImpl(m_Project, program);
		}
		set
		{
			// The value must be a ProgramImpl; a null value throws NullReferenceException when
			// AS_Program is read.
			AuthorScriptException.Check(Module1.AS_Button_SetLink(m_Button, ((ProgramImpl)value).AS_Program));
		}
	}

	unsafe public virtual byte Number
	{
		get
		{
			byte number;
			AuthorScriptException.Check(Module1.AS_Button_GetNumber(m_Button, &number));
			return number;
		}
	}

	unsafe public virtual System.Drawing.Rectangle Rect
	{
		get
		{
			AS_Rect rect;
			AuthorScriptException.Check(Module1.AS_Button_GetRect(m_Button, &rect));
			// FromLTRB rebuilds width and height, reversing ToRect; Left 10 and Right 110 give
			// Width 100.
			return System.Drawing.Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
		}
	}

	unsafe public virtual System.Drawing.Rectangle Thumbnail
	{
		get
		{
			AS_Rect rect;
			AuthorScriptException.Check(Module1.AS_Button_GetThumb(m_Button, &rect));
			return System.Drawing.Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
		}
		set
		{
			AS_Rect rect = ToRect(value);
			AuthorScriptException.Check(Module1.AS_Button_SetThumb(m_Button, &rect));
		}
	}

	unsafe private void DeleteButton()
	{
		Module1.delete((void*) m_Button);
	}

	public unsafe virtual string Name
	{
		get
		{
			// Reads a null-terminated 8-bit string that starts 36 bytes into the native button
			// structure.
			string name = new string(( ((sbyte*) m_Button) + 36 ));
			return name;
		}
	}

	unsafe public virtual bool AutoActivate
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return m_bAutoActivate;
		}
		set
		{
			// The cached flag changes only after the engine call returns, so if Check throws, the
			// old value stays.
			AuthorScriptException.Check(Module1.AS_Button_SetAutoAction(m_Button, value));
			m_bAutoActivate = value;
		}
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// As in AudioVR, nothing is freed when disposing is false.
		if(disposing){
			DeleteButton();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
}
