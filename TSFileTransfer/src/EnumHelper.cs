using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EnumHelper
{
    /// <summary>
    /// Maps enum values to the text of their DescriptionAttribute and back. A value without the
    /// attribute is described by its name.
    /// </summary>
    public static class EnumHelper
    {
        public static string GetEnumDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// The descriptions of every value of T, in declaration order.
        /// </summary>
        public static List<string> EnumDescriptionList<T>()
        {
            var list = new List<string>();
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                list.Add(GetEnumDescription(value));
            }
            return list;
        }

        /// <summary>
        /// The value of enumType whose description is the given text.
        /// </summary>
        /// <exception cref="ArgumentException">no value has that description</exception>
        public static object GetEnumFromDescription(string description, Type enumType)
        {
            foreach (Enum value in Enum.GetValues(enumType))
            {
                if (GetEnumDescription(value) == description)
                {
                    return value;
                }
            }
            throw new ArgumentException("No " + enumType.Name + " is described as \"" + description + "\"");
        }
    }
}
