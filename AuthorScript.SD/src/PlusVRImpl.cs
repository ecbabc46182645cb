/*
 * Wraps a native DVD+VR volume handle. Each constructor allocates an AS_PlusVR and passes it to
 * the device, which either creates a new volume for a TV system or opens the one already on the
 * media. Every member then forwards to the matching native call on that same handle, and most of
 * them turn a failing status into an exception through AuthorScriptException.Check. Dispose frees
 * the handle, so no member may be used after it.
 */
namespace AuthorScript.SD 
{
	using System;
	using System.Runtime.InteropServices;

	internal class PlusVRImpl : PlusVR, IDisposable
    {
		private unsafe AS_PlusVR *m_PlusVR;
		private Device m_Device;
		/// <summary>
		/// Static, so SetProgressHandler on any instance replaces the one handler shared by all
		/// instances.
		/// </summary>
		public static ProgressHandler m_ProgressHandler;

		/// <summary> Creates a new DVD+VR volume on the media in device. </summary>
		public unsafe PlusVRImpl( Project.TV tv, DeviceImpl device )
		{
			m_Device = device;
			m_PlusVR = Module1.New<AS_PlusVR>();
			// The TV value is cast straight across, so Project.TV members must have the same
			// numeric values as AS_Project.TV.
			AuthorScriptException.Check( Module1.AS_Device_CreatePlusVR( device.get_AS_Device(), (AS_Project.TV)tv, m_PlusVR ) );
		}

		/// <summary> Opens the DVD+VR volume on the media in device. </summary>
		public unsafe PlusVRImpl( DeviceImpl device )
		{
			m_Device = device;
			m_PlusVR = Module1.New<AS_PlusVR>();
			AuthorScriptException.Check( Module1.AS_Device_OpenPlusVR( device.get_AS_Device(), m_PlusVR ) );
		}

		public virtual unsafe void PrepareRecording( VideoVR video, AudioVR audio )
		{
			// The two overloads differ only in the last two arguments: 1 with the audio handle
			// here, and 0 with null in the video-only form below.
			AuthorScriptException.Check( Module1.AS_PlusVR_PrepareRecording( m_PlusVR, video.Get_AS_PlusVR_Video(), 1u, audio.Get_AS_PlusVR_Audio() ) );
		}

		public virtual unsafe void PrepareRecording( VideoVR video )
		{
			AuthorScriptException.Check( Module1.AS_PlusVR_PrepareRecording( m_PlusVR, video.Get_AS_PlusVR_Video(), 0u, null ) );
		}

		public virtual unsafe void FinishRecording()
		{
			AuthorScriptException.Check( Module1.AS_PlusVR_FinishRecording( m_PlusVR ) );
		}

		public virtual unsafe void StartRecording()
		{
			AuthorScriptException.Check( Module1.AS_PlusVR_StartRecording( m_PlusVR ) );
		}

		/// <summary> Stops recording; returns the number of the new recording. </summary>
		public virtual unsafe Int32 StopRecording()
		{
			uint recording;
			AuthorScriptException.Check( Module1.AS_PlusVR_StopRecording( m_PlusVR, &recording ) );
			// The native value is unsigned; casting it to int turns values above int.MaxValue
			// negative (4294967295 becomes -1).
			return (int)recording;
		}

		public virtual unsafe void CloseVolume( PlusVR.Close closevr )
		{
			AuthorScriptException.Check( Module1.AS_PlusVR_Close( m_PlusVR, (AS_PlusVR.Close)closevr ) );
		}

		public virtual void SetProgressHandler( ProgressHandler handler )
		{
			m_ProgressHandler = handler;
		}

		public virtual unsafe void UpdateVolume()
		{
			AuthorScriptException.Check( Module1.AS_PlusVR_Update( m_PlusVR ) );
		}

		/// <summary> Writes bytes of recorded data from buffer. </summary>
		public virtual unsafe void Write( IntPtr buffer, Int32 bytes )
		{
			// The buffer must hold at least bytes bytes of unmanaged memory; bytes must not be
			// negative, since -1 cast to uint becomes 4294967295.
			AuthorScriptException.Check( Module1.AS_PlusVR_Write( m_PlusVR, (void*)buffer, (uint)bytes ) );
		}

		public virtual unsafe void SetStreamOverride( PlusVR.Override overrideVR )
		{
			AuthorScriptException.Check( Module1.AS_PlusVR_SetStreamOverride( m_PlusVR, (AS_PlusVR.Override)overrideVR ) );
		}

		public virtual unsafe void SetMenuStyle( Style style )
		{
			// The style must be a StyleImpl, because any other Style implementation makes the cast
			// throw InvalidCastException.
			AuthorScriptException.Check( Module1.AS_PlusVR_SetMenuStyle( m_PlusVR, ((StyleImpl)style).get_AS_Style() ) );
		}

		public virtual unsafe bool DiscFinalized
		{
			get
			{
				bool finalized;
				AuthorScriptException.Check( Module1.AS_PlusVR_GetDiscFinalized( m_PlusVR, &finalized ) );
				return finalized;
			}
		}

		public virtual unsafe Int32 Error
		{
			get
			{
				// Error and ErrorMessage do not pass their calls through Check, so reading them
				// never raises AuthorScriptException.
				return Module1.AS_PlusVR_GetError( m_PlusVR );
			}
		}

		public virtual unsafe String ErrorMessage
		{
			get
			{
				AS_String message;
				Module1.AS_PlusVR_GetErrorMessage( m_PlusVR, &message );
				return MarshalUtilities.ASString.ToManaged( &message );
			}
		}

		public virtual unsafe TextVR DiscName
		{
			get
			{
				// Each read builds a new TextVR that owns its own native buffer, which the caller
				// must dispose.
				TextVR name = new TextVR();
				AuthorScriptException.Check( Module1.AS_PlusVR_GetDiscName( m_PlusVR, name.Get_AS_PlusVR_Text() ) );
				return name;
			}
			set
			{
				AuthorScriptException.Check( Module1.AS_PlusVR_SetDiscName( m_PlusVR, value.Get_AS_PlusVR_Text() ) );
			}
		}

		public virtual unsafe ulong FreeSpace
		{
			get
			{
				ulong space;
				AuthorScriptException.Check( Module1.AS_PlusVR_GetFreeSpace( m_PlusVR, &space ) );
				return space;
			}
		}

		public virtual unsafe Project.TV TVSystem
		{
			get
			{
				AS_Project.TV tv;
				AuthorScriptException.Check( Module1.AS_PlusVR_GetTVSystem( m_PlusVR, &tv ) );
				return (Project.TV)tv;
			}
		}

		public virtual unsafe String VolumeName
		{
			get
			{
				AS_String name;
				AuthorScriptException.Check( Module1.AS_PlusVR_GetVolumeName( m_PlusVR, &name ) );
				return MarshalUtilities.ASString.ToManaged( &name );
			}
			set
			{
				// fixed pins the string so the chars pointer handed to ASString.From stays valid
				// until SetVolumeName returns.
				fixed( char* chars = value )
				{
					AS_String name = MarshalUtilities.ASString.From( chars, value );
					AuthorScriptException.Check( Module1.AS_PlusVR_SetVolumeName( m_PlusVR, &name ) );
				}
			}
		}
		
		#region IDisposable Members
		protected unsafe virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing ) 
		{
			if (disposing)
			{
				// Clean up unmanaged objects
				Module1.delete((void*)m_PlusVR);
				m_PlusVR = null;
			}
		}		
		
		public void Dispose()
		{
			// Take this object off the finalize queue 
			// Important these statements are in this order.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion

		#region IPlusVR Members
		public virtual unsafe RecordingCollection Recordings
		{
			get
			{
				// The collection receives the raw handle, so it is only usable while this object
				// is not disposed.
				return new RecordingCollection(m_PlusVR);
			}
		}
		#endregion
	}
}
