using System.IO;
using System.Text;
using com.bribevex.Common;
using Xunit;

namespace Game.Tests
{
    [Collection("game")]
    public class LZMAFileTests
    {
        [Fact]
        public void CompressedFileDecompressesToTheSameBytes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lzma-" + Path.GetRandomFileName());
            string source = Path.Combine(dir, "log.txt");
            Directory.CreateDirectory(dir);
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < 2000; i++)
            {
                text.Append("E/[ClientLog]:10 12:00:00 000:table[tank] id[").Append(i % 66).Append("]\n");
            }
            File.WriteAllText(source, text.ToString());
            long processed = 0;

            LZMAFile.Compress(source, Path.Combine(dir, "log.lzma"), (processSize, size) => processed = processSize);
            LZMAFile.DeCompress(Path.Combine(dir, "log.lzma"), Path.Combine(dir, "back.txt"), null);

            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(dir, "back.txt")));
            Assert.True(new FileInfo(Path.Combine(dir, "log.lzma")).Length < new FileInfo(source).Length / 10);
            Assert.Equal(new FileInfo(source).Length, processed);
            Directory.Delete(dir, true);
        }
    }
}
