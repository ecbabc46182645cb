/*
 * Enumerations for the state and kind of a disc in a drive, exposed to COM along with the class.
 */
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[System.CLSCompliant(true)]
	public class Media
	{
		public enum State
		{
			WriteProtected = 5, 
			UpsideDown = 4, 
			Unknown = 3,
			Ready = 2,
			NotPresent = 1, 
			Incompatible = 0
		}
		public enum Type 
		{
			DVDQflixPro = 17,
			DVDQflix = 16,
			DVDROM = 15,
			DVDRAM = 14,
			DVDPlusRW = 13,
			DVDPlusR = 12, 
			DVDDashRW = 11,
			DVDDashRForAuthoring = 10,
			DVDDashR = 9,
			DLT = 8,
			CDROM = 7,
			CDRAM = 6,
			CDDashRW = 5,
			CDDashR = 4,
			BDROM = 3,
			BDRE = 2,
			BDR = 1,
			/// <summary>
			/// NotPresent and Unknown share 16 and 17 with DVDQflix and DVDQflixPro, so comparing
			/// these values cannot tell the two pairs apart.
			/// </summary>
			NotPresent = 16,
			Unknown = 17
		}
	}
}
