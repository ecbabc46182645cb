using System;
using System.Diagnostics; //Debug, Conditional属性を使うのに必要
using System.Net.Sockets;
using Lorvolin.PRIVATRA.ICV.COMMON.Local;
using Lorvolin.PRIVATRA.ICV.NETWORK.LOG;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>
    /// 送信データパラメータクラス
    /// </summary>
    public class SendDataArgs
    {
        //! データバッファ
        protected byte[] buf;
        //! 送信データバッファのサイズ
        protected int	 bufsize;
        //! 送信指定データバッファのサイズ　(送信指定データサイズ <= 送信データバッファのサイズ)
        protected int	 setsize;

        /// <summary>
        /// 送信バッファ
        /// </summary>
        public byte[] Buffer
        {
            // The caller's array is returned without copying.
            get { return buf; }
        }
        /// <summary>
        /// バッファサイズ
        /// </summary>
        public int BufferSize
        {
            get { return bufsize; }
        }
        /// <summary>
        /// バッファの操作できるサイズ
        /// </summary>
        public int BufferAvailable
        {
            // Meant to be at most BufferSize. The setter does not check this, and no constructor
            // sets it, so it starts at 0.
            get { return setsize; }
            set { setsize = value; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SendDataArgs()
        { }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="buf">送信データ</param>
        /// <param name="size">サイズ</param>
        public SendDataArgs(byte[] buf, int size)
        {
            // Keeps a reference to the caller's array, so later changes to that array are visible
            // here.
            this.buf = buf;
            this.bufsize = size;

        }


    }






}
