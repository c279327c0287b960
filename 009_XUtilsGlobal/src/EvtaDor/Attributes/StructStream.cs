using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;             // ImmutableObject
using System.Reflection;                 // FieldInfo
using System.Text;                       // StringBuilder
using System.IO;                         // BinaryWriter

namespace EvtaDor.Attributes {

    /// <summary>
    /// Offset only sets the order in which fields are written and read, and no seek is ever done.
    /// Gaps must come from AfterSkip. A field left at uint.MaxValue sorts last.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true), ImmutableObject(true)]
    public sealed class FieldInfoAttribute : Attribute {    // description of fields in the structure
        public uint       Offset     { get; set; } = uint.MaxValue;       // Offset
        public uint       Size       { get; set; } = uint.MaxValue;       // Size of the field
        public EnumEndian ByteOrder  { get; set; } = EnumEndian.Little;   // Little / Big Endian
        public uint       AfterSkip  { get; set; }                        // Skip after field
    }

    /// <summary>
    /// Converts between an object and a packed byte stream. Both directions use the same field
    /// order, so a record written by StructToStream reads back with StreamToStruct.
    /// </summary>
    public class StructStream {        // Class just for processing a structure into a stream / Endian (Byte order)
        #region StructToStream (StructViaStream)

        public static void StructToStream(BinaryWriter binaryWriter, Object anything) {   // Entering the data in to the stream
            // Only public fields that carry FieldInfoAttribute take part. Properties are ignored
            // even though the attribute allows them.
            var aFields = anything.GetType().GetFields().Where(fi => fi.GetCustomAttributes(typeof(FieldInfoAttribute), true).Length > 0).OrderBy((fi => ((FieldInfoAttribute)fi.GetCustomAttributes(typeof(FieldInfoAttribute), true)[0]).Offset));

            foreach (var fi in aFields) {    // process all fields with attributes
                var fa = (FieldInfoAttribute)(fi.GetCustomAttributes(typeof(FieldInfoAttribute), true)[0]);
                var ft = fi.FieldType;

                // Only byte, uint, byte[] and string are handled. A field of any other type writes
                // nothing except its AfterSkip zeros.
                if (ft == typeof(Byte)) {                     // no change of endin
                    binaryWriter.Write((byte)fi.GetValue(anything));
                }
                // BinaryWriter always writes little-endian, so only big-endian needs the manual
                // split.
                if (ft == typeof(UInt32)) {                   // change of endian
                    uint lU = (uint)fi.GetValue(anything);
                    if (fa.ByteOrder == EnumEndian.Little) {
                        binaryWriter.Write(lU);
                    } else {
                        // Most significant byte first, e.g. 0x11223344 is written as 11 22 33 44.
                        binaryWriter.Write((byte)((lU >> 24) & 0xFF));
                        binaryWriter.Write((byte)((lU >> 16) & 0xFF));
                        binaryWriter.Write((byte)((lU >>  8) & 0xFF));
                        binaryWriter.Write((byte)( lU        & 0xFF));
                    }
                }
                if (ft == typeof(byte[])) {                   // padding in fixed array (fill 0)
                    var by = (byte[])fi.GetValue(anything);
                    binaryWriter.Write(by);
                    // Zeros are added only while the array is shorter than Size, e.g. 3 bytes with
                    // Size 8 gives 3 data bytes and then 5 zeros.
                    for (int ind = by.Length; ind < fa.Size; ind++) binaryWriter.Write((byte)0);
                }
                if (ft == typeof(string)) {                   // padding in fixed string (fill 0) - always "standard"
                    var by = (string)fi.GetValue(anything);
                    // Each char is cast to byte, which keeps only its low 8 bits. No terminator is
                    // written when the length equals Size.
                    for (int ind = 0; ind < by.Length; ind++) binaryWriter.Write((byte)by[ind]);
                    for (int ind = by.Length; ind < fa.Size; ind++) binaryWriter.Write((byte)0);
                }

                // The reader discards the same number of bytes, so both sides stay aligned.
                if (fa.AfterSkip > 0) {
                    for (int ind = 0; ind < fa.AfterSkip; ind++) binaryWriter.Write((byte)0);
                }
            } // foreach fi
        } // StructViaStream

        #endregion
        #region StreamVaStruct

        /// <summary>
        /// Must read fields in the same Offset order and with the same sizes that StructToStream
        /// wrote. A short stream makes BinaryReader throw EndOfStreamException.
        /// </summary>
        public static void StreamToStruct(BinaryReader binaryReader, Object anything) {   // Entering the data in to the object
            StringBuilder sb = null;

            var aFields = anything.GetType().GetFields().Where(fi => fi.GetCustomAttributes(typeof(FieldInfoAttribute), true).Length > 0).OrderBy((fi => ((FieldInfoAttribute)fi.GetCustomAttributes(typeof(FieldInfoAttribute), true)[0]).Offset));

            foreach (var fi in aFields) {    // process all fields with attributes
                var fa = (FieldInfoAttribute)(fi.GetCustomAttributes(typeof(FieldInfoAttribute), true)[0]);
                var ft = fi.FieldType;

                if (ft == typeof(Byte)) {                     // no change of endin
                    Byte value = binaryReader.ReadByte();
                    fi.SetValue(anything, value);
                }
                if (ft == typeof(UInt32)) {                    // change of endian
                    UInt32 num = 0;
                    if (fa.ByteOrder == EnumEndian.Little) {
                        num = binaryReader.ReadUInt32();
                    } else {
                        // Reassembles big-endian: bytes 11 22 33 44 give 0x11223344.
                        num = num | ((UInt32)(binaryReader.ReadByte()) << 24);
                        num = num | ((UInt32)(binaryReader.ReadByte()) << 16);
                        num = num | ((UInt32)(binaryReader.ReadByte()) <<  8);
                        num = num | ( binaryReader.ReadByte());
                    }
                    fi.SetValue(anything, num);
                }
                if (ft == typeof(byte[])) {                   // List<byte>
                    var cnt = fa.Size;
                    var list = new List<byte>();
                    Byte bb = 0;
                    // Always consumes exactly Size bytes, zeros included.
                    while (cnt > 0) {
                        bb = binaryReader.ReadByte();
                        cnt--;
                        list.Add(bb);
                    }
                    fi.SetValue(anything, list.ToArray());
                }
                if (ft == typeof(string)) {                   // load fixed length (skip 0x00 - '\0')
                    // One StringBuilder is reused for every string field of the object.
                    if (sb == null) { sb = new StringBuilder(); } else sb.Clear();
                    uint cnt = fa.Size;
                    // Starts non-zero so the first loop runs at least once when Size > 0.
                    Byte bb = 0xFF; // constant 0xFF, not 0
                    while (cnt > 0 && bb != 0) {
                        bb = binaryReader.ReadByte(); cnt--;
                        if (bb != 0) sb.Append((char)bb);
                    }
                    // Consumes the rest of the fixed field so the next field starts aligned. For
                    // example, Size 6 with bytes 'A','B',0,x,x,x gives "AB" and still uses all 6
                    // bytes.
                    while (cnt > 0) {
                        bb = binaryReader.ReadByte(); cnt--;
                    }
                    fi.SetValue(anything, sb.ToString());
                }
                if (fa.AfterSkip > 0) {
                    for (int ind = 0; ind < fa.AfterSkip; ind++) binaryReader.ReadByte();
                }
            } // foreach fi
        } // StreamViaStruct

        #endregion

    } // class

} // namespace
