/*
 * Writes a class laid out by FieldInfo attributes to bytes with StructStream, checks the exact
 * byte layout, and reads the bytes back into a new instance.
 */
using System.IO;
using EvtaDor.Attributes;
using Xunit;

namespace Tests.XUtilsGlobal
{
    public class StructStreamTests
    {
        public class Header
        {
            [FieldInfo(Offset = 0)] public byte Type;
            [FieldInfo(Offset = 1, ByteOrder = EnumEndian.Big)] public uint Length;
            [FieldInfo(Offset = 2, Size = 6, AfterSkip = 2)] public string Name;
            [FieldInfo(Offset = 3, Size = 3)] public byte[] Data;
        }

        [Fact]
        public void StructRoundTripAndSkippedBytes()
        {
            MemoryStream stream = new MemoryStream();
            StructStream.StructToStream(new BinaryWriter(stream), new Header() { Type = 7, Length = 0x01020304, Name = "ABC", Data = new byte[] { 9, 8, 7 } });
            byte[] bytes = stream.ToArray();
            // The layout is Type 7, then Length big-endian as 1 2 3 4, then Name as ABC padded
            // with zeros to six bytes, then two skipped bytes, then Data: 1 + 4 + 6 + 2 + 3 = 16
            // bytes.
            Assert.Equal(new byte[] { 7, 1, 2, 3, 4, (byte)'A', (byte)'B', (byte)'C', 0, 0, 0, 0, 0, 9, 8, 7 }, bytes);

            // skipped bytes are any bytes (here not ASCII)
            bytes[11] = 0xC3; bytes[12] = 0xA9;
            // Bytes 11 and 12 are the two AfterSkip bytes. Name still reads back as ABC after they
            // change, which shows they are passed over.
            Header back = new Header();
            StructStream.StreamToStruct(new BinaryReader(new MemoryStream(bytes)), back);
            Assert.Equal(7, back.Type);
            Assert.Equal(0x01020304u, back.Length);
            Assert.Equal("ABC", back.Name);
            Assert.Equal(new byte[] { 9, 8, 7 }, back.Data);
        }
    }
}
