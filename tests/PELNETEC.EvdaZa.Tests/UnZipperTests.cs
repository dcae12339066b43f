/*
 * Compresses a short layout string with zlib and checks that UnZipper's Decompress returns a
 * stream that reads back the same text.
 */
using System.IO;
using System.Text;
using Ionic.Zlib;
using PELNETEC.EvdaZa.UnZipper;
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    public class UnZipperTests
    {
        [Fact]
        public void ConfigurationStreamFromThePlcDecompresses()
        {
            var text = "<LayoutData Name=\"plant\"/>";
            var packed = new MemoryStream(ZlibStream.CompressBuffer(Encoding.UTF8.GetBytes(text)));

            var reader = new StreamReader(new UnZipper.UnZipper(packed).Decompress());

            Assert.Equal(text, reader.ReadToEnd());
        }
    }
}
