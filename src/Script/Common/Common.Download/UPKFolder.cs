/*
 * Coroutine that unpacks a decompressed patch into a folder, handling one file per frame. For each
 * entry it reads the relative path and the byte length, then the bytes. It writes the entry when
 * its full path lies inside the output folder and logs it otherwise. After each entry it reports
 * the stream position against the total length.
 */
using System.Collections;
using System.IO;

namespace com.bribevex.Common
{
    /// <summary>
    /// 补丁包（解压后）：文件数，然后每个文件的相对路径、长度、内容；解到目标目录
    /// </summary>
    public static class UPKFolder
    {
        public static IEnumerator UnPackFolderAsync(string upkPath, string outFolder, ProgressDelegate progress)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(upkPath)))
            {
                long total = reader.BaseStream.Length;
                int count = reader.ReadInt32();
                // The trailing separator stops a sibling folder such as out2 from passing the
                // prefix test for out.
                string root = Path.GetFullPath(outFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                for (int i = 0; i < count; i++)
                {
                    string path = Path.GetFullPath(Path.Combine(outFolder, reader.ReadString()));
                    // The bytes are read even for rejected entries, so the stream is left at the
                    // start of the next entry.
                    byte[] bytes = reader.ReadBytes(reader.ReadInt32());
                    // 只解到目标目录之内
                    if (path.StartsWith(root, System.StringComparison.Ordinal))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        File.WriteAllBytes(path, bytes);
                    }
                    else
                    {
                        LogManager.LogError("patch file outside ", outFolder, ": ", path);
                    }
                    progress?.Invoke(reader.BaseStream.Position, total);
                    yield return null;
                }
            }
        }
    }
}
