/*
 * Enum helpers built on reflection. GetEnumValues collects the members of an enum type, and the
 * string helpers build on it. EnumToString reads a member's XUtils Description attribute and joins
 * its Name with a parenthesised Description. EnumToStrings and StringToEnum apply it across all
 * members, so a member without the attribute is left out of the list and can never be matched by
 * text.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;

namespace EvtaDor.Enum
{
    public class Enum01
    {

        public static void SetEnumValue<T>(T t1, T t2)
        {
        }





        // https://stackoverflow.com/questions/972307/can-you-loop-through-all-enum-values
        //  foreach(var value in GetEnumValues<ServiceAgentType>())
        public static T[] GetEnumValues<T>()
        {

            var type = typeof(T);

            if (!type.IsEnum) { throw new ArgumentException("Type '" + type.Name + "' is not an enum"); }

            // The members of an enum are exactly its public static literal (const) fields, so this
            // filter drops nothing and adds nothing.
            return (from field in type.GetFields(BindingFlags.Public | BindingFlags.Static)
                    where field.IsLiteral
                    select (T)field.GetValue(null)).ToArray();
        }


        public static string EnumToString<T>(T value)
        {

            // Finds the field named by the member's ToString text and takes its Description
            // attribute; SingleOrDefault throws if more than one is present.
            XUtils.Controls.DescriptionAttribute aa = value.GetType().GetRuntimeField(value.ToString())
                .GetCustomAttributes(typeof(XUtils.Controls.DescriptionAttribute)).SingleOrDefault() as XUtils.Controls.DescriptionAttribute;
            // A member without the attribute gives null, which EnumToStrings filters out.
            if (aa == null) { return null; }
            // Example: Name "A" with Description "b" gives "A(b)"; an empty or whitespace
            // Description gives just "A".
            return aa.Name + (string.IsNullOrWhiteSpace(aa.Description) ? string.Empty : "(" + aa.Description + ")");

        }


        // https://codereview.stackexchange.com/questions/88463/get-strings-from-enum-descriptions
        // E,g, public enum ZebraType [red, green, black} => to string[] { "r", "g", "b" }
        public static string[] EnumToStrings<T>()
        {
            return (from level in Enum01.GetEnumValues<T>()
                    let val = EnumToString(level)
                    where val != null
                    select val
                    ).ToArray();
        }


        // https://stackoverflow.com/questions/1468928/more-elegant-way-of-converting-a-string-to-an-enum
        public static T StringToEnum<T>(string value)
        {
            // Compares against the same label EnumToString builds, so value must include any
            // "(Description)" part.
            foreach (T t in Enum01.GetEnumValues<T>())
            {
                if (EnumToString(t) == value) { return t; }
            }
            // No match returns default(T), the value 0, which cannot be told apart from a real
            // member whose value is 0.
            return default(T);
        }


        // E,g, public enum ZebraType [red, green, black} => from strings "red, green, black" => to enums
        public static T EnumStrToEnum<T>(string value)
        {
            // https://stackoverflow.com/questions/4353379/convert-a-string-to-an-enum-in-c-sharp

            return (T)System.Enum.Parse(typeof(T), value);

        }



    }
}
