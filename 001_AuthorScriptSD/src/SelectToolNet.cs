namespace AuthorScript.SD
{
using System;


using System.Runtime.InteropServices;

[System.CLSCompliant(true)]
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.AutoDispatch)]
public class AudioVR : IDisposable
{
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
		void* pPCM = NativeMethods.@new(20u);
		m_Audio = (AS_PlusVR.Audio*)pPCM;
		// PCM shares this same pointer without owning it, so Pcm must not be used after this
		// object is disposed.
		m_PCM = new PCM(m_Audio);
	}

	public unsafe AS_PlusVR.Audio* Get_AS_PlusVR_Audio()
	{
		return m_Audio;
	}

	public unsafe AudioVR.Format AudioFormat
	{
		get
		{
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
		if(disposing){
			NativeMethods.delete((void*)m_Audio);
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}


	public class PCM : IDisposable
	{
		unsafe private AS_PlusVR.Audio* m_PCM_Audio;

		public enum Bits
		{
			Bits_24 = 24,
			Bits_20 = 20,
			Bits_16 = 16
		}

		public enum Rate
		{
			Rate_96KHz = 96000,
			Rate_48KHz = 48000
		}

		unsafe public PCM(AS_PlusVR.Audio* asaudio)
		{
			m_PCM_Audio = asaudio;
		}

		public unsafe PCM.Bits BitDepth
		{
			get
			{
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
			return NativeMethods.AS_GetError();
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


internal class DeviceImpl : Device, IDisposable
{
	unsafe private AS_Device* m_Device;

	public static ProgressHandler m_ProgressHandler;

	unsafe private void DeleteDevice()
	{
		NativeMethods.delete((void*) m_Device);
	}

	unsafe public virtual AS_Device* get_AS_Device()
	{
		return m_Device;
	}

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
			return NativeMethods.AS_Device_GetError(m_Device);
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


public class ButtonImpl : Button, IDisposable
{
	private Project m_Project;

	unsafe private AS_Button* m_Button;

	private bool m_bAutoActivate;

	unsafe private void DeleteButton()
	{
		NativeMethods.delete((void*) m_Button);
	}

	public unsafe virtual string Name
	{
		get
		{
			// Reads a null-terminated 8-bit string that starts 36 bytes into the native button
			// structure.
			string ptr = new string(( ((sbyte*) m_Button) + 36 ));
			return ptr;
		}
	}

	public virtual bool AutoActivate
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return m_bAutoActivate;
		}
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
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
