/*
 * Marker attribute without data, applicable only to interfaces, tagging API definitions.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// API定義オブジェクトの属性定義クラスです。
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class ICVApplicationAPIAttribute : Attribute
    {
        public ICVApplicationAPIAttribute()
        {
        }
    }
}
