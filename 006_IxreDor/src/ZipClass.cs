/*
 * Compresses and expands strings, files, streams and DataSets with the C1Zip stream writer and
 * reader. Nearly every method wraps the compressed side in a C1ZStreamWriter or C1ZStreamReader
 * and moves the bytes through StreamCopy in 32 KB chunks. The bool-returning methods catch every
 * exception and report it only as false. The overloads differ in which streams they close: some
 * close their source, some their destination, and CompressStream1 closes neither, so callers must
 * know which streams they still own after a call.
 */
using System.Linq;
using C1.C1Zip;
using System.IO;
using System.Data;

namespace IxreDor
{
    public class ZipClass
    {

        /// <summary>
        ///  压缩字符串，输出为byte[]类型。
        /// </summary>
        public static byte[] CompressString(string str)
        {
            // The compressed bytes collect in this in-memory stream, and ToArray reads them back
            // once the text is written.
            MemoryStream ms = new MemoryStream();

            C1.C1Zip.C1ZStreamWriter zsw = new C1.C1Zip.C1ZStreamWriter(ms);
            StreamWriter sw = new StreamWriter(zsw);
            sw.Write(str);
            sw.Flush();

            byte[] ret = ms.ToArray();
            return ret;
        }

        /// <summary>
        /// 压缩字符串，输出为Stream类型。
        /// </summary>
        public static Stream CompressString1(string str, Stream ms)
        {
            // Writes compressed text into the caller's stream and returns that same instance,
            // leaving its position after the written data.
            C1.C1Zip.C1ZStreamWriter zsw = new C1.C1Zip.C1ZStreamWriter(ms);
            StreamWriter sw = new StreamWriter(zsw);
            sw.Write(str);
            sw.Flush();
            return ms;
        }

        /// <summary>
        ///  解压缩字符串
        /// </summary>
        public static string ExpandString(byte[] buffer)
        {
            // Wraps the buffer so the C1 reader can decompress it; ReadToEnd then decodes the
            // expanded bytes as text.
            MemoryStream ms = new MemoryStream(buffer);
            C1.C1Zip.C1ZStreamReader zs = new C1.C1Zip.C1ZStreamReader(ms);
            StreamReader sr = new StreamReader(zs);
            string retStr = sr.ReadToEnd();
            return retStr;
        }

        /// <summary>
        ///  解压缩字符串
        /// </summary>
        public static string ExpandString1(Stream ms)
        {
            // Starts decompressing at the stream's current position, so the caller must position
            // it at the start of the compressed data.
            C1.C1Zip.C1ZStreamReader zs = new C1.C1Zip.C1ZStreamReader(ms);
            StreamReader sr = new StreamReader(zs);
            string retStr = sr.ReadToEnd();
            return retStr;
        }

        /// <summary>
        /// Copies every remaining byte from srcStream to dstStream and flushes dstStream; all
        /// compress and expand methods below use it.
        /// </summary>
        public static void StreamCopy(Stream dstStream, Stream srcStream)
        {
            bool fl = false;
            byte[] buffer;
            int ret;
            // Rewinds a source that is not at the start, so a stream that was just written, such
            // as the DataSet XML buffer, is copied from its first byte.
            fl = srcStream.Position != 0;
            if (fl)
            {
                srcStream.Position = 0;
            }

            // The 32 KB buffer (1024 * 32 = 32768 bytes) bounds how much is held in memory per
            // read, whatever the input size.
            buffer = new byte[1024 * 32];
            // Read returns 0 only at end of stream, so the loop ends there; a short read of, for
            // example, 5000 bytes writes just those 5000.
            while ((ret = srcStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                dstStream.Write(buffer, 0, ret);
            }
            // Flushing pushes buffered output into the wrapped stream, which matters when
            // dstStream is a C1ZStreamWriter.
            dstStream.Flush();
        }

        /// <summary>
        /// The destination path comes first here, unlike CompressFile(Stream, string), which takes
        /// the source first.
        /// </summary>
        public static bool CompressFile(string dstFile, string srcFile)
        {
            bool retVal = true;

            Stream srcStream = null;
            Stream dstStream = null;
            try
            {
                srcStream = new FileStream(srcFile, FileMode.Open, FileAccess.Read);
                // FileMode.Create overwrites an existing destination file.
                dstStream = new FileStream(dstFile, FileMode.Create, FileAccess.Write);
                C1.C1Zip.C1ZStreamWriter zsw = new C1.C1Zip.C1ZStreamWriter(dstStream);
                StreamCopy(zsw, srcStream);
            }
            catch
            {
                // Any failure, such as a missing source file, gives false instead of an exception.
                retVal = false;
            }
            finally
            {
                // Both files are closed whether or not compression succeeded.
                if (null != srcStream)
                {
                    srcStream.Close();
                }
                if (null != dstStream)
                {
                    dstStream.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Closes srcStream once done but leaves dstStream open, so the caller still owns it.
        /// </summary>
        public static bool CompressStream(Stream srcStream, Stream dstStream)
        {
            bool retValue=true;
            try
            {
                C1.C1Zip.C1ZStreamWriter zsw = new C1.C1Zip.C1ZStreamWriter(dstStream);
                StreamCopy(zsw, srcStream);
            }
            catch
            {
                retValue = false;
            }
            finally
            {
                if (null != srcStream)
                {
                    srcStream.Close();
                }
            }
            return retValue;
        }

        /// <summary>
        /// Same as CompressStream(Stream, Stream), except that no stream is closed.
        /// </summary>
        public static bool CompressStream1(Stream srcStream, Stream dstStream)
        {
            bool retValue=true;
            try
            {
                C1.C1Zip.C1ZStreamWriter zsw = new C1.C1Zip.C1ZStreamWriter(dstStream);
                StreamCopy(zsw, srcStream);
            }
            catch
            {
                retValue = false;
            }
            return retValue;
        }


        /// <summary>
        /// Serializes the DataSet as XML with its schema, then compresses that XML into dstStream.
        /// </summary>
        public static bool CompressStream(DataSet ds, Stream dstStream)
        {
            Stream srcStream;
            bool retValue=true;

            srcStream = new MemoryStream();

            try
            {
                // WriteSchema stores the table definitions as well, so ExpandStream(Stream,
                // DataSet) can rebuild the structure in an empty DataSet.
                ds.WriteXml(srcStream, XmlWriteMode.WriteSchema);
                C1.C1Zip.C1ZStreamWriter zsw = new C1.C1Zip.C1ZStreamWriter(dstStream);
                // StreamCopy rewinds the memory buffer, which WriteXml left at its end.
                StreamCopy(zsw, srcStream);
            }
            catch
            {
                retValue = false;
            }
            finally
            {
                if (null != srcStream)
                {
                    srcStream.Close();
                }
            }

            return retValue;
        }


        /// <summary>
        /// The caller's source stream is closed here as well as the new file.
        /// </summary>
        public static bool CompressFile(Stream srcStream, string dstFile)
        {
            Stream dstStream = null;
            bool retVal = true;
            try
            {
                dstStream = new FileStream(dstFile, FileMode.Create, FileAccess.Write);
                C1.C1Zip.C1ZStreamWriter zsw = new C1.C1Zip.C1ZStreamWriter(dstStream);
                StreamCopy(zsw, srcStream);
            }
            catch
            {
                retVal = false;
            }
            finally
            {
                if (null != srcStream)
                {
                    srcStream.Close();
                }
                if (null != dstStream)
                {
                    dstStream.Close();
                }
            }

            return retVal;
        }


        public static bool ExpandFile(string dstFile, string srcFile)
        {
            bool retVal = true;

            Stream srcStream = null;
            Stream dstStream = null;

            try
            {
                srcStream = new FileStream(srcFile, FileMode.Open, FileAccess.Read);
                dstStream = new FileStream(dstFile, FileMode.Create, FileAccess.Write);
                // The reader decompresses the source file as StreamCopy pulls from it, so dstFile
                // gets the expanded content.
                C1.C1Zip.C1ZStreamReader zsr = new C1.C1Zip.C1ZStreamReader(srcStream);
                StreamCopy(dstStream, zsr);
            }
            catch
            {
                retVal = false;
            }
            finally
            {
                if (null != srcStream)
                {
                    srcStream.Close();
                }
                if (null != dstStream)
                {
                    dstStream.Close();
                }
            }
            return retVal;
        }


        /// <summary>
        /// Expands a compressed file into a caller-supplied stream; only the file stream it opens
        /// is closed.
        /// </summary>
        public static bool ExpandFile(Stream dstStream, string srcFile)
        {
            bool retVal=true;
            Stream srcStream = null;
            try
            {
                srcStream = new FileStream(srcFile, FileMode.Open, FileAccess.Read);
                C1.C1Zip.C1ZStreamReader zsr = new C1.C1Zip.C1ZStreamReader(srcStream);
                StreamCopy(dstStream, zsr);
            }
            catch
            {
                retVal = false;
            }
            finally
            {
                if (null != srcStream)
                {
                    srcStream.Close();
                }
            }
            return retVal;
        }


        /// <summary>
        /// Closes srcStream after expanding it, but dstStream stays open for the caller.
        /// </summary>
        public static bool ExpandStream(Stream srcStream, Stream dstStream)
        {
            bool retVal=true;
            try
            {
                C1.C1Zip.C1ZStreamReader zsr = new C1.C1Zip.C1ZStreamReader(srcStream);
                StreamCopy(dstStream, zsr);
            }
            catch
            {
                retVal = false;
            }
            finally
            {
                if (null != srcStream)
                {
                    srcStream.Close();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reverses CompressStream(DataSet, Stream): expands into a memory buffer, then loads it
        /// into ds.
        /// </summary>
        public static bool ExpandStream(Stream srcStream, DataSet ds)
        {
            Stream dstStream;
            bool retVal;

            dstStream = new MemoryStream();
            retVal = true;

            try
            {
                C1.C1Zip.C1ZStreamReader zsr = new C1.C1Zip.C1ZStreamReader(srcStream);
                StreamCopy(dstStream, zsr);
                // StreamCopy leaves the buffer at its end, so it must be rewound or ReadXml would
                // find nothing to read.
                dstStream.Position = 0;
                // Auto mode reads the inline schema that the compressing overload wrote.
                ds.ReadXml(dstStream, XmlReadMode.Auto);
            }
            catch
            {
                retVal = false;
            }
            finally
            {
                if (null != srcStream)
                {
                    srcStream.Close();
                }
                if (null != dstStream)
                {
                    dstStream.Close();
                }
            }
            return retVal;
        }


        /// <summary>
        /// Expands a compressed byte array into dstStream, leaving dstStream open.
        /// </summary>
        public static bool ExpandBytes(byte[] buffer, Stream dstStream)
        {
            MemoryStream srcStream = null;
            bool retVal;

            retVal = true;
            try
            {
                // A null buffer makes this constructor throw, which the catch turns into false.
                srcStream = new MemoryStream(buffer);
                C1.C1Zip.C1ZStreamReader zsr = new C1.C1Zip.C1ZStreamReader(srcStream);
                StreamCopy(dstStream, zsr);
            }
            catch
            {
                retVal = false;
            }
            finally
            {
                if (null != srcStream)
                {
                    srcStream.Close();
                }
            }
            return retVal;
        }

    }


}
