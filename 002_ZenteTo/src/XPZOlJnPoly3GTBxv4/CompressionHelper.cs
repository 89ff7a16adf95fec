/*
 * Turns text into a compact, URL-friendly string and back: UTF-8 encoding, then GZip compression,
 * then Base64 with each "+" written as "%2b", and the exact reverse on the way back.
 * DecompressToDataSet builds on the reverse path, treating the restored text as XML and loading it
 * into a new DataSet. Most helpers take and return object and only cast and forward to one
 * framework call, so a wrong argument type surfaces as an InvalidCastException at that cast. Null
 * or empty input yields an empty string in both directions.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Xml;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace XPZOlJnPoly3GTBxv4
{
    partial class CompressionHelper
    {
        /// <summary>
        /// Expects a string produced by CompressToUrlString from XML text; ReadXmlInto parses the
        /// restored XML into a fresh DataSet, and the XmlReadMode that ReadXml reports is
        /// discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet DecompressToDataSet(object value)
        {
            DataSet dataSet = new DataSet();
            string xml = (string)DecompressFromUrlBoxed(value);
            StringReader reader = new StringReader(xml);
            ReadXmlInto(dataSet, reader);
            return dataSet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CompressString(object value)
        {
            return (string)CompressToUrlBoxed(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CompressToUrlString(object value)
        {
            string result;
            // A null value is caught by string.IsNullOrEmpty, while an argument that is not a
            // string throws InvalidCastException inside IsNullOrEmptyString.
            if (IsNullOrEmptyString(value) || GetStringLength(value) == 0)
            {
                result = "";
            }
            else
            {
                byte[] bytes = (byte[])GetBytesFromEncoding(GetUtf8Encoding(), value.ToString());
                byte[] compressed = (byte[])GzipCompressBoxed(bytes);
                // In a URL query a literal "+" is decoded as a space, so it is written as "%2b";
                // for example, the Base64 text "ab+c=" becomes "ab%2bc=". Only "+" is escaped, and
                // DecompressFromUrlString undoes exactly this replacement.
                result = (string)ReplaceString(ToBase64String(compressed), "+", "%2b");
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GzipCompress(object data)
        {
            MemoryStream memory = new MemoryStream();
            // leaveOpen is true, so closing the GZip stream (which writes the final compressed
            // block and footer) leaves the MemoryStream usable for ToArray; reading the bytes
            // before CloseStream would give truncated output.
            GZipStream gzip = new GZipStream((Stream)memory, CompressionMode.Compress, true);
            WriteBytes(gzip, data, 0, ((Array)data).Length);
            CloseStream(gzip);
            return (byte[])MemoryStreamToArray(memory);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecompressFromUrlString(object value)
        {
            string result;
            if (IsNullOrEmptyString(value) || GetStringLength(value) == 0)
            {
                result = "";
            }
            else
            {
                // The "%2b" to "+" replacement must run before Base64 decoding, mirroring the
                // compress order. Text that is not valid Base64 throws FormatException, and bytes
                // that are not GZip data throw when they are read.
                byte[] compressed = (byte[])FromBase64StringBoxed(ReplaceString(value.ToString(), "%2b", "+"));
                result = (string)GetStringFromEncoding(GetUtf8Encoding(), GzipDecompressBoxed(compressed));
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GzipDecompress(object data)
        {
            MemoryStream input = new MemoryStream((byte[])data);
            GZipStream gzip = new GZipStream((Stream)input, CompressionMode.Decompress);
            MemoryStream output = new MemoryStream();
            // Copies in 1024-byte chunks until Read returns 0, writing only the count actually
            // read; for example, a 2500-byte result may arrive as 1024, 1024 and 452 bytes.
            byte[] buffer = new byte[1024];
            while (true)
            {
                int read = ReadBytes(gzip, buffer, 0, buffer.Length);
                if (read <= 0)
                {
                    break;
                }
                WriteBytes(output, buffer, 0, read);
            }
            CloseStream(gzip);
            return (byte[])MemoryStreamToArray(output);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompressionHelper()
        {
            // Runs the shared bootstrapper, then passes the instance to fqWaQUJYvbvUqdDAGWo; every
            // public method here is static, so none of them depends on this constructor having
            // run.
            InitializeDependencies();
            fqWaQUJYvbvUqdDAGWo(this);
        }

        #region Inlines
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecompressFromUrlBoxed(object e)
        {
            return (object)DecompressFromUrlString(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Data.XmlReadMode ReadXmlInto(object e, object m)
        {
            XmlTextReader xmlReader = new XmlTextReader((TextReader)m);
            // With no resolver and DTD processing prohibited, the reader fetches no external
            // resources and throws an XmlException on any document that contains a DTD.
            xmlReader.XmlResolver = null;
            xmlReader.DtdProcessing = DtdProcessing.Prohibit;
            return ((DataSet)e).ReadXml(xmlReader);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CompressToUrlBoxed(object e)
        {
            return (object)CompressToUrlString(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object e)
        {
            // An argument that is not a string throws InvalidCastException here instead of being
            // converted with ToString.
            return string.IsNullOrEmpty((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object e) => ((string)e).Length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding()
        {
            return (object)System.Text.Encoding.UTF8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBytesFromEncoding(object e, object m) => ((System.Text.Encoding)e).GetBytes((string)m);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GzipCompressBoxed(object e)
        {
            return (object)GzipCompress(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64String(object e)
        {
            return (object)System.Convert.ToBase64String((byte[])e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object e, object m, object o) => ((string)e).Replace((string)m, (string)o);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteBytes(object e, object m, int o, int q) => ((Stream)e).Write((byte[])m, o, q);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object e) => ((Stream)e).Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MemoryStreamToArray(object e) => ((MemoryStream)e).ToArray();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FromBase64StringBoxed(object e)
        {
            return (object)System.Convert.FromBase64String((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GzipDecompressBoxed(object e)
        {
            return (object)GzipDecompress(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringFromEncoding(object e, object m) => ((System.Text.Encoding)e).GetString((byte[])m);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadBytes(object e, object m, int o, int q) => ((Stream)e).Read((byte[])m, o, q);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            Bootstrap.Bootstrapper.cc7jYNrzUwyi9();
        }
        #endregion
    }
}
