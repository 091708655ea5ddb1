/*
 * Thin wrappers over System.IO: copy, move and writes first create the destination's directory,
 * delete ignores a missing file, and reading a missing file yields an empty string.
 */
using System.IO;

namespace com.bribevex.Common
{
    /// <summary>
    /// 文件操作，写入时自动创建目录
    /// </summary>
    public static class FileUtils
    {
        private static void TouchDirectory(string filePath)
        {
            string directory = Path.GetDirectoryName(filePath);
            // A bare file name has no directory part, so nothing is created and the path stays
            // relative to the current directory.
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        public static void FileCopy(string sourceFilePath, string destFilePath)
        {
            TouchDirectory(destFilePath);
            // An existing destination file is overwritten.
            File.Copy(sourceFilePath, destFilePath, true);
        }

        public static void FileMove(string sourceFilePath, string destFilePath)
        {
            TouchDirectory(destFilePath);
            // An existing destination file is overwritten.
            File.Move(sourceFilePath, destFilePath, true);
        }

        public static void FileDelete(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        public static string ReadAllText(string filePath)
        {
            // Callers cannot tell a missing file from an empty one.
            return File.Exists(filePath) ? File.ReadAllText(filePath) : string.Empty;
        }

        public static void WriteAllText(string filePath, string contents)
        {
            TouchDirectory(filePath);
            File.WriteAllText(filePath, contents);
        }

        public static void WriteAllLines(string filePath, string[] contents)
        {
            TouchDirectory(filePath);
            File.WriteAllLines(filePath, contents);
        }
    }
}
