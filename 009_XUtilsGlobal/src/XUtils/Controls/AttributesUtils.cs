using System.Linq;
using System.Reflection;

namespace XUtils.Controls
{
    public static class AttributesUtils
    {
        // DescriptionAttribute of an enum value, null when the value has none
        public static DescriptionAttribute GetDescriptionAttribute<T>(T enumValue)
        {
            FieldInfo field = enumValue == null ? null : enumValue.GetType().GetField(enumValue.ToString());
            if (field == null) { return null; }
            return field.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
        }
    }
}
