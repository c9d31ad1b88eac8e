// Stand-in (stubs/): replaces the outside waveform-file library of this namespace, not served by any registry.
// A .wvf file is a binary header (written on Close) optionally followed by interleaved samples of DataType.
using System;
using System.Collections.Generic;
using System.IO;

namespace SeeSharpTools.JY.File
{
    /// <summary>
    /// Element type of the samples. Float and Single name the same 4-byte type. Values match the
    /// device plug-in's own DataType enum, so the two convert by value.
    /// </summary>
    public enum DataType
    {
        Int16 = 0,
        Int32 = 1,
        Float = 2,
        Single = 2,
        Double = 3,
        Int8 = 4,
    }

    /// <summary>
    /// How the file is opened. CreateNew, Create and OverWrite make the file, replacing one that is
    /// there (callers ask the user first); Read and OpenWithReadOnly read the header and leave the
    /// stream at the first sample.
    /// </summary>
    public enum FileOperation
    {
        CreateNew = 1,
        Create = 2,
        OpenWithReadOnly = 7,
        Read = 8,
        OverWrite = 9,
    }

    public enum FileFormat
    {
        Standard = 0,
    }

    public class ChannelInfo
    {
        public string Name { get; set; } = string.Empty;
        public double Offset { get; set; } = 0;
        public double Scale { get; set; } = 1;
        public double RangeHigh { get; set; }
        public double RangeLow { get; set; }
    }

    public class ArchiveInformation
    {
        public string Author { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
    }

    public class AnalogWaveformFile
    {
        private const string Magic = "WVF1";
        private FileStream _stream;
        private bool _writable;
        private long _dataStart;

        public FileFormat FileFormat { get; set; }
        public double SampleRate { get; set; }
        public DataType DataType { get; set; } = DataType.Double;
        public long DataLength { get; set; }
        public int NumberOfChannels { get; set; }
        public DateTime DataStartTime { get; set; } = DateTime.Now;
        public List<ChannelInfo> Channels { get; set; } = new List<ChannelInfo>();
        public ArchiveInformation ArchiveInformation { get; } = new ArchiveInformation();

        public AnalogWaveformFile()
        {
        }

        public AnalogWaveformFile(string path, FileOperation operation)
        {
            switch (operation)
            {
                case FileOperation.CreateNew:
                case FileOperation.Create:
                case FileOperation.OverWrite:
                    _stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                    _writable = true;
                    break;
                default:
                    _stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    ReadHeader();
                    break;
            }
        }

        public static int GetBytesPerElement(DataType dataType)
        {
            switch (dataType)
            {
                case DataType.Int8: return 1;
                case DataType.Int16: return 2;
                case DataType.Int32:
                case DataType.Float: return 4;
                case DataType.Double: return 8;
                default: throw new NotSupportedException(dataType.ToString());
            }
        }

        private int BytesPerFrame => GetBytesPerElement(DataType) * NumberOfChannels;

        /// <summary>
        /// Reads data.GetLength(0) frames from the current position as raw (unscaled) values. Columns
        /// beyond the array are skipped; rows past the end of the file are left as they were.
        /// </summary>
        public void Read(double[,] data)
        {
            int rows = data.GetLength(0), cols = Math.Min(data.GetLength(1), NumberOfChannels);
            int size = GetBytesPerElement(DataType);
            var buffer = new byte[(long)rows * BytesPerFrame];
            int got = 0, n;
            while (got < buffer.Length && (n = _stream.Read(buffer, got, buffer.Length - got)) > 0)
            {
                got += n;
            }
            int frames = got / BytesPerFrame;
            for (int r = 0; r < frames; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    int at = r * BytesPerFrame + c * size;
                    switch (DataType)
                    {
                        case DataType.Int8: data[r, c] = (sbyte)buffer[at]; break;
                        case DataType.Int16: data[r, c] = BitConverter.ToInt16(buffer, at); break;
                        case DataType.Int32: data[r, c] = BitConverter.ToInt32(buffer, at); break;
                        case DataType.Float: data[r, c] = BitConverter.ToSingle(buffer, at); break;
                        default: data[r, c] = BitConverter.ToDouble(buffer, at); break;
                    }
                }
            }
        }

        /// <summary>
        /// Position in frames (one sample of every channel) from the first sample; it stops at the
        /// end of the last whole frame in the file.
        /// </summary>
        public void SetFilePosition(long position)
        {
            _stream.Seek(_dataStart + Math.Min(position, (_stream.Length - _dataStart) / BytesPerFrame) * BytesPerFrame, SeekOrigin.Begin);
        }

        public long GetFilePosition()
        {
            return (_stream.Position - _dataStart) / BytesPerFrame;
        }

        /// <summary>Writes the header of a created file, then releases the file.</summary>
        public void Close()
        {
            if (_stream == null)
            {
                return;
            }
            if (_writable)
            {
                WriteHeader();
            }
            _stream.Close();
            _stream = null;
        }

        private void WriteHeader()
        {
            _stream.Seek(0, SeekOrigin.Begin);
            var w = new BinaryWriter(_stream);
            w.Write(Magic);
            w.Write((int)FileFormat);
            w.Write(SampleRate);
            w.Write((int)DataType);
            w.Write(DataLength);
            w.Write(NumberOfChannels);
            w.Write(DataStartTime.Ticks);
            w.Write(ArchiveInformation.Author ?? string.Empty);
            w.Write(ArchiveInformation.Description ?? string.Empty);
            w.Write(Channels.Count);
            foreach (var channel in Channels)
            {
                w.Write(channel.Name ?? string.Empty);
                w.Write(channel.Offset);
                w.Write(channel.Scale);
                w.Write(channel.RangeHigh);
                w.Write(channel.RangeLow);
            }
            w.Flush();
        }

        private void ReadHeader()
        {
            var r = new BinaryReader(_stream);
            if (r.ReadString() != Magic)
            {
                throw new InvalidDataException("Not a waveform file: " + _stream.Name);
            }
            FileFormat = (FileFormat)r.ReadInt32();
            SampleRate = r.ReadDouble();
            DataType = (DataType)r.ReadInt32();
            DataLength = r.ReadInt64();
            NumberOfChannels = r.ReadInt32();
            DataStartTime = new DateTime(r.ReadInt64());
            ArchiveInformation.Author = r.ReadString();
            ArchiveInformation.Description = r.ReadString();
            int count = r.ReadInt32();
            Channels = new List<ChannelInfo>();
            for (int i = 0; i < count; i++)
            {
                Channels.Add(new ChannelInfo { Name = r.ReadString(), Offset = r.ReadDouble(), Scale = r.ReadDouble(), RangeHigh = r.ReadDouble(), RangeLow = r.ReadDouble() });
            }
            _dataStart = _stream.Position;
        }
    }
}
