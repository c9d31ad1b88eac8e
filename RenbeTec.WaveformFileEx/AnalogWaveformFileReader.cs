/*
 * Reads multi-channel analog waveform samples as doubles. The samples come either from a file in
 * the SeeSharpTools JY waveform format, or from a raw binary file whose data type, channel count
 * and per-channel scale and offset come from a separate JY sampling-info file. Callers set
 * FileFormat, FilePath and, for binary files, the BinaryFile parameters, then call Open before
 * Read, SetFilePosition or GetFilePosition, and call Close at the end. In binary mode a
 * FileStream's position advances with each Read, and positions are counted in whole samples across
 * all channels. Typed block arrays and a byte buffer are kept between calls and reused while the
 * requested block shape stays the same.
 */
using System;
using System.IO;
using SeeSharpTools.JY.File;

namespace RenbeTec.WaveformFileEx
{
    /// <summary>
    /// BinaryFile means raw sample bytes starting at BinaryFileParam.DataStartOffset, described by
    /// a separate sampling-info file.
    /// </summary>
    public enum AnalogWaveformFileFormat { JYAnalogWaveformFile, BinaryFile };

    public class AnalogWaveformStreamFileReader
    {
        private FileStream _binaryFileStream;
        private bool _isFileOpened;

        private byte[] _reusedReadBuffer = new byte[1000]; //复用从binary文件中读取波形数据的缓存数组，以减小开销
        /// <summary>
        /// Typed staging arrays, one per non-double data type; each is replaced only when a Read
        /// asks for a different samples-by-channels shape, so repeated reads of the same size
        /// allocate nothing.
        /// </summary>
        private sbyte[,] _reusedBlockDataInt8 = new sbyte[1000, 1];
        private Int16[,] _reusedBlockDataInt16 = new Int16[1000, 1];
        private Int32[,] _reusedBlockDataInt32 = new Int32[1000, 1];
        private float[,] _reusedBlockDataFloat = new float[1000, 1];

        AnalogWaveformFileFormat _fileFormat;
        String _filePath;
        /// <summary>
        /// Replaced by Open; in binary mode it is the sampling-info file and supplies DataType,
        /// NumberOfChannels and the per-channel Scale and Offset, not the samples themselves.
        /// </summary>
        AnalogWaveformFile _analogWaveformFile = new AnalogWaveformFile();
        BinaryFileParam _binaryFileParam = new BinaryFileParam();

        public AnalogWaveformFileFormat FileFormat { get => _fileFormat; set => _fileFormat = value; }
        public String FilePath { get => _filePath; set => _filePath = value; }
        public AnalogWaveformFile AnalogWaveformFile { get => _analogWaveformFile; }
        /// <summary>
        /// Returns the live parameter object, so SamplingInfoFilePath and DataStartOffset are set
        /// on it directly and must be in place before Open.
        /// </summary>
        public BinaryFileParam BinaryFile { get => _binaryFileParam; }

        public AnalogWaveformStreamFileReader()
        {
            _isFileOpened = false;
        }

        public void Open()
        {
            switch (_fileFormat)
            {
                case AnalogWaveformFileFormat.JYAnalogWaveformFile:
                    _analogWaveformFile = new AnalogWaveformFile(_filePath, FileOperation.OpenWithReadOnly);
                    _isFileOpened = true;
                    break;
                // Binary mode opens two files: the sampling-info file through the JY library and
                // the raw data file, which is then moved past DataStartOffset so the first Read
                // starts at sample 0.
                case AnalogWaveformFileFormat.BinaryFile:
                    _analogWaveformFile = new AnalogWaveformFile(_binaryFileParam.SamplingInfoFilePath, FileOperation.OpenWithReadOnly);
                    _binaryFileStream = new FileStream(_filePath, FileMode.Open, FileAccess.Read);
                    _binaryFileStream.Seek(_binaryFileParam.DataStartOffset, SeekOrigin.Begin);
                    _isFileOpened = true;
                    break;
                default:
                    throw new NotImplementedException(_fileFormat.ToString());
            }
        }

        public void Close()
        {
            // Clearing the flag first makes a repeated Close, or a Close without Open, return
            // without touching the files.
            if (!_isFileOpened)
                return;
            _isFileOpened = false;

            switch (_fileFormat)
            {
                case AnalogWaveformFileFormat.JYAnalogWaveformFile:
                    _analogWaveformFile?.Close();
                    break;
                case AnalogWaveformFileFormat.BinaryFile:
                    _analogWaveformFile?.Close();
                    _binaryFileStream?.Close();
                    break;
                default:
                    throw new NotImplementedException(_fileFormat.ToString());
            }
        }

        /// <summary>
        /// data is samples by channels; its dimensions decide how much is read, and each call
        /// continues where the previous one stopped.
        /// </summary>
        public void Read(double[,] data, bool scaleEnabled)
        {
            int numOfSample = data.GetLength(0);
            int numOfChannel = data.GetLength(1);
            switch (_fileFormat)
            {
                case AnalogWaveformFileFormat.JYAnalogWaveformFile:
                    _analogWaveformFile.Read(data);
                    break;
                case AnalogWaveformFileFormat.BinaryFile:
                    // The sampling-info file's DataType gives the width of each raw value;
                    // non-double values are staged in a typed array and then widened to double
                    // element by element.
                    switch(_analogWaveformFile.DataType)
                    {
                        case DataType.Int8:
                            if (_reusedBlockDataInt8.GetLength(0) != numOfSample || _reusedBlockDataInt8.GetLength(1) != numOfChannel)
                                _reusedBlockDataInt8 = new sbyte[numOfSample, numOfChannel];
                            ReadDataFromFile<sbyte>(_binaryFileStream, _reusedBlockDataInt8);
                            for (int row = 0; row < numOfSample; ++row)
                                for (int col = 0; col < numOfChannel; ++col)
                                    data[row, col] = _reusedBlockDataInt8[row, col];
                            break;
                        case DataType.Int16:
                            if (_reusedBlockDataInt16.GetLength(0) != numOfSample || _reusedBlockDataInt16.GetLength(1) != numOfChannel)
                                _reusedBlockDataInt16 = new Int16[numOfSample, numOfChannel];
                            ReadDataFromFile<Int16>(_binaryFileStream, _reusedBlockDataInt16);
                            for (int row = 0; row < numOfSample; ++row)
                                for (int col = 0; col < numOfChannel; ++col)
                                    data[row, col] = _reusedBlockDataInt16[row, col];
                            break;
                        case DataType.Int32:
                            if (_reusedBlockDataInt32.GetLength(0) != numOfSample || _reusedBlockDataInt32.GetLength(1) != numOfChannel)
                                _reusedBlockDataInt32 = new Int32[numOfSample, numOfChannel];
                            ReadDataFromFile<Int32>(_binaryFileStream, _reusedBlockDataInt32);
                            for (int row = 0; row < numOfSample; ++row)
                                for (int col = 0; col < numOfChannel; ++col)
                                    data[row, col] = _reusedBlockDataInt32[row, col];
                            break;
                        case DataType.Float:
                            if (_reusedBlockDataFloat.GetLength(0) != numOfSample || _reusedBlockDataFloat.GetLength(1) != numOfChannel)
                                _reusedBlockDataFloat = new float[numOfSample, numOfChannel];
                            ReadDataFromFile<float>(_binaryFileStream, _reusedBlockDataFloat);
                            for (int row = 0; row < numOfSample; ++row)
                                for (int col = 0; col < numOfChannel; ++col)
                                    data[row, col] = _reusedBlockDataFloat[row, col];
                            break;
                        case DataType.Double:
                            // Double needs no conversion, so the bytes go straight into the
                            // caller's array.
                            ReadDataFromFile<double>(_binaryFileStream, data);
                            break;
                        default:
                            throw new NotImplementedException("Data type : " + _analogWaveformFile.DataType.ToString());
                    }
                    break;

                default:
                    throw new NotImplementedException(_fileFormat.ToString());
            }
            // Applies value * Scale + Offset per channel, so a raw Int16 of 1000 with Scale 0.001
            // and Offset 0.5 becomes 1.5; Channels must have an entry for every column of data.
            if (scaleEnabled)
            {
                for (int col = 0; col < numOfChannel; ++col)
                {
                    double offset = _analogWaveformFile.Channels[col].Offset;
                    double scale = _analogWaveformFile.Channels[col].Scale;
                    for (int row = 0; row < numOfSample; ++row)
                    {
                        data[row, col] = data[row, col] * scale + offset;
                    }
                }
            }
        }

        public void SetFilePosition(long position)
        {
            switch (_fileFormat)
            {
                case AnalogWaveformFileFormat.JYAnalogWaveformFile:
                    _analogWaveformFile.SetFilePosition(position);
                    break;
                case AnalogWaveformFileFormat.BinaryFile:
                    // Position counts samples across all channels: with Int16 data and 4 channels
                    // one sample is 8 bytes, so position 10 with DataStartOffset 512 seeks to byte
                    // 592.
                    _binaryFileStream.Seek(_binaryFileParam.DataStartOffset +
                        CalcNumOfBytePerSample(_analogWaveformFile) * position, SeekOrigin.Begin);
                    break;
                default:
                    throw new NotImplementedException(_fileFormat.ToString());
            }
        }

        public long GetFilePosition()
        {
            switch (_fileFormat)
            {
                case AnalogWaveformFileFormat.JYAnalogWaveformFile:
                    return _analogWaveformFile.GetFilePosition();
                case AnalogWaveformFileFormat.BinaryFile:
                    // Inverse of SetFilePosition; integer division drops a partly read sample, so
                    // byte 597 with the values above gives (597 - 512) / 8 = 10.
                    return (_binaryFileStream.Position - _binaryFileParam.DataStartOffset) /
                            CalcNumOfBytePerSample(_analogWaveformFile);
                default:
                    throw new NotImplementedException(_fileFormat.ToString());
            }
        }

        private int CalcNumOfBytePerSample(AnalogWaveformFile waveformFile)
        {
            // Bytes per element times the channel count gives the size of one sample across all
            // channels.
            return AnalogWaveformFile.GetBytesPerElement(_analogWaveformFile.DataType) * _analogWaveformFile.NumberOfChannels;
        }

        //读取二进制波形文件中的数据直至当前传递的数组对象的数据读写完
        private void ReadDataFromFile<T>(FileStream fs, T[,] t)
        {
            // Reading t[0, 0] requires t to hold at least one element; an empty data array throws
            // here.
            int sizeOfElement = System.Runtime.InteropServices.Marshal.SizeOf<T>(t[0, 0]);
            int numOfByteToRead = t.Length * sizeOfElement;
            if (_reusedReadBuffer.Length != numOfByteToRead)
                _reusedReadBuffer = new byte[numOfByteToRead];
            // Stream.Read may return fewer bytes than requested, so it is repeated until the block
            // is full or the file ends; any part of the buffer left unfilled is zeroed.
            int numOfByteRead = 0;
            while (numOfByteRead < numOfByteToRead)
            {
                int n = fs.Read(_reusedReadBuffer, numOfByteRead, numOfByteToRead - numOfByteRead);
                if (n <= 0)
                    break;
                numOfByteRead += n;
            }
            Array.Clear(_reusedReadBuffer, numOfByteRead, numOfByteToRead - numOfByteRead);
            // BlockCopy fills the 2-D array in row-major order, so the file must interleave
            // channels within each sample (s0c0, s0c1, s1c0, ...) in the machine's native byte
            // order; a 1000 by 2 Int16 block is 4000 bytes.
            Buffer.BlockCopy(_reusedReadBuffer, 0, t, 0, numOfByteToRead);
        }
    }
}
