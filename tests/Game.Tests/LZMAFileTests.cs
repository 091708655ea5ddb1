/*
 * Writes a repetitive generated log file into a fresh temporary folder, compresses it with
 * LZMAFile.Compress and expands it again with LZMAFile.DeCompress. It then checks that the
 * restored file matches the source byte for byte.
 */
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
            // 2000 lines whose id cycles through 0 to 65, so the input is long and highly
            // repetitive.
            for (int i = 0; i < 2000; i++)
            {
                text.Append("E/[ClientLog]:10 12:00:00 000:table[tank] id[").Append(i % 66).Append("]\n");
            }
            File.WriteAllText(source, text.ToString());

            LZMAFile.Compress(source, Path.Combine(dir, "log.lzma"), null);
            LZMAFile.DeCompress(Path.Combine(dir, "log.lzma"), Path.Combine(dir, "back.txt"), null);

            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(dir, "back.txt")));
            Directory.Delete(dir, true);
        }
    }
}
