namespace Lorvolin.PRIVATRA.ICV.NETWORK.Base
{
    /// <summary>
    /// 接続する・している・切ることに伴う引数の詳細
    /// </summary>
    public class ListenerEventArgs
    {


        /// <summary>
        /// 通信情報
        /// </summary>
        protected ITcpCom			tcpCom;
        /// <summary>
        /// 原因となるオブジェクト
        /// </summary>
        protected object			owner;
        /// <summary>
        /// 要求タイプ
        /// </summary>
        protected ListenerCode		listenerCode;

        /// <summary>
        /// STCOM情報
        /// </summary>
        public ITcpCom Com
        {
            // Any of the three values may be null or unset. The constructor does not check them.
            get { return tcpCom; }
        }

        /// <summary>
        /// クラッシュをするようになった原因となるオブジェクト
        /// </summary>
        public object Owner
        {
            get { return owner; }
        }

        /// <summary>
        /// 状態通知コード
        /// </summary>
        public ListenerCode ListenerCode
        {
            get { return listenerCode; }
        }

        /// <param name="com">クラッシュをするようになった原因となる通信情報</param>
        /// <param name="ownObj">クラッシュをするようになった原因となるオブジェクト</param>
        /// <param name="code">状態通知コード</param>
        public ListenerEventArgs(ITcpCom com, object ownObj, ListenerCode code)
        {
            owner = ownObj;
            tcpCom = com;
            listenerCode = code;
        }

    }
}
