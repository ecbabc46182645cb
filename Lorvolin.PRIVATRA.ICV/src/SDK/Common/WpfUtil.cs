/*
 * Applies an action to a WPF element first and then, depth-first, to each of its logical
 * descendants.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.SDK.Common
{
    public class WpfUtil
    {
        /// <summary>
        /// 操作対象のオブジェクトとその子オブジェクトに任意の操作を実施させる
        /// </summary>
        /// <param name="target">操作対象のオブジェクト</param>
        /// <param name="action">操作</param>
        public static void OperateLogicalChildren(DependencyObject target, Action<DependencyObject> action)
        {
            // 操作を実施させる
            action(target);

            // 子要素に再帰的に操作を行わせる
            foreach (object child in LogicalTreeHelper.GetChildren(target)) 
            {
                // LogicalTreeHelper.GetChildren can also yield content that is not a
                // DependencyObject, such as strings, which gets no action and is not descended
                // into.
                if (child is DependencyObject)
                {
                    OperateLogicalChildren((DependencyObject)child, action);
                }
            }

        }
    }
}
