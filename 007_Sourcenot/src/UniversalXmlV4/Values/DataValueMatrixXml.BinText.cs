/*
 * Stores a 2D matrix value in a data file, either in binary through the field helpers or as text,
 * and reads it back into a matrix whose size is already known. Both forms walk x in the outer loop
 * and y in the inner one, so writer and reader must keep this order to put each value back in its
 * cell.
 */
using System;
using System.IO;
using System.Text;
using UniversalDataV4.Values;

namespace UniversalXmlV4.Values
{
    internal partial class DataValueMatrixXml
    {
        #region Bin

        /* *******************************************************************
        * 
        * ToBin - values [x, y] of the matrix (y runs first) into the file "fileName.dat"
        */

        public static void ToBin(string directory, string fileName, DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            using (BinaryWriter binaryWriter = new BinaryWriter(File.Create(DataValueFieldXml.DataFileName(directory, fileName))))
            {
                // For a 2 by 3 matrix the order is [0,0], [0,1], [0,2], [1,0], [1,1], [1,2]; the
                // file has no header with the sizes.
                for (int x = 0; x < dataValueMatrix2DBase.SizeX; x++)
                    for (int y = 0; y < dataValueMatrix2DBase.SizeY; y++)
                        DataValueFieldXml.ValueToBin(binaryWriter, dataValueMatrix2DBase.GetValue(x, y));
            }
        }

        /* *******************************************************************
        * 
        * FromBin - values of the matrix (sized by FromXml) from the file "fileName.dat"
        */

        public static void FromBin(string directory, string fileName, DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            // Init runs before the Values array is fetched, so the values land in the array Init
            // leaves in place.
            dataValueMatrix2DBase.Init();
            Array values = DataValueFieldXml.ValuesArray(dataValueMatrix2DBase);
            Type type = values.GetType().GetElementType();
            using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(DataValueFieldXml.DataFileName(directory, fileName))))
            {
                for (int x = 0; x < dataValueMatrix2DBase.SizeX; x++)
                    for (int y = 0; y < dataValueMatrix2DBase.SizeY; y++)
                        values.SetValue(DataValueFieldXml.ValueFromBin(binaryReader, type), x, y);
            }
        }

        #endregion

        #region Text

        /* *******************************************************************
        * 
        * ToText - one line for each x, values for y separated by valueSeparator, into the file "fileName.dat"
        */

        public static void ToText(string directory, string fileName, DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            // The file is overwritten rather than appended to, and it is written as UTF-8.
            using (StreamWriter streamWriter = new StreamWriter(DataValueFieldXml.DataFileName(directory, fileName), false, Encoding.UTF8))
            {
                StringBuilder sb = new StringBuilder();
                for (int x = 0; x < dataValueMatrix2DBase.SizeX; x++)
                {
                    sb.Clear();
                    for (int y = 0; y < dataValueMatrix2DBase.SizeY; y++)
                    {
                        // The separator goes only between values, so each line holds SizeY values
                        // and SizeY minus one separators.
                        if (y > 0) sb.Append(valueSeparator);
                        sb.Append(ValueToText(dataValueMatrix2DBase.GetValue(x, y)));
                    }
                    streamWriter.WriteLine(sb.ToString());
                }
            }
        }

        /* *******************************************************************
        * 
        * FromText - values of the matrix (sized by FromXml) from the file "fileName.dat"
        */

        public static void FromText(string directory, string fileName, DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            dataValueMatrix2DBase.Init();
            Array values = DataValueFieldXml.ValuesArray(dataValueMatrix2DBase);
            Type type = values.GetType().GetElementType();
            string[] lines = File.ReadAllLines(DataValueFieldXml.DataFileName(directory, fileName), Encoding.UTF8);
            for (int x = 0; x < dataValueMatrix2DBase.SizeX; x++)
            {
                // Line x holds row x, and each item is converted with the same default culture the
                // writer used; lines and items beyond the matrix size are ignored.
                string[] items = lines[x].Split(valueSeparator);
                for (int y = 0; y < dataValueMatrix2DBase.SizeY; y++)
                    values.SetValue(System.Convert.ChangeType(items[y], type, Constants.cultureInfoDefault), x, y);
            }
        }

        private static string ValueToText(object value)
        {
            // Floating values use the round-trip format, so parsing the text back gives the same
            // number; other values also use the default culture.
            if (value is double || value is float)
                return ((IFormattable)value).ToString("R", Constants.cultureInfoDefault);
            return System.Convert.ToString(value, Constants.cultureInfoDefault);
        }

        #endregion
    }
}
