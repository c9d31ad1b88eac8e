/*
 * Formats a number with a metric prefix after scaling by powers of 1000. Magnitudes strictly
 * between 0.001 and 1000 are formatted plainly in the current culture; the other finite values use
 * the invariant culture with a suffix. NaN and infinities are returned as their plain ToString
 * text.
 */
using System;
using System.Globalization;

namespace JalvaVio
{
    /// <summary>
    /// 数值处理工具 类
    /// </summary>
    public class NumberUtil
    {
        /// <summary>
        /// 小数转为国际单位制前缀
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimalPlaces">保留的小数点后位数</param>
        /// <returns></returns>
        public static string ToSIPrefix(double value, int decimalPlaces)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.ToString();
            }
            // Magnitudes between 0.001 and 1000, both ends excluded, skip scaling, so 0.001 itself
            // goes on to be scaled.
            if (Math.Abs(value) > 0.001 && Math.Abs(value) < 1000)
            {
                return value.ToString("F" + decimalPlaces);
            }
            if (value == 0)
            {
                return "0";
            }
            string[] ordersp = { "", "k", "M", "G", "T", "P", "E", "Z", "Y" };
            string[] orders = { "", "m", "μ", "n", "p", "f", "a", "z", "y" };
            // For example, 2500000 has log10 of about 6.4, which divided by 3 floors to 2, so val
            // is 2.5 and the result is "2.50M" at two places. 0.0005 floors to -2, giving
            // "500.00μ".
            int exp = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3);
            double val = value / Math.Pow(1000, exp);

            string format = "F" + decimalPlaces;
            string res = val.ToString(format, CultureInfo.InvariantCulture);
            return res + (exp >= 0 ? ordersp[exp] : orders[-exp]);
        }

    }
}
