/*
 * Windows Forms helpers: one runs an action on a control's UI thread, and the other walks up the
 * parent chain to find a control of a given type.
 */
using System;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.Common
{
    /// <summary>
    /// 跨线程调用委托帮助类
    /// </summary>
    public class UIUtil
    {
        /// <summary>
        /// 跨线程调用函数
        /// </summary>
        /// <param name="control">UI对象</param>
        /// <param name="action">action:调用的UI对象的方法</param>
        public static void CrossThreadCallMethod(Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                // Invoke is synchronous, so the calling thread waits until the UI thread has run
                // the action.
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
        /// <summary>
        /// 递归查找BeginningControl的父类元素，直到找到类型为T的控件或者达到索引的最大深度为止
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="beginningControl"></param>
        /// <param name="maxDepth"></param>
        /// <returns></returns>
        public static T FindInAncestor<T>(Control beginningControl, int maxDepth = 30) where T : Control
        {
            // The search starts at the parent, never at the control itself. With maxDepth 30, at
            // most 30 ancestors are checked, and null comes back if none of them is a T.
            Control parent = beginningControl.Parent;
            for (int i = 0; parent != null && i < maxDepth; parent = parent.Parent, i++)
            {
                if (parent is T)
                {
                    return parent as T;
                }
            }
            return null;
        }
    }
}
