/*
 * Hands out one cached AttributeMemberDescriptor per type, building it on first request so the
 * reflection scan runs once per type. The cache and lock are static per closed generic form, so
 * each attribute type T has its own cache, and entries are never removed.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// AttributeMemberDescriptorインスタンスを提供する。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class AttributeMemberDescriptorFactory<T> where T : Attribute
    {

        #region field
        private static readonly object sync = new object();
        private static Dictionary<Type, AttributeMemberDescriptor<T>> cache
                                        = new Dictionary<Type, AttributeMemberDescriptor<T>>();
        #endregion

        #region method
        /// <summary>
        /// 指定の型のAttributeMemberDescriptorインスタンスを取得する
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static AttributeMemberDescriptor<T> Get(Type type)
        {
            // Lookup and insert happen under one lock, so concurrent first calls for the same type
            // still build and store a single descriptor that every caller then shares.
            lock(sync) {
                AttributeMemberDescriptor<T> descriptor;
                if (cache.TryGetValue(type, out descriptor)) {
                    return descriptor;
                }
                descriptor = new AttributeMemberDescriptor<T>(type);
                cache[type] = descriptor;
                return descriptor;
            }
        }
        #endregion
    }
}
