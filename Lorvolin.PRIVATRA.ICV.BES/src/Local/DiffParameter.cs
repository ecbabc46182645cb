/*
 * Pairs an OperationKind log code with a type string and two parameter strings.
 */
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
	/// <summary>
	/// 設定差分情報
	/// </summary>
	internal struct DiffParameter
	{
		public OperationKind	kind;
		public string			type;
		public string			paramA;
		public string			paramB;
	}
}
