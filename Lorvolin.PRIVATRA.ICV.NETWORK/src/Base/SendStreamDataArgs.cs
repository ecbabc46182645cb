using System;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>
    /// ストリーム送信時の引数情報
    /// </summary>
    public class SendStreamDataArgs : SendDataArgs
    {

        /// <summary>
        /// 今どこにいるか。(ストリーム送信時に使用する)
        /// </summary> 
        protected long pos;
		/// <summary>
		/// 送信されているファイルパス
		/// </summary>
		protected string file = string.Empty;


		/// <summary>
		/// 送信中のファイルパス
		/// </summary>
		public string FileName
		{
			get { return file; }
		}

        /// <summary>
        /// 送信時とストリームモード時に利用するファイルを送信しているときの位置。
        /// </summary>
        public long FileOffset
        {
            get { return pos; }
        }



        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SendStreamDataArgs()
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SendStreamDataArgs(string file, long offset, SendDataArgs args)
        {
			// setsize is not copied, so BufferAvailable starts at 0 here.
			this.file = file;
			this.pos = offset;
			// Shares the buffer array of args instead of copying it.
			this.buf = args.Buffer;
			this.bufsize = args.BufferSize;
        }
    }
}
