/*
 * Static helpers that run code on a control's UI thread and scan numeric arrays for NaN or
 * infinite values. The ControlCrossThreadInvoke overloads either marshal the delegate through
 * Control.Invoke when called from another thread or run it directly. The overload without a
 * control routes through the shared ControlFromUIThread field, which must be assigned first. The
 * ArrayContainsNanOrInfinity overloads stop at the first bad element, and the jagged overloads
 * pass each row to the one-dimensional versions.
 */
using System.Windows.Forms;

namespace RenbeTec.GUI.Public
{
    /// <summary>
    /// 提供一些GUI编程中需要的工具
    /// </summary>
    public class GuiUtility
    {
        /// <summary>
        /// 静态变量,程序UI线程
        /// 在没有Control实例的情况下也能实现跨线程更新UI
        /// </summary>
        public static Control ControlFromUIThread;

        /// <summary>
        /// 在Control control(通常为Form自身)上调用的可解决跨线程访问UI元素问题
        /// </summary>
        /// <param name="control"></param>
        /// <param name="action"></param>
        public static void ControlCrossThreadInvoke(Control control, System.Action action)
        {
            // Invoke is synchronous: the worker thread blocks until the UI thread has run the
            // action, and an exception thrown by the action surfaces in the caller.
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 在Control control(通常为Form自身)上调用的可解决跨线程访问UI元素问题
        /// </summary>
        /// <param name="control"></param>
        /// <param name="func"></param>
        public static object ControlCrossThreadInvoke(Control control,System.Func<object> func)
        {
            if (control.InvokeRequired)
            {
                // The delegate's return value comes back through Invoke as object, so callers cast
                // it; value types arrive boxed.
                return control.Invoke(func);
            }
            return func();
        }

        public static void ControlCrossThreadInvoke(System.Action action)
        {
            // Needs ControlFromUIThread to have been set to a control created on the UI thread;
            // while it is null, the InvokeRequired check in the called overload throws
            // NullReferenceException.
            ControlCrossThreadInvoke(ControlFromUIThread, action);
        }

        /// <summary>
        /// 检查数组中是否含有NaN或Infinity
        /// </summary>
        /// <param name="x">待检查的数组(一维double数组)</param>
        /// <returns>结果</returns>
        public static bool ArrayContainsNanOrInfinity(double[] x)
        {
            bool result = false;
            // A null or empty array counts as clean and yields false.
            if (x != null && x.Length > 0)
            {
                foreach (double value in x)
                {
                    if (double.IsNaN(value) || double.IsInfinity(value))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 检查数组中是否含有NaN或Infinity
        /// </summary>
        /// <param name="x">待检查的数组(一维float数组)</param>
        /// <returns>结果</returns>
        public static bool ArrayContainsNanOrInfinity(float[] x)
        {
            bool result = false;
            if (x != null && x.Length > 0)
            {
                foreach (float value in x)
                {
                    if (float.IsNaN(value) || float.IsInfinity(value))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 检查数组中是否含有NaN或Infinity
        /// </summary>
        /// <param name="x">待检查的数组(二维double数组)</param>
        /// <returns>结果</returns>
        public static bool ArrayContainsNanOrInfinity(double[][] x)
        {
            bool result = false;
            // The outer array is iterated without a null check, so x itself must not be null; null
            // or empty rows are reported clean by the one-dimensional overload.
            foreach (double[] t in x)
            {
                if (ArrayContainsNanOrInfinity(t))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 检查数组中是否含有NaN或Infinity
        /// </summary>
        /// <param name="x">待检查的数组(二维float数组)</param>
        /// <returns>结果</returns>
        public static bool ArrayContainsNanOrInfinity(float[][] x)
        {
            bool result = false;
            foreach (float[] t in x)
            {
                if (ArrayContainsNanOrInfinity(t))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 检查数组中是否含有NaN或Infinity
        /// </summary>
        /// <param name="x">待检查的数组(二维矩形double数组)</param>
        /// <returns>结果</returns>
        public static bool ArrayContainsNanOrInfinity(double[,] x)
        {
            bool result = false;
            if (x != null && x.Length > 0)
            {
                // Bounds come from GetLowerBound and GetUpperBound rather than 0 and Length, so
                // arrays created with non-zero lower bounds are scanned completely.
                for (int i = x.GetLowerBound(0); i <= x.GetUpperBound(0); i++)
                {
                    for (int j = x.GetLowerBound(1); j <= x.GetUpperBound(1); j++)
                    {
                        double value = x[i, j];
                        if (double.IsNaN(value) || double.IsInfinity(value))
                        {
                            result = true;
                            break;
                        }
                    }
                    // The inner break only leaves the column loop; this second check stops the row
                    // loop as soon as a bad value has been found.
                    if (result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 检查数组中是否含有NaN或Infinity
        /// </summary>
        /// <param name="x">待检查的数组(二维矩形float数组)</param>
        /// <returns>结果</returns>
        public static bool ArrayContainsNanOrInfinity(float[,] x)
        {
            bool result = false;
            if (x != null && x.Length > 0)
            {
                // Uses the same bound-based traversal as the double version, so non-zero-based
                // float arrays are covered too.
                for (int i = x.GetLowerBound(0); i <= x.GetUpperBound(0); i++)
                {
                    for (int j = x.GetLowerBound(1); j <= x.GetUpperBound(1); j++)
                    {
                        float value = x[i, j];
                        if (float.IsNaN(value) || float.IsInfinity(value))
                        {
                            result = true;
                            break;
                        }
                    }
                    if (result)
                    {
                        break;
                    }
                }
            }
            return result;
        }
    }
}
