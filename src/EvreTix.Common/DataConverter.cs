/*
 * Lenient converters that trim the input's string form and parse it, returning 0 or
 * DateTime.MinValue when the input is null or cannot be parsed.
 */
using System;

namespace EvreTix.Common
{
    /// <summary>
    /// 数据类型转换，不能转换时取默认值
    /// </summary>
    public static class DataConverter
    {
        public static int CLng(object input)
        {
            int result;
            // Only whole numbers parse: "12.5" and the out-of-range "3000000000" both yield 0, not
            // a rounded value.
            return input != null && int.TryParse(input.ToString().Trim(), out result) ? result : 0;
        }

        public static double CDouble(object input)
        {
            double result;
            return input != null && double.TryParse(input.ToString().Trim(), out result) ? result : 0;
        }

        public static DateTime CDate(object input)
        {
            DateTime result;
            return input != null && DateTime.TryParse(input.ToString().Trim(), out result) ? result : DateTime.MinValue;
        }
    }
}
