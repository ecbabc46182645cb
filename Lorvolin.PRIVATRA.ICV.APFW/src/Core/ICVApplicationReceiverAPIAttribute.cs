/*
 * Marker attribute without data, applicable only to classes, tagging receiver-side skeleton
 * classes.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.APFW.Core
{
    /// <summary>
    /// Skeletonオブジェクトの属性定義クラスです。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ICVApplicationReceiverAPIAttribute : Attribute
    {
        public ICVApplicationReceiverAPIAttribute()
        {
        }
    }
}
