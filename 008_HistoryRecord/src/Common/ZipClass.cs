/*
 * Compresses and expands text, byte arrays, streams, files and DataSets using the C1Zip stream
 * classes, all through static helpers. Every method that returns bool wraps its source or
 * destination in a C1ZStreamWriter or C1ZStreamReader. It then hands both to StreamCopy, which
 * rewinds the source and moves it across in 32 KB blocks. These bool methods catch every exception
 * and report it only as false. Which streams get closed differs from overload to overload, so a
 * caller must check whether a stream it passed in is still open afterwards.
 */
using System.Data;
using System.IO;
using C1.C1Zip;
namespace HistoryRecord.Common
{
    /// <summary>
    /// Holds only static members, and the public constructor does no work, so an instance carries
    /// no state.
    /// </summary>
    public class ZipClass
    {
        public ZipClass()
        {
        }

        // 将文本压缩成二进制数据的方法
        static public byte[] CompressString(string str)
        {
            // 定义一个内存流对象，用来存放压缩的结果
            MemoryStream ms = null;
            // 创建一个压缩流对象（指定输出流）
            C1ZStreamWriter zipStream = null;
            // 定义一个流写入器，用于向压缩流对象写入数据
            StreamWriter sw = null;
            // 创建一个内存流对象
            ms = new MemoryStream();
            // 创建压缩流对象，并接受内存流用来存放压缩结果
            zipStream = new C1ZStreamWriter(ms);
            // 创建一个流写入器对象，准备用来向压缩流对象写入数据
            sw = new StreamWriter(zipStream);
            // 向压缩流对象写入数据
            sw.Write(str);
            // 将所有缓冲区数据刷到压缩流对象中
            sw.Flush();
            // 将内存流中的数据捞出来，返回该数据
            return ms.ToArray();
        }
        // 将文本压缩成输出流的方法
        static public Stream CompressString1(string str, Stream ms)
        {
            // 创建一个压缩流对象（指定输出流）
            C1ZStreamWriter zipStream = null;
            // 定义一个流写入器，用于向压缩流对象写入数据
            StreamWriter sw = null;
            // 创建压缩流对象，并接受传入的输出流用来存放压缩结果
            zipStream = new C1ZStreamWriter(ms);
            // 创建一个流写入器对象，准备用来向压缩流对象写入数据
            sw = new StreamWriter(zipStream);
            // 向压缩流对象写入数据
            sw.Write(str);
            // 将所有缓冲区数据刷到压缩流对象中
            sw.Flush();
            // Returns the caller's own stream, now positioned past what was written, so it has to
            // be rewound before anything reads it back.
            return ms;
        }
        // 将压缩的数据数组还原成文本的方法，相当于解压缩
        static public string ExpandString(byte[] buffer)
        {
            // 定义一个字符串对象用来返回解压缩的结果
            string str = null;
            // 定义一个只用来读取的内存流对象，该流中有压缩过的数据，将需要解压缩的数据填充到该流中
            MemoryStream ms = new MemoryStream(buffer);
            // 定义一个解压缩流对象，用来对指定的源流进行解压缩操作且只能读取压缩过的数据流
            C1ZStreamReader zipStream = null;
            // 定义一个读取流读取器对象
            StreamReader sr = null;

            // 创建解压缩流对象
            zipStream = new C1ZStreamReader(ms);
            // 将解压缩流填充给读取流读取器对象
            sr = new StreamReader(zipStream);
            // 将读取流读取器读取出来的字符对象做为返回值返回
            str = sr.ReadToEnd();
            // ReadToEnd decodes with StreamReader's default UTF-8 handling, which matches the
            // UTF-8 that StreamWriter uses by default in CompressString.
            return str;
        }
        // 将输入流解压缩为字符串的方法
        static public string ExpandString1(Stream ms)
        {
            // 定义一个字符串对象用来返回解压缩的结果
            string str = null;
            // 定义一个解压缩流对象，用来对指定的源流进行解压缩操作
            C1ZStreamReader zipStream = null;
            // 定义一个读取流读取器对象
            StreamReader sr = null;

            // 创建解压缩流对象
            zipStream = new C1ZStreamReader(ms);
            // 将解压缩流填充给读取流读取器对象
            sr = new StreamReader(zipStream);
            // 将读取流读取器读取出来的字符对象做为返回值返回
            str = sr.ReadToEnd();
            // Unlike StreamCopy, this does not rewind ms, so decompression starts at its current
            // position; a stream just filled by CompressString1 has to be set back to its start
            // first.
            return str;
        }
        // 两个流之间的复制方法
        static public void StreamCopy(Stream dstStream, Stream srcStream)
        {
            byte[] buffer;
            int bufferSize;
            bool fHasMoreData, fHasReadData;

            // Rewinds the source so the copy always starts at byte zero; the DataSet overload of
            // CompressStream relies on this, since WriteXml leaves its MemoryStream positioned at
            // the end.
            if (srcStream.Position != 0L)
                srcStream.Position = 0L;

            // With a 32768-byte block, a 70000-byte source is copied as 32768, 32768 and 4464
            // bytes, and the fourth Read, returning 0, ends the loop.
            buffer = new byte[32768];
            fHasMoreData = true;

            while (fHasMoreData)
            {
                // Read may return fewer bytes than asked for before the end, so only a return of 0
                // stops the loop, and bufferSize limits each Write to the bytes actually read.
                if ((bufferSize = srcStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    fHasReadData = true;
                    dstStream.Write(buffer, 0, bufferSize);
                }
                else
                    fHasReadData = false;

                fHasMoreData = fHasReadData;
            }
            // Flushes the destination so data it buffers is passed on before the caller closes or
            // reads it.
            dstStream.Flush();
        }

        //压缩一个文件
        static public bool CompressFile(string dstFile, string srcFile)
        {
            bool ret = true;
            FileStream sStream = null;
            FileStream dStream = null;

            try
            {
                sStream = new FileStream(srcFile, FileMode.Open, FileAccess.Read);
                // FileMode.Create makes or truncates dstFile before any compression runs, so a
                // later failure still leaves an empty or partial file behind.
                dStream = new FileStream(dstFile, FileMode.Create, FileAccess.Write);
                C1ZStreamWriter zs = new C1ZStreamWriter(dStream);
                StreamCopy(zs, sStream);
            }
            catch
            {
                // Any exception, such as a missing srcFile or denied access, is swallowed and
                // reported only as false.
                ret = false;
            }
            finally
            {
                // Both files are closed whether or not the copy succeeded; the null checks cover
                // an exception thrown while opening them.
                if (sStream != null)
                    sStream.Close();
                if (dStream != null)
                    dStream.Close();
            }
            return ret;
        }

        //压缩一个流
        static public bool CompressStream(Stream srcStream, Stream dstStream)
        {
            bool ret = true;

            try
            {
                C1ZStreamWriter zs = new C1ZStreamWriter(dstStream);
                StreamCopy(zs, srcStream);
            }
            catch
            {
                ret = false;
            }
            finally
            {
                // Closes the caller's source stream but leaves dstStream open, so the caller still
                // owns and must close the destination.
                if (srcStream != null)
                    srcStream.Close();
            }
            return ret;
        }
        /// <summary>
        /// Does the same as CompressStream but closes neither stream, leaving both to the caller.
        /// </summary>
        static public bool CompressStream1(Stream srcStream, Stream dstStream)
        {
            bool ret = true;

            try
            {
                C1ZStreamWriter zs = new C1ZStreamWriter(dstStream);
                StreamCopy(zs, srcStream);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        //压缩一个DataSet对象
        static public bool CompressStream(System.Data.DataSet ds, Stream dstStream)
        {
            Stream ms;
            bool ret = true;

            ms = new MemoryStream();
            try
            {
                // WriteSchema stores the table schema alongside the data, so the DataSet overload
                // of ExpandStream can rebuild the structure when reading with XmlReadMode.Auto.
                ds.WriteXml(ms, System.Data.XmlWriteMode.WriteSchema);
                C1ZStreamWriter zs = new C1ZStreamWriter(dstStream);
                StreamCopy(zs, ms);
            }
            catch
            {
                ret = false;
            }
            finally
            {
                // Only the temporary MemoryStream is closed; dstStream stays open for the caller.
                if (ms != null)
                    ms.Close();
            }
            return ret;
        }

        //压缩一个流到文件
        static public bool CompressFile(Stream srcStream, string dstFile)
        {
            bool ret = true;
            FileStream dStream = null;

            try
            {
                dStream = new FileStream(dstFile, FileMode.Create, FileAccess.Write);
                C1ZStreamWriter zs = new C1ZStreamWriter(dStream);
                StreamCopy(zs, srcStream);
            }
            catch
            {
                ret = false;
            }
            finally
            {
                // srcStream belongs to the caller, yet it is closed here along with the output
                // file.
                if (srcStream != null)
                    srcStream.Close();
                if (dStream != null)
                    dStream.Close();
            }
            return ret;
        }

        //解压缩一个文件
        static public bool ExpandFile(string dstFile, string srcFile)
        {
            bool ret = true;
            FileStream sStream = null;
            FileStream dStream = null;

            try
            {
                sStream = new FileStream(srcFile, FileMode.Open, FileAccess.Read);
                dStream = new FileStream(dstFile, FileMode.Create, FileAccess.Write);
                // The reader wraps the compressed source file, and StreamCopy drains the
                // decompressed bytes from it into dstFile.
                C1ZStreamReader zs = new C1ZStreamReader(sStream);
                StreamCopy(dStream, zs);
            }
            catch
            {
                ret = false;
            }
            finally
            {
                if (sStream != null)
                    sStream.Close();
                if (dStream != null)
                    dStream.Close();
            }
            return ret;
        }
        /// <summary>
        /// Expands srcFile into a caller-supplied stream, closing only the file it opened and
        /// leaving dstStream open.
        /// </summary>
        static public bool ExpandFile(Stream dstStream, string srcFile)
        {
            bool ret = true;
            FileStream sStream = null;

            try
            {
                sStream = new FileStream(srcFile, FileMode.Open, FileAccess.Read);
                C1ZStreamReader zs = new C1ZStreamReader(sStream);
                StreamCopy(dstStream, zs);
            }
            catch
            {
                ret = false;
            }
            finally
            {
                if (sStream != null)
                    sStream.Close();
            }
            return ret;
        }
        //解压缩一个流到输出流中
        static public bool ExpandStream(Stream srcStream, Stream dstStream)
        {
            bool ret = true;

            try
            {
                C1ZStreamReader zs = new C1ZStreamReader(srcStream);
                StreamCopy(dstStream, zs);
            }
            catch
            {
                ret = false;
            }
            finally
            {
                // Closes the caller's compressed source but not dstStream.
                if (srcStream != null)
                    srcStream.Close();
            }
            return ret;
        }

        //解压缩一个流到DataSet对象中
        static public bool ExpandStream(Stream srcStream, System.Data.DataSet ds)
        {
            Stream ms;
            bool ret = true;

            ms = new MemoryStream();
            try
            {
                C1ZStreamReader zs = new C1ZStreamReader(srcStream);
                StreamCopy(ms, zs);
                // After the copy, ms sits at its end; without rewinding, ReadXml would find no
                // data.
                ms.Position = 0L;
                // Auto mode lets ReadXml use a schema embedded in the XML, as written by the
                // DataSet overload of CompressStream.
                ds.ReadXml(ms, System.Data.XmlReadMode.Auto);
            }
            catch
            {
                ret = false;
            }
            finally
            {
                if (srcStream != null)
                    srcStream.Close();
                if (ms != null)
                    ms.Close();
            }
            return ret;
        }
        //解压缩一个二进制数组到输出流中
        static public bool ExpandBytes(byte[] buffer, Stream dstStream)
        {
            bool ret = true;
            MemoryStream ms = null;
            try
            {
                // Wraps buffer in a stream the C1ZStreamReader can read; a null buffer makes this
                // constructor throw, which is reported as false.
                ms = new MemoryStream(buffer);
                C1ZStreamReader zs = new C1ZStreamReader(ms);
                StreamCopy(dstStream, zs);
            }
            catch
            {
                ret = false;
            }
            finally
            {
                // Only the internal MemoryStream is closed; dstStream remains open and positioned
                // after the expanded bytes.
                if (ms != null)
                    ms.Close();
            }
            return ret;
        }
    }
}
