/*
 * Enum helpers. GetFunctions splits a flags value into member names, and
 * GetEnumValueByEnumFullName parses a "TypeName/MemberName" string into a boxed enum value, or
 * null on bad input.
 */
using System;
using System.Collections.Generic;

namespace RenbeTec.DevicePlugin.Common
{
    public class EnumUtil
    {
        public static string[] GetFunctions<T>(T funcs) where T : Enum
        {
            List<string> lst = new List<string>();
            foreach (T func in Enum.GetValues(typeof(T)))
            {
                // A member matches when all of its bits are set in funcs. For example, with A=1,
                // B=2 and C=4, funcs=3 gives A and B. A zero-valued member always matches.
                if ((Convert.ToInt32(funcs) & Convert.ToInt32(func)) == Convert.ToInt32(func)) lst.Add(func.ToString());
            }
            return lst.ToArray();
        }

        /// <summary>
        /// 获取指定枚举类型的枚举值，传入有namespace完全限定类名+“/”+枚举值,如"RenbeTec.DevicePlugin.Common/EnumUtilTest"
        /// </summary>
        /// <param name="fullName">有namespace完全限定类名+“/”+枚举值</param>
        /// <returns></returns>
        public static object GetEnumValueByEnumFullName(string fullName)
        {
            string[] splitArr = fullName.Split('/');
            if (splitArr.Length != 2)
            {
                return null;
            }
            Type enumType = Type.GetType(splitArr[0]);
            if (enumType == null)
            {
                return null;
            }
            string enumValue = splitArr[1];
            if (string.IsNullOrEmpty(enumValue))
            {
                return null;
            }
            // Enum.IsDefined with a string is case-sensitive and rejects combined names such as
            // "A, B", so those return null before reaching Enum.Parse.
            if (!Enum.IsDefined(enumType, enumValue))
            {
                return null;
            }
            return Enum.Parse(enumType, enumValue);

        }

    }
}
