/*
 * Resolves the type names found in serialized data during deserialization, redirecting types that
 * were recorded against an assembly named FE_SDK to current types. A static map, filled once,
 * links old full type names to current Type objects. BindToType first handles types from FE_SDK
 * itself, then generic Lists whose element type came from FE_SDK, and otherwise logs the request
 * and resolves the type name together with its assembly name.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// 独自(ICV)間で、Formatter.Serialization されたシリアライズデータの実体化時（Deserialization）
    /// に使用するクラス。
    /// </summary>
    public class ICVObjectDeserializationBinder : SerializationBinder
    {
        /// <summary>
        /// Serializationで保存した際のNamespaceと異なるNamespaceに変わった
        /// 型名のDictionary。
        /// 異なるNamespaceに変更して指定したいタイプがある場合は、static コンストラクタのなかで
        /// 登録するようにします。
        /// keyはFormatter.Serializeで保存したときのクラスの名前 valueは現在所属しているクラスオフジェクト
        /// </summary>
        static private Dictionary<string, System.Type> dictNamespaceChange;
        /// <summary>
        /// This runs once before the class is first used, so the map is ready before any BindToType
        /// call. Dictionary.Add throws on a repeated key, so each old name may be listed only once.
        /// </summary>
        static ICVObjectDeserializationBinder()
        {
            dictNamespaceChange = new Dictionary<string, System.Type>();
            dictNamespaceChange.Add("Lorvolin.PRIVATRA.ICV.FESDK.OfficerNameInfo", typeof(Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameInfo));
            dictNamespaceChange.Add("Lorvolin.PRIVATRA.ICV.FESDK.OfficerNameList", typeof(Lorvolin.PRIVATRA.ICV.COMMON.OfficerNameList));
            dictNamespaceChange.Add("Lorvolin.PRIVATRA.ICV.FESDK.OfficerInfo", typeof(Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo));
        }

        /// <summary>
        /// アセンブリ名と型名から、対応するタイプを返す
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="typeName"></param>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // The trailing comma limits the match to an assembly whose simple name is exactly
            // FE_SDK, because a display name puts a comma straight after the simple name.
            if (assemblyName.StartsWith("FE_SDK,"))
            {
                // FE_SDK.dll は廃止
                System.Type objTyp = null;

                // FE_SDK とInterfaceとの違いが出た場合は、ここに記述
                if (dictNamespaceChange.ContainsKey(typeName))
                {
                    objTyp = dictNamespaceChange[typeName];
                }
                else
                {
                    // Without an assembly qualifier, Type.GetType looks only in the calling
                    // assembly and mscorlib, and it returns null if the name is not found there.
                    objTyp = System.Type.GetType(typeName);
                }

                return objTyp;
            }

            //
            // ジェネリック型の場合、構成要素の型もアセンブリバージョンを変換する必要がある
            // （TK-RN_IF_Cor_06-035 障害 対応）
            //
            if (typeName.StartsWith("System.Collections.Generic.List"))
            {
                //
                // リストの要素となる型名を取得
                //
                int startPos1 = typeName.IndexOf("[Lorvolin.PRIVATRA.ICV.");
                // For a List of Lorvolin.PRIVATRA.ICV.FESDK.OfficerInfo recorded against FE_SDK,
                // startPos1 is the '[' just before the element name, endPos1 is the comma after
                // that name, and endPos2 is the ']' that closes the element's assembly-qualified
                // name.
                if (startPos1 >= 0)
                {
                    int endPos1 = typeName.IndexOf(",", startPos1);

                    int startPos2 = typeName.IndexOf("FE_SDK,", startPos1);
                    if (startPos2 >= 0)
                    {
                        // FE_SDK が見つかったら、その型は表示移行
                        int endPos2 = typeName.IndexOf("]", startPos1);

                        if (endPos1 >= 0 && endPos2 >= 0)
                        {
                            string elemTypeNm = typeName.Substring(startPos1 + 1, endPos1 - (startPos1 + 1));
                            System.Type elemType = dictNamespaceChange.ContainsKey(elemTypeNm) ? dictNamespaceChange[elemTypeNm] : System.Type.GetType(elemTypeNm);
                            string newType = string.Format("{0}, {1}", elemType.FullName, elemType.Assembly.FullName);
                            // Text up to and including '[' is kept, the element part is replaced
                            // by the current type's full name and assembly, and text from ']'
                            // onward is kept, so the FE_SDK assembly name drops out.
                            string newTypeName = typeName.Substring(0, (startPos1 + 1)) + newType
                                                + typeName.Substring(endPos2);
                            return System.Type.GetType(string.Format("{0}, {1}", newTypeName, assemblyName));
                        }
                    }
                }
            }

            // This is also reached by List types whose element type is not from FE_SDK.
            APFW.Core.ICVApplication.AppLogger.Debug(
                string.Format("** BindToType(asmNm={0}, typNm={1}) Pass.", assemblyName, typeName)
            );

            // FE_SDK以外の場合は、Base.ここまで
            return System.Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
        }
    }
}
