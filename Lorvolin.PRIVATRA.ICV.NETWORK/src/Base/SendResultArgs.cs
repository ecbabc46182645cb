using Lorvolin.PRIVATRA.ICV.COMMON.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.LOG;


namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>
    /// 送信完了時にイベントで飛ばす。完了時引数クラスです
    /// </summary>
    public class SendResultArgs
    {

        /// <summary>
        /// 送信結果
        /// </summary>
        protected NTErrorID result;

        /// <summary>
        /// 送信結果
        /// </summary>
        public NTErrorID Result
        {
            get { return result; }
        }
        /// <summary>
        /// true:TCP false:NT
        /// </summary>
        protected bool tcp=true ;
        /// <summary>
        /// true:TCP false:NT
        /// </summary>
		public bool Tcp
		{
			// Says whether the result came over TCP (true) or NT (false).
			get { return tcp; }
		}

        /// <summary>
        /// 送信完了時にイベントで飛ばす。完了時引数クラスです
        /// </summary>
        /// <param name="res">送信結果</param>
		/// <param name="netAttr">true:TCP false:NT</param>
		public SendResultArgs(NTErrorID res ,bool netAttr)
		{
			// The result code is stored as given. Callers test it with NTErrorUtl.IsSuccess.
			result = res ;
			tcp = netAttr ;
		}


    }


}
