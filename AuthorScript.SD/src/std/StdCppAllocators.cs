/*
 * Two native-layout structs whose CopyValue hooks pass destination and source pointers to Module1
 * routines: AddWideStrings for NativeCopyA and AddStrings for NativeCopyB.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal unsafe struct NativeCopyA
	{
		[SpecialName]
		public static void CopyValue(NativeCopyA* @this, NativeCopyA* src)
		{
			Module1.AddWideStrings(@this, src);
		}
	}
}
namespace std
{
	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal unsafe struct NativeCopyB
	{
		[SpecialName]
		public static void CopyValue(NativeCopyB* @this, NativeCopyB* src)
		{
			Module1.AddStrings(@this, src);
		}
	}
}
