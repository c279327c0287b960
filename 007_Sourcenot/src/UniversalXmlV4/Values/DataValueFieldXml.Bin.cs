/*
 * Stores the Values array of a field value as a flat binary file and reads it back. ToBin writes
 * each element in array order through ValueToBin. FromBin fills the array that already exists,
 * taking its length and element type from it, through ValueFromBin. The matrix code also uses the
 * shared helpers (data file name, reflective array access and per-type read and write), so both
 * keep the same byte layout.
 */
using System;
using System.IO;
using UniversalDataV4.Values;

namespace UniversalXmlV4.Values
{
    internal partial class DataValueFieldXml
    {
        #region Bin

        /* *******************************************************************
        * 
        * ToBin - values of the field into the file "fileName.dat"
        */

        public static void ToBin(string directory, string fileName, DataValueFieldBase dataValueFieldBase)
        {
            Array values = ValuesArray(dataValueFieldBase);
            using (BinaryWriter binaryWriter = new BinaryWriter(File.Create(DataFileName(directory, fileName))))
            {
                // The file is created before this check, so a field without a Values array leaves
                // an empty data file.
                if (values == null) return;
                foreach (object value in values)
                    ValueToBin(binaryWriter, value);
            }
        }

        /* *******************************************************************
        * 
        * FromBin - values of the field (sized by FromXml) from the file "fileName.dat"
        */

        public static void FromBin(string directory, string fileName, DataValueFieldBase dataValueFieldBase)
        {
            Array values = ValuesArray(dataValueFieldBase);
            // The element type, for example Single for a float[], picks the reader used for every
            // element.
            Type type = values.GetType().GetElementType();
            using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(DataFileName(directory, fileName))))
            {
                // Exactly values.Length elements are read; the file carries no count, so the array
                // must already have the size the writer had.
                for (int index = 0; index < values.Length; index++)
                    values.SetValue(ValueFromBin(binaryReader, type), index);
            }
        }

        #endregion

        #region Common for field and matrix

        /// <summary>
        /// Full name of the data file of the value
        /// </summary>
        internal static string DataFileName(string directory, string fileName)
        {
            return Path.Combine(directory, fileName + "." + Constants.fileDataExtension);
        }

        /// <summary>
        /// Array "Values" of the field or matrix (T[] or T[,])
        /// </summary>
        internal static Array ValuesArray(DataValueExtBase dataValueExtBase)
        {
            // Reads the public Values property by reflection, so any field or matrix type works as
            // long as that property exists and holds an array.
            return (Array)dataValueExtBase.GetType().GetProperty("Values").GetValue(dataValueExtBase, null);
        }

        internal static void ValueToBin(BinaryWriter binaryWriter, object value)
        {
            // Numbers are written with BinaryWriter's fixed sizes in little-endian order, for
            // example 4 bytes for each float and 8 for each double.
            switch (Type.GetTypeCode(value?.GetType()))
            {
                case TypeCode.Boolean: binaryWriter.Write((bool)value); break;
                case TypeCode.Byte: binaryWriter.Write((byte)value); break;
                case TypeCode.SByte: binaryWriter.Write((sbyte)value); break;
                case TypeCode.Int16: binaryWriter.Write((short)value); break;
                case TypeCode.UInt16: binaryWriter.Write((ushort)value); break;
                case TypeCode.Int32: binaryWriter.Write((int)value); break;
                case TypeCode.UInt32: binaryWriter.Write((uint)value); break;
                case TypeCode.Int64: binaryWriter.Write((long)value); break;
                case TypeCode.UInt64: binaryWriter.Write((ulong)value); break;
                case TypeCode.Single: binaryWriter.Write((float)value); break;
                case TypeCode.Double: binaryWriter.Write((double)value); break;
                // Any other type, for example a string or a DateTime, is written as its ToString
                // text with a length prefix; null becomes an empty string.
                default: binaryWriter.Write(value?.ToString() ?? string.Empty); break;
            }
        }

        /// <summary>
        /// Must be called with the same element type the writer saw, because the file holds no type
        /// marks and each numeric case reads a fixed number of bytes.
        /// </summary>
        internal static object ValueFromBin(BinaryReader binaryReader, Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return binaryReader.ReadBoolean();
                case TypeCode.Byte: return binaryReader.ReadByte();
                case TypeCode.SByte: return binaryReader.ReadSByte();
                case TypeCode.Int16: return binaryReader.ReadInt16();
                case TypeCode.UInt16: return binaryReader.ReadUInt16();
                case TypeCode.Int32: return binaryReader.ReadInt32();
                case TypeCode.UInt32: return binaryReader.ReadUInt32();
                case TypeCode.Int64: return binaryReader.ReadInt64();
                case TypeCode.UInt64: return binaryReader.ReadUInt64();
                case TypeCode.Single: return binaryReader.ReadSingle();
                case TypeCode.Double: return binaryReader.ReadDouble();
                default: return binaryReader.ReadString();
            }
        }

        #endregion
    }
}
