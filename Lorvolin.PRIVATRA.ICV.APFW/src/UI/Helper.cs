/*
 * Defines the attached string property Key, with a default of null, so any UI element can carry a
 * key value set from XAML or code. GetKey and SetKey follow the Get/Set naming that XAML needs for
 * an attached property, and both reject a null element with ArgumentException before touching the
 * property.
 */
using System;
using System.Windows;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    using System;
    using System.Windows;

    /// <summary>
    /// BtnCommon関連するメソッドを提供する。
    /// </summary>
    public static class Helper {
        /// <summary>
        /// Key属性
        /// </summary>
        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.RegisterAttached("Key", typeof(string), typeof(Helper),
                                                new FrameworkPropertyMetadata(null));
        
        /// <summary>
        /// Key属性の値を取得する
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static string GetKey(UIElement element) {
            if (element == null) {
                throw new ArgumentException("element is null.");
            }
            // Returns null when no key was ever set on the element.
            return (string)element.GetValue(KeyProperty);
        }

        /// <summary>
        /// Key属性に値を設定する
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetKey(UIElement element, string value) {
            if (element == null) {
                throw new ArgumentException("element is null.");
            }
            element.SetValue(KeyProperty, value);
        }
    }
}
