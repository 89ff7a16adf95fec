// STAND-IN for the outside library C1.C1Zip (not served by any registry), with only the members the parts call,
// written from their callers. The work is handed on: zlib streams to SharpZipLib, zip files to System.IO.Compression.
// C1ZStreamWriter finishes its compressed data on Flush (its callers write, then flush once) and, like the
// reader, leaves the stream it wraps open.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace C1.C1Zip
{
    /// <summary>Compresses what is written to it into the stream it wraps (zlib format).</summary>
    public class C1ZStreamWriter : Stream
    {
        readonly DeflaterOutputStream deflater;
        bool finished;
        public C1ZStreamWriter(Stream baseStream) { deflater = new DeflaterOutputStream(baseStream) { IsStreamOwner = false }; }
        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Write(byte[] buffer, int offset, int count) => deflater.Write(buffer, offset, count);
        public override void Flush() { if (!finished) deflater.Finish(); finished = true; }
        public override void Close() { Flush(); base.Close(); }
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }

    /// <summary>Reads the expanded data of the zlib stream it wraps.</summary>
    public class C1ZStreamReader : Stream
    {
        readonly InflaterInputStream inflater;
        long position;
        public C1ZStreamReader(Stream baseStream) { inflater = new InflaterInputStream(baseStream) { IsStreamOwner = false }; }
        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => throw new NotSupportedException();
        public override long Position
        {
            get => position;
            set { if (value != position) throw new NotSupportedException(); }
        }
        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = inflater.Read(buffer, offset, count);
            position += read;
            return read;
        }
        public override void Flush() { }
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }

    /// <summary>A zip file on disk, created or opened, whose entries are added and extracted by file.</summary>
    public class C1ZipFile : IDisposable
    {
        ZipArchive archive;
        public C1ZipEntryCollection Entries { get; } = new C1ZipEntryCollection();

        public void Create(string fileName) => Attach(new ZipArchive(new FileStream(fileName, FileMode.Create), ZipArchiveMode.Update));
        public void Open(string fileName) => Attach(new ZipArchive(new FileStream(fileName, FileMode.Open), ZipArchiveMode.Update));
        public void Close()
        {
            archive?.Dispose();
            archive = null;
            Entries.Archive = null;
        }
        public void Dispose() => Close();
        void Attach(ZipArchive zip)
        {
            Close();
            archive = zip;
            Entries.Archive = zip;
        }
    }

    public class C1ZipEntryCollection
    {
        internal ZipArchive Archive;
        IList<ZipArchiveEntry> List => Archive == null ? (IList<ZipArchiveEntry>)new ZipArchiveEntry[0] : Archive.Entries;
        public int Count => List.Count;
        public C1ZipEntry this[int index] => new C1ZipEntry(List[index]);
        /// <summary>Adds a file under its own name; level 0 stores it uncompressed.</summary>
        public void Add(string fileName, int level) =>
            Archive.CreateEntryFromFile(fileName, Path.GetFileName(fileName), level == 0 ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
        public void Extract(int index, string destination) => List[index].ExtractToFile(destination, true);
    }

    public class C1ZipEntry
    {
        readonly ZipArchiveEntry entry;
        internal C1ZipEntry(ZipArchiveEntry entry) { this.entry = entry; }
        public string FileName => entry.FullName;
        public Stream OpenReader() => entry.Open();
    }
}
