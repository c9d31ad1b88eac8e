using System;
using System.ComponentModel;
using System.Reflection;

namespace RenbeTec.Public.Struct
{
    public static class EnumUtility
    {
        /// <summary>
        /// Display texts of an enum, in the order of Enum.GetValues: a member's Description, or
        /// its name when it has none.
        /// </summary>
        public static string[] GetDescriptions(Type enumType)
        {
            var values = Enum.GetValues(enumType);
            var descriptions = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                var name = Enum.GetName(enumType, values.GetValue(i));
                var attribute = enumType.GetField(name).GetCustomAttribute<DescriptionAttribute>();
                descriptions[i] = attribute?.Description ?? name;
            }
            return descriptions;
        }
    }
}
