/*
 * Turns an object into its backend type by a round trip through BinaryFormatter. The object is
 * serialized into a memory stream, the stream is rewound, and a second formatter deserializes it
 * with ICVObjectDeserializationBinder choosing the type each serialized type name becomes.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// BE(サーバー)へ渡すオブジェクトのユーティリティ
    /// </summary>
    public static class ICVBEUtil
    {
        /// <summary>
        /// FE側のオブジェクトをBE側の型に変換する。
        /// Formatter.Serializeしたデータを、ICVObjectDeserializationBinderで型を読み替えて実体化する。
        /// </summary>
        /// <param name="obj">変換元(Serializable)</param>
        /// <returns>変換後のオブジェクト(objがnullならnull)</returns>
        public static object ICVObjectSerializerToBE(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Every object in the graph must be serializable, or Serialize throws a
                // SerializationException.
                formatter.Serialize(ms, obj);
                // Without rewinding, Deserialize would start reading at the end of the stream and
                // fail.
                ms.Position = 0;
                BinaryFormatter deserializer = new BinaryFormatter();
                deserializer.Binder = new ICVObjectDeserializationBinder();
                return deserializer.Deserialize(ms);
            }
        }
    }
}
