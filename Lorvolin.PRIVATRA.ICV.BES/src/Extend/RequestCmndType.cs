using System;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// Pack IDs of the requests that reach the streaming server's control ports. The viewer range
	/// [CommonBase, FE_CommonBase) carries the viewer's StreamingCmndType codes; the FE range
	/// [FE_CommonBase, FE_CommonEnd) carries the FE's StreamingCmndTypeFE codes.
	/// </summary>
	[Obfuscation(Feature = "-constants", Exclude = false)]
	internal enum RequestCmndType
	{
		CommonBase = StreamingCmndType.Start,
		RegistFromURL = StreamingCmndType.Open,
		UnRegistFromURL = StreamingCmndType.Close,
		KeepAlive = StreamingCmndType.KeepAlive,
		Command = StreamingCmndType.Command,

		FE_CommonBase = StreamingCmndTypeFE.Start,
		FE_KeepAlive = StreamingCmndTypeFE.KeepAlive,
		FE_RegistFromDB = StreamingCmndTypeFE.RegistTarget,
		FE_UnRegistFromDB = StreamingCmndTypeFE.UnRegistTarget,
		FE_ChangeState = StreamingCmndTypeFE.ChangeState,
		FE_CommonEnd = StreamingCmndTypeFE.End,
	}
}
