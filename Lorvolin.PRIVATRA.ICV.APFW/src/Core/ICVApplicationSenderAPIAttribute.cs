/*
 * Marker attribute without data, applicable only to classes; ICVAPISender carries it.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// Stubオブジェクトの属性定義クラスです。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ICVApplicationSenderAPIAttribute : Attribute
    {
        public ICVApplicationSenderAPIAttribute()
        {
        }
    }
}
