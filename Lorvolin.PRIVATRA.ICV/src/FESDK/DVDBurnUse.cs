/*
 * Exposes one read-only flag, held in a private field, for DVD burning use.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	public class DVDBurnUse
	{
		bool isDvdBurnUse;

		public bool GetDVDBurnUse
		{
			get
			{
				return this.isDvdBurnUse;
			}
		}
	}
}
