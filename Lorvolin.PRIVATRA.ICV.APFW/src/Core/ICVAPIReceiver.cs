/*
 * Handles the receiving side of an API call. RMsg turns the message JSON into an ICVAPIMessage and
 * uses FindMethod to pick a method on the named interface. It rebuilds the in-arguments from JSON
 * and invokes the method on this instance. A Stream result is returned as it is; any other result
 * is returned as ICVAPIResponse JSON holding the return value and the out values. Subclasses only
 * implement the API interfaces, while the reflection work is shared here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Util;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// APIの呼出し先側(Skeleton)の基底クラスです。
    /// ICVAPISenderが送ったメッセージのJSON引数を戻し、同名のAPIを呼び出して戻り値とout値をJSONで返します。
    /// </summary>
    [ICVApplicationReceiverAPI()]
    public abstract class ICVAPIReceiver
    {
        /// <summary>
        /// API呼出し受信処理を行います。
        /// </summary>
        /// <param name="appIfName">API定義インタフェース名</param>
        /// <param name="msgSeqNo">送信メッセージ連番</param>
        /// <param name="msgJson">ICVAPIMessageのJSON</param>
        /// <returns>ICVAPIResponseのJSON(APIの戻り値がStreamの場合はそのStream)</returns>
        public object RMsg(string appIfName, UInt64 msgSeqNo, string msgJson)
        {
            // The message must be valid ICVAPIMessage JSON. FindMethod runs before the trace line,
            // so an unknown method throws without being logged.
            ICVAPIMessage msgData = DataContractUtil.toClass<ICVAPIMessage>(msgJson);
            MethodInfo method = FindMethod(appIfName, msgData);
            if (false == msgData.isDisableLog)
            {
                ICVApplication.AppLogger.Trace("R<{0}>-{1}", msgSeqNo, msgData.apiName);
            }

            // in parameters come in declaration order; out parameters are filled by the call.
            ParameterInfo[] paramArray = method.GetParameters();
            object[] prms = new object[paramArray.Length];
            int inIndex = 0;
            // ApiData holds only the non-out arguments, taken in order through inIndex. For
            // example, for Foo(int a, out string b, int c), ApiData is [a, c] and prms becomes [a,
            // null, c].
            for (int n = 0; n < paramArray.Length; ++n)
            {
                if (false == paramArray[n].IsOut)
                {
                    prms[n] = DataContractUtil.toObject(msgData.ApiData[inIndex++], paramArray[n].ParameterType);
                }
            }

            // An exception thrown by the API itself comes out wrapped in a
            // TargetInvocationException.
            object ret = method.Invoke(this, prms);
            // A Stream return is handed back without serialization, so no response object is built
            // and out values are not sent in that case.
            if (typeof(Stream).IsAssignableFrom(method.ReturnType))
            {
                return ret;
            }

            ICVAPIResponse res = new ICVAPIResponse();
            // For a void method, ApiReturn is left null.
            if (method.ReturnType != typeof(void))
            {
                res.ApiReturn = DataContractUtil.toJSON(ret, method.ReturnType);
            }
            var outList = new List<string>();
            for (int n = 0; n < paramArray.Length; ++n)
            {
                if (paramArray[n].IsOut)
                {
                    // Out parameter types are by-ref types, so GetElementType gives the value type
                    // to serialize. In the Foo example, ApiOutData becomes [b].
                    outList.Add(DataContractUtil.toJSON(prms[n], paramArray[n].ParameterType.GetElementType()));
                }
            }
            res.ApiOutData = outList.ToArray();
            return DataContractUtil.toJSON<ICVAPIResponse>(res);
        }

        /// <summary>
        /// API定義インタフェースから呼び出すメソッドを探します(同名が複数ある場合はAPI IDで選ぶ)。
        /// </summary>
        private MethodInfo FindMethod(string appIfName, ICVAPIMessage msgData)
        {
            Type apiIf = this.GetType().GetInterface(appIfName);
            if (apiIf == null)
            {
                throw new ArgumentException(String.Format("{0} does not implement {1}.", this.GetType().FullName, appIfName));
            }

            MethodInfo found = null;
            // Several methods may share apiName. The first one found is kept unless a later one
            // carries an ICVAPIAttribute whose apiId equals ApiId; if more than one matches, the
            // last match wins.
            foreach (MethodInfo mi in apiIf.GetMethods())
            {
                if (mi.Name != msgData.apiName)
                {
                    continue;
                }
                var attrs = (ICVAPIAttribute[])Attribute.GetCustomAttributes(mi, typeof(ICVAPIAttribute));
                if (found == null || (attrs.Length > 0 && attrs[0].apiId == msgData.ApiId))
                {
                    found = mi;
                }
            }
            if (found == null)
            {
                throw new MissingMethodException(appIfName, msgData.apiName);
            }
            return found;
        }
    }
}
