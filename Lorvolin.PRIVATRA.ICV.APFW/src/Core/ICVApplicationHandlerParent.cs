/*
 * Routes a user-data service call to the receiver registered for the named API interface.
 * ReceiverTypes is filled during startup. Each receiver type's instance is created on first use
 * and then reused for all later calls, across handler instances.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// 受信したAPI呼び出しを、そのAPI定義インタフェースを実装したSkeleton(ICVAPIReceiver)へ渡します。
    /// </summary>
    class ICVApplicationHandlerParent
    {
        /// <summary>
        /// API定義インタフェース名 → Skeletonクラス (起動時にICVApplicationContextが登録)
        /// </summary>
        internal static Dictionary<String, Type> ReceiverTypes = new Dictionary<String, Type>();

        /// <summary>
        /// Skeletonクラス → インスタンス (最初の呼び出しで生成)
        /// </summary>
        private static Dictionary<Type, ICVAPIReceiver> receivers = new Dictionary<Type, ICVAPIReceiver>();

        /// <summary>
        /// サービス呼び出し(ユーザーデータ)を処理し、応答をargs.ResponseDataに入れます。
        /// </summary>
        internal void _OnServiceCall(ICVProcessServiceEventArgs args)
        {
            // Any other request type is ignored and leaves ResponseData untouched.
            if (args.RequestType != ICVDataType.UserData)
            {
                return;
            }
            ICVAPIReceiver receiver = null;
            lock (ReceiverTypes)
            {
                Type receiverType;
                // Lookup and lazy creation happen under the ReceiverTypes lock, so two concurrent
                // first calls create only one instance.
                if (ReceiverTypes.TryGetValue(args.AppIFName, out receiverType) && !receivers.TryGetValue(receiverType, out receiver))
                {
                    receiver = (ICVAPIReceiver)Activator.CreateInstance(receiverType);
                    receivers[receiverType] = receiver;
                }
            }
            // Reached when the interface name was never registered.
            if (receiver == null)
            {
                throw new ArgumentException(String.Format("Receiver is not found. IF={0}, API={1}", args.AppIFName, args.AppAPIName));
            }
            // RequestData must be the message JSON string. The result, either JSON or a Stream,
            // becomes the response for the caller.
            args.ResponseData = receiver.RMsg(args.AppIFName, args.MsgSeqNo, (String)args.RequestData);
        }
    }
}
