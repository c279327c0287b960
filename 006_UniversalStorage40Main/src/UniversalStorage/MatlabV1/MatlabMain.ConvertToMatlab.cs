using System.Globalization;
using UniversalDataV4.Convert;
using UniversalDataV4.Values;

namespace UniversalStorage.MatlabV1
{
    public partial class MatlabMain
    {
        /// <summary>
        /// Value in the form MATLAB takes: text, a number, a vector double[] (lists, fields, points),
        /// a matrix double[,] (matrices; items: one row per item, one column per item value).
        /// </summary>
        static object ConvertToMatlab(DataValueExtBase valueData)
        {
            if (valueData is DataValuePrimitiveString)
                return ((DataValuePrimitiveString)valueData).Value;

            if (valueData is DataValueFieldBase)
                return ((DataValueFieldBase)valueData).GetAsDoubles();

            if (valueData is DataValueListBase)
                return ((DataValueListBase)valueData).GetAsDoubles();

            if (valueData is DataValueMatrix2DBase)
                return ((DataValueMatrix2DBase)valueData).GetAsDoubles();

            if (valueData is DataValueItemsAnyValueBase)
                return ItemsToMatlab((DataValueItemsAnyValueBase)valueData);

            // Fallback path: every named value is formatted in XmlSmall text and parsed back. A
            // single value that is neither a number nor a bool sends the whole value out as its
            // text form instead.
            string[] names = valueData.ValueNames;
            if (names == null)
                return null;

            double[] values = new double[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                string valueStr;
                valueData.ValueToString(names[i], out valueStr, DataConvert.EnumStringFormat.XmlSmall);
                if (!ToDouble(valueStr, out values[i]))
                    return valueData.ToString(DataConvert.EnumOutType.Values);
            }

            // A value with one name gives a scalar rather than a one-element vector, e.g. names
            // {"X"} with text "3.5" returns 3.5.
            if (values.Length == 1)
                return values[0];
            return values;
        }

        static double[,] ItemsToMatlab(DataValueItemsAnyValueBase items)
        {
            ItemAnyValueBase item;
            // An empty collection, a first item that can't be read, or one without names gives a
            // 0×0 matrix. The column count and names come from the first item only, so every row
            // is read with those names.
            if (items.ValueCount == 0 || !items.ValueToBase(0, out item) || item.ValueNames == null)
                return new double[0, 0];

            string[] names = item.ValueNames;
            double[,] values = new double[items.ValueCount, names.Length];
            for (int i = 0; i < items.ValueCount; i++)
            {
                items.ValueToBase(i, out item);
                for (int j = 0; j < names.Length; j++)
                {
                    string valueStr;
                    item.ValueToString(names[j], out valueStr, DataConvert.EnumStringFormat.XmlSmall);
                    // Here an unparsable cell becomes NaN and the rest of the matrix is kept,
                    // unlike the single-value path, which falls back to text.
                    if (!ToDouble(valueStr, out values[i, j]))
                        values[i, j] = double.NaN;
                }
            }

            return values;
        }

        static bool ToDouble(string valueStr, out double value)
        {
            bool valueBool;
            // bool is tried first because double.TryParse rejects "True"/"False", which map to 1
            // and 0 here. The invariant culture makes "1.5" parse the same under any locale.
            if (bool.TryParse(valueStr, out valueBool))
            {
                value = valueBool ? 1 : 0;
                return true;
            }

            return double.TryParse(valueStr, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
