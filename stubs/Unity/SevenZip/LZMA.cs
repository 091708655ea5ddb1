// Stand-in for the LZMA SDK's C# coder, SevenZip.Compression.LZMA (the SDK is not available here):
// Encoder and Decoder hand the compression on to SharpCompress.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip
{
    public interface ICodeProgress
    {
        void SetProgress(long inSize, long outSize);
    }
}

namespace SevenZip.Compression.LZMA
{
    public class Encoder
    {
        private LzmaStream m_Stream;
        private Stream m_Target;

        // the coder writing to outStream: it writes nothing before it is given data
        private LzmaStream Open(Stream outStream)
        {
            if (null == m_Stream || m_Target != outStream)
            {
                m_Stream = new LzmaStream(new LzmaEncoderProperties(), false, outStream);
                m_Target = outStream;
            }
            return m_Stream;
        }

        // 5 bytes: lc/lp/pb and the dictionary size
        public void WriteCoderProperties(Stream outStream)
        {
            byte[] properties = Open(outStream).Properties;
            outStream.Write(properties, 0, properties.Length);
        }

        // the rest of inStream; no sizes are written, the reader must be told the length
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            LzmaStream lzma = Open(outStream);
            m_Stream = null;
            Decoder.Copy(inStream, lzma, inStream, outStream, progress);
            lzma.Dispose();
        }
    }

    public class Decoder
    {
        private byte[] m_Properties;

        public void SetDecoderProperties(byte[] properties)
        {
            m_Properties = properties;
        }

        // outSize bytes (-1: up to the end marker); inSize is not needed. The LzmaStream is not disposed,
        // as that would close inStream.
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            Copy(new LzmaStream(m_Properties, inStream, -1, outSize), outStream, inStream, outStream, progress);
        }

        // progress gets the bytes read from inStream and written to outStream so far
        internal static void Copy(Stream from, Stream to, Stream inStream, Stream outStream, ICodeProgress progress)
        {
            long inStart = inStream.CanSeek ? inStream.Position : 0;
            long outStart = outStream.CanSeek ? outStream.Position : 0;
            byte[] buffer = new byte[1 << 16];
            int read;
            while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
            {
                to.Write(buffer, 0, read);
                progress?.SetProgress(inStream.CanSeek ? inStream.Position - inStart : -1, outStream.CanSeek ? outStream.Position - outStart : -1);
            }
        }
    }
}
