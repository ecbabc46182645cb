/*
 * Turns engine failure codes into exceptions carrying the integer code and its message. Check
 * throws only for a nonzero status, reading the message from the engine's last error at that
 * point; both message-bearing constructors also put one entry in Data keyed by the code's text.
 */
using System;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
	[Serializable]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[CLSCompliant(true)]
	public class AuthorScriptException : Exception, System.Runtime.Serialization.ISerializable
	{
		public System.Collections.Hashtable Data;
		protected int m_Error;
		protected string m_Message;
		
		/// <summary>
		/// Data keys use current-culture text, so code 5 yields the lone entry "5" mapped to the
		/// message.
		/// </summary>
		public AuthorScriptException( int ErrorCode, string errorMessage ) : base( errorMessage )
		{
			m_Error = ErrorCode;
			m_Message = errorMessage;
			Data = new System.Collections.Hashtable();
			Data.Add( ErrorCode.ToString( System.Globalization.CultureInfo.CurrentCulture ), m_Message );
		}
		
		public AuthorScriptException( string errorMessage ) : base( errorMessage )
		{
			// Message-only errors take the fixed code 19, which is also their Data key.
			m_Error = 19;
			m_Message = errorMessage;
			Data = new System.Collections.Hashtable();
			Data.Add( ErrorCode.ToString( System.Globalization.CultureInfo.CurrentCulture ), m_Message );
		}
		
		/// <summary>
		/// Leaves ErrorCode at 0 and both Data and ErrorMessage null.
		/// </summary>
		public AuthorScriptException()
		{
		}
		
		public int ErrorCode
		{
			get
			{
				return m_Error;
			}
		}
		
		public string ErrorMessage
		{
			get
			{
				return m_Message;
			}
		}
		
		[System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		public virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// Only the code and message are written, under the names ErrorCode and ErrorString.
			info.AddValue( "ErrorCode", ErrorCode );
			info.AddValue( "ErrorString", ErrorMessage );
		}

		/// <summary>
		/// Throws the engine's last error when an engine call returned a failure code (nonzero).
		/// </summary>
		internal static unsafe void Check( int error )
		{
			if( error != 0 )
			{
				AS_String message;
				Module1.AS_GetErrorMessage( &message );
				throw new AuthorScriptException( error, MarshalUtilities.ASString.ToManaged( &message ) );
			}
		}
	}
}
