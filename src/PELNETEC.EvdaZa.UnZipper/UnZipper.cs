/*
 * Turns a caller-supplied zlib-format stream into a readable stream of decompressed bytes.
 */
using System.IO;
using Ionic.Zlib;

namespace PELNETEC.EvdaZa.UnZipper
{
    public class UnZipper
    {
        private readonly Stream _stream;
        public UnZipper(Stream zipFileStream)
        {
            _stream = zipFileStream;
        }

        public Stream Decompress()
        {
            // Each call wraps the same source stream at its current position, without rewinding
            // it.
            return new ZlibStream(_stream, Ionic.Zlib.CompressionMode.Decompress);
        }
    }
}
