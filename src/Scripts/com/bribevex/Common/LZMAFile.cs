/*
 * Compresses and decompresses single files with the SevenZip LZMA coder. The work runs either on
 * the caller's thread or on a worker thread that a coroutine polls. The compressed layout is the
 * encoder's property bytes, then the original length as 8 bytes from BitConverter, then the coded
 * data, and DeCompress reads that header back in the same order. The async versions keep the
 * worker's latest progress in captured locals and report it once, after the thread ends. Worker
 * errors are logged, not rethrown, so the coroutines finish normally either way.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using SevenZip;
using SevenZip.Compression.LZMA;

namespace com.bribevex.Common
{
    /// <summary>
    /// Bundles the paths and progress callback into one object, because the thread entry points
    /// take a single object parameter.
    /// </summary>
    public class FileChangeInfo
    {
        public string InPath;
        public string OutPath;
        public ProgressDelegate ProgressDelegate;
    }
    public class LZMAFile
    {
        public static IEnumerator CompressAsync(string inpath, string outpath, ProgressDelegate progress)
        {
            long tempProcessSize = 0;
            long tempSize = 0;
            // The worker thread writes these locals, and the coroutine reads them only after
            // IsAlive turns false.
            ProgressDelegate del = (processSize, size) =>
            {
                tempProcessSize = processSize;
                tempSize = size;
            };
            Thread t = new Thread(new ParameterizedThreadStart(Compress));
            FileChangeInfo file = new FileChangeInfo() { InPath = inpath, OutPath = outpath, ProgressDelegate = del };
            t.Start(file);

            // Yielding null resumes once per frame in a Unity coroutine, so the main thread keeps
            // running while the worker codes.
            while (t.IsAlive)
            {
                yield return null;
            }

            // The caller's delegate is optional. It receives the last reported sizes, or (0, 0) if
            // the coder never reported.
            if (progress != null)
            {
                progress(tempProcessSize, tempSize);
            }
        }
        /// <summary>
        /// Runs on the calling thread and passes the caller's delegate straight through, so
        /// progress is reported during coding.
        /// </summary>
        public static void Compress(string inpath, string outpath, ProgressDelegate progress)
        {
            Compress(new FileChangeInfo { InPath = inpath, OutPath = outpath, ProgressDelegate = progress });
        }
        public static IEnumerator DeCompressAsync(string inpath, string outpath, ProgressDelegate progress)
        {
            long tempProcessSize = 0;
            long tempSize = 0;
            ProgressDelegate del = (processSize, size) =>
            {
                tempProcessSize = processSize;
                tempSize = size;
            };
            Thread t = new Thread(new ParameterizedThreadStart(DeCompress));
            FileChangeInfo file = new FileChangeInfo() { InPath = inpath, OutPath = outpath, ProgressDelegate = del };
            t.Start(file);

            while (t.IsAlive)
            {
                yield return null;
            }

            if (progress != null)
            {
                progress(tempProcessSize, tempSize);
            }
        }
        public static void DeCompress(string inpath, string outpath, ProgressDelegate progress)
        {
            DeCompress(new FileChangeInfo { InPath = inpath, OutPath = outpath, ProgressDelegate = progress });
        }

        private static void Compress(object obj)
        {
            FileChangeInfo file = (FileChangeInfo)obj;
            string inpath = file.InPath;
            string outpath = file.OutPath;
            CodeProgress progress = null;
            if (file.ProgressDelegate != null)
            {
                progress = new CodeProgress(file.ProgressDelegate);
            }
            try
            {
                // The output folder is created first, so that FileMode.Create can open the file.
                PathUtils.DirectoryCreate(Path.GetDirectoryName(outpath), true);
                Encoder encoder = new Encoder();
                using FileStream inputStream = new FileStream(inpath, FileMode.Open);
                using FileStream outputStream = new FileStream(outpath, FileMode.Create);
                encoder.WriteCoderProperties(outputStream);
                // The input length is written as a long in the machine's byte order. DeCompress
                // reads it back to know how many bytes to produce.
                outputStream.Write(BitConverter.GetBytes(inputStream.Length), 0, 8);
                // Passing -1 as the output size leaves it unknown to the encoder.
                encoder.Code(inputStream, outputStream, inputStream.Length, -1, progress);
                outputStream.Flush();
                outputStream.Close();
                inputStream.Close();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private static void DeCompress(object obj)
        {
            FileChangeInfo file = (FileChangeInfo)obj;
            string inpath = file.InPath;
            string outpath = file.OutPath;
            CodeProgress progress = null;
            if (file.ProgressDelegate != null)
            {
                progress = new CodeProgress(file.ProgressDelegate);
            }
            try
            {
                PathUtils.DirectoryCreate(Path.GetDirectoryName(outpath), true);
                Decoder decoder = new Decoder();
                using FileStream inputStream = new FileStream(inpath, FileMode.Open);
                using FileStream outputStream = new FileStream(outpath, FileMode.Create);
                // These 5 bytes match the property header written by WriteCoderProperties.
                byte[] property = new byte[5];
                inputStream.Read(property, 0, property.Length);
                byte[] lbs = new byte[8];
                inputStream.Read(lbs, 0, lbs.Length);
                long fileLength = BitConverter.ToInt64(lbs, 0);
                decoder.SetDecoderProperties(property);
                // fileLength from the header tells the decoder how many output bytes to write.
                decoder.Code(inputStream, outputStream, inputStream.Length, fileLength, progress);
                outputStream.Flush();
                outputStream.Close();
                inputStream.Close();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
    }
}
