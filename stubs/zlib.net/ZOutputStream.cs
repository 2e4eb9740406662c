// Stand-in for the zlib.net library (not served by NuGet): the one class the program calls,
// a write-side zlib stream. Given a level it deflates what is written into zlib format
// (header, deflate data, Adler-32); without one it inflates zlib data written to it. The
// result reaches the underlying stream at finish().
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public class ZOutputStream : Stream
    {
        private readonly Stream output;
        private readonly bool compress;
        private readonly MemoryStream buffer = new MemoryStream();

        /// <summary>Inflates the zlib data written to it into output.</summary>
        public ZOutputStream(Stream output)
        {
            this.output = output;
        }

        /// <summary>Deflates what is written to it into output, in zlib format.</summary>
        public ZOutputStream(Stream output, int level)
        {
            this.output = output;
            compress = true;
        }

        public override void Write(byte[] data, int offset, int count)
        {
            buffer.Write(data, offset, count);
        }

        public void finish()
        {
            byte[] data = buffer.ToArray();
            if (compress)
            {
                output.WriteByte(0x78);
                output.WriteByte(0x9C);
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                uint a = 1, b = 0;
                foreach (byte x in data)
                {
                    a = (a + x) % 65521;
                    b = (b + a) % 65521;
                }
                uint adler = (b << 16) | a;
                output.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
            }
            else
            {
                using (DeflateStream inflate = new DeflateStream(new MemoryStream(data, 2, data.Length - 2), CompressionMode.Decompress))
                {
                    inflate.CopyTo(output);
                }
            }
            output.Flush();
        }

        public override void Flush() { }
        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { return buffer.Length; } }
        public override long Position { get { return buffer.Position; } set { throw new System.NotSupportedException(); } }
        public override int Read(byte[] data, int offset, int count) { throw new System.NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new System.NotSupportedException(); }
        public override void SetLength(long value) { throw new System.NotSupportedException(); }
    }
}
