/*
 * Tests the stream classes. A memory stream is checked for growth, byte order, seeking and
 * zero-filled gaps. A file stream makes a round trip that ends by closing the file. The last test
 * checks the errors raised for short reads and bad resource headers. The file test removes its
 * temporary file in finally even when an assertion fails.
 */
using System;
using System.IO;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests
{
    public class StreamTests
    {
        [Fact]
        public void MemoryStreamWritesSeeksReadsAndGrows()
        {
            var ms = new TMemoryStream();
            ms.WriteBuffer(0x11223344);
            ms.WriteBuffer((short)-2); // past the capacity of 4: it doubles
            Assert.Equal(6, ms.Size);
            // Capacity is 8 after doubling, while Size stays at the 6 bytes written.
            Assert.Equal(8, ms.Memory.Length);
            Assert.Equal(new byte[] { 0x44, 0x33, 0x22, 0x11, 0xFE, 0xFF }, new ArraySegment<byte>(ms.Memory, 0, 6)); // low byte first
            ms.WriteBuffer((byte)7);
            ms.Position = 1;
            short s = 0;
            // Reading from position 1 takes 0x33 and then 0x22, low byte first, which gives
            // 0x2233.
            ms.ReadBuffer(ref s);
            Assert.Equal(0x2233, s);
            // Seek returns the new position, and the end is at 7 after the extra byte.
            Assert.Equal(7, ms.Seek(0, TSeekOrigin.soEnd));
            // A write past the end leaves a zeroed gap, also where a shrink had left old bytes.
            ms.Size = 2;
            ms.Seek(4, TSeekOrigin.soBeginning);
            ms.WriteBuffer((byte)9);
            // Size 2 keeps 0x44 and 0x33. Bytes 2 and 3 read as zero even though the buffer held
            // 0x22 and 0x11 there before the shrink.
            Assert.Equal(new byte[] { 0x44, 0x33, 0, 0, 9 }, new ArraySegment<byte>(ms.Memory, 0, (int)ms.Size));
            // Seen as a .NET stream, the same bytes are read.
            Stream clr = ms;
            clr.Position = 4;
            Assert.Equal(9, clr.ReadByte());
        }

        [Fact]
        public void FileStreamRoundTrip()
        {
            string name = Path.GetTempFileName();
            try
            {
                TStream w = new TFileStream(name, Classes.fmCreate);
                // 8 bytes for the long plus 10 for the extended value give Size 18.
                w.WriteBuffer(1234567890123L);
                w.WriteBufferExtended(2.5);
                w.Free();
                TStream r = new TFileStream(name, SysUtils.fmOpenRead);
                long l = 0;
                double d = 0;
                r.ReadBuffer(ref l);
                r.ReadBufferExtended(ref d);
                Assert.Equal(18, r.Size);
                r.Free();
                Assert.Equal(1234567890123L, l);
                Assert.Equal(2.5, d);
                File.Delete(name); // Free closed the file
                // Opening a missing file for reading throws the .NET FileNotFoundException.
                Assert.Throws<FileNotFoundException>(() => new TFileStream(name, SysUtils.fmOpenRead));
            }
            finally
            {
                File.Delete(name);
            }
        }

        [Fact]
        public void ShortReadsAndBadHeadersRaise()
        {
            var ms = new TMemoryStream();
            ms.WriteBuffer((short)5);
            ms.Position = 0;
            int i = 0;
            // Only 2 bytes remain for a 4 byte int. The read raises EReadError and still moves
            // past the 2 bytes it took.
            Assert.Throws<EReadError>(() => ms.ReadBuffer(ref i));
            Assert.Equal(2, ms.Position);
            int fixup;
            ms.Position = 0;
            ms.WriteResourceHeader("form1", out fixup);
            // The fixup offset 15 is also where ReadResHeader leaves the position below, the end
            // of the header for "form1".
            Assert.Equal(15, fixup);
            ms.WriteBuffer(new byte[20], 20);
            ms.FixupResourceHeader(fixup);
            ms.Position = 0;
            ms.ReadResHeader();
            Assert.Equal(15, ms.Position);
            ms.Position = 1;
            // Starting one byte in, the header does not parse and EInvalidImage is raised.
            Assert.Throws<EInvalidImage>(() => ms.ReadResHeader());
        }
    }
}
