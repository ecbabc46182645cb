/*
 * Serializes objects to JSON strings and back with DataContractJsonSerializer, passing UTF-8 bytes
 * through a memory stream. One static list of known types is given to every serializer these
 * methods create, so derived classes must be registered with AddKnownType before any call that
 * meets them. The generic pair takes the contract type from T, and the other pair takes an
 * explicit Type for when the type is only known at run time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Text;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.APFW.Util
{
    /// <summary>
    /// JSON形式で読み書きできる<br />
    /// </summary>
    public class DataContractUtil
    {
        /// <summary>
        /// JSON書き込みとJSON読み込みで知らせるタイプのリスト<br />
        /// 継承させているクラスはこのリストに登録して、
        /// JSON化できるようにする
        /// </summary>
        private static List<Type> KnownTypeList = new List<Type>();

        /// <summary>
        /// JSON書き込みと読み込みで知らせるタイプのリストを追加する<br />
        /// JSONに書き込まれる、あるいはJSONから読み込むクラスが継承している場合に
        /// 予め登録しておく<br />
        /// 例：<br />
        /// DataContractUtil.AddKnownType(typeof(ScanCode));<br />
        /// </summary>
        public static void AddKnownType(Type knownType)
        {
            // Register before serializing or deserializing, since each serializer created below is
            // built from this list.
            KnownTypeList.Add(knownType);
        }

        /// <summary>
        /// クラスをJSON形式の文字列に変換する
        /// </summary>
        /// <param name="classObject">クラスオブジェクト</param>
        /// <returns>JSON形式の文字列</returns>
        public static string toJSON<T>(T classObject)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    // The contract type is the static T, not the runtime type, so a derived
                    // instance passed as its base T only serializes when the derived type is in
                    // the known-type list.
                    var serializer = new DataContractJsonSerializer(typeof(T), KnownTypeList);
                    serializer.WriteObject(ms, classObject);
                    // WriteObject emits UTF-8 bytes, which are decoded back into a .NET string
                    // here.
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
                catch (SerializationException ser)
                {
                    throw ser;
                }
            }
        }

        /// <summary>
        /// JSON形式の文字列からクラスのオブジェクトを復元する
        /// </summary>
        /// <typeparam name="T">オブジェクトの型</typeparam>
        /// <param name="jsonString">JSON形式の文字列</param>
        /// <returns>文字列から作られたオブジェクト</returns>
        public static T toClass<T>(string jsonString)
        {
            // A null jsonString fails already in Encoding.UTF8.GetBytes, with
            // ArgumentNullException.
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                try
                {
                    ms.Position = (ms.ReadByte() == 0xef) ? 3 : 0;
                    var serializer = new DataContractJsonSerializer(typeof(T), KnownTypeList);
                    return (T)serializer.ReadObject(ms);
                }
                catch (SerializationException ser)
                {
                    throw ser;
                }
            }
        }

        /// <summary>
        /// オブジェクトをJSON形式の文字列に変換する<br />
        /// JSON化するクラスオブジェクトのTypeもわかる場合の処理<br />
        /// 型が確実に推論できない場合は、エラーとなることがあり、処理を分けている<br />
        /// </summary>
        /// <param name="valObj">クラスオブジェクト</param>
        /// <param name="valType">クラスオブジェクトのType</param>
        /// <returns>JSON形式の文字列</returns>
        public static string toJSON(object valObj, Type valType)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    // Here the contract type comes from valType, so the caller decides which type
                    // the serializer expects, for example the runtime type of valObj.
                    var serializer = new DataContractJsonSerializer(valType, KnownTypeList);
                    serializer.WriteObject(ms, valObj);
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
                catch (SerializationException ser)
                {
                    throw ser;
                }
            }
        }

        /// <summary>
        /// JSON形式の文字列をオブジェクトに変換<br />
        /// JSON化するクラスオブジェクトのTypeもわかる場合の処理<br />
        /// 型が確実に推論できない場合は、エラーとなることがあり、処理を分けている<br />
        /// </summary>
        /// <param name="jsonString">JSON形式の文字列</param>
        /// <param name="valType">クラスオブジェクトのType</param>
        /// <returns></returns>
        public static object toObject(string jsonString, Type valType)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                try
                {
                    // Same byte-order-mark skip as in toClass.
                    ms.Position = (ms.ReadByte() == 0xef) ? 3 : 0;
                    var serializer = new DataContractJsonSerializer(valType, KnownTypeList);
                    return serializer.ReadObject(ms);
                }
                catch (SerializationException ser)
                {
                    throw ser;
                }
            }
        }
    }
}
