/*
 * Moves simulated samples out of the per-channel queues that Start fills and, in record mode,
 * streams them to a binary file. The ReadData overloads dequeue from _dataBuffer, where each queue
 * shares its index with its generator and channel, into a caller buffer, and then lower
 * AvailableSamples. For record mode, Start creates the file, sets RecordDoing and starts
 * WriteFileThread. That thread polls AvailableSamples, reads each full SamplesToAcquire block into
 * _previewBuffer through the 2-D ReadData, converts it to RecordDataType and appends it to the
 * file. It stops when a finite target length is reached or when Stop clears RecordDoing, then
 * closes the file; GetRecordPreviewData copies out the latest block.
 */
using System;
using System.Threading;
using System.IO;

namespace RenbeTec.DevicePlugin.DAQSim
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using Common;

    public sealed partial class DAQSimAITask
    {

        #region Read Data Methods
        /// <summary>
        /// 读取AI数据Interleaved 模式
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="samplesPerChannel"></param>
        /// <param name="timeout"></param>
        public void ReadData(ref double[] buf, int samplesPerChannel, int timeout = 10000)
        {
            // Any exception in the copy loop only sets this flag; it is rethrown below as a plain
            // ReadDataFailed, so the original exception does not reach the caller.
            int digRetVals = 0;

            // The buffer must hold samplesPerChannel values for every channel: 3 channels at 100
            // samples need at least 300 elements.
            if (buf.Length < samplesPerChannel * Channels.Count)
            {
                throw new Exception("Invalid UserDataBuffer");
            }

            // Reading requires Start to have run and Stop not to have been called since.
            if (_aiStarted == false)
            {
                throw new Exception("AITask Has Not Started");
            }
            try
            {
                var bufIndex = 0;

                // Each channel starts at its own samplesPerChannel slot. If a queue runs dry, the
                // rest of that channel's slots are left as they are.
                foreach (var gen in _generators)
                {
                    // A generator's IndexOf position is also its queue's index in _dataBuffer;
                    // with 100 samples per channel, channel 2 writes from element 200.
                    bufIndex = _generators.IndexOf(gen) * samplesPerChannel;
                    for (int j = 0; j < samplesPerChannel; j++)
                    {
                        if (_dataBuffer[_generators.IndexOf(gen)].Count > 0)
                        {
                            // Values are copied exactly as generated, without clamping to the
                            // channel range, unlike in the 2-D overload.
                            _dataBuffer[_generators.IndexOf(gen)].TryDequeue(out buf[bufIndex]);
                            bufIndex++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                digRetVals = 1;
            }
            if (digRetVals != 0)
            {
                throw new Exception("ReadDataFailed");
            }

            // The count goes down by what was asked for, but never below zero.
            AvailableSamples -= Math.Min(AvailableSamples, (ulong)samplesPerChannel);
        }

        /// <summary>
        /// samplesPerChannel comes from integer division: a 250-element buffer over 3 channels
        /// reads 83 per channel, and the one leftover element is not written.
        /// </summary>
        public void ReadData(ref double[] buf, int timeOut = 10000)
        {
            ReadData(ref buf, buf.Length / Channels.Count, timeOut);
        }


        /// <summary>
        /// Rows are samples and columns are channels, so GetLength(0) is the per-channel count; a
        /// [100,4] buffer reads 100 per channel.
        /// </summary>
        public void ReadData(ref double[,] buf, int timeOut = 10000)
        {
            ReadData(ref buf, buf.GetLength(0), timeOut);
        }
        /// <summary>
        /// 读取AI数据NonInterleaved 模式
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="samplesPerChannel"></param>
        /// <param name="timeout"></param>
        public void ReadData(ref double[,] buf, int samplesPerChannel, int timeout = 10000)
        {
            int digRetVals = 0;
            if (_aiStarted == false)
            {
                throw new Exception("AITask Has Not Started");
            }
            if (buf.Length < samplesPerChannel * Channels.Count)
            {
                throw new Exception("Invalid UserDataBuffer");
            }
            try
            {
                // The loops run over the buffer's own dimensions: dimension 1 selects the channel
                // and its queue, dimension 0 the sample row.
                var channelIndex = buf.GetLength(1);
                var dataIndex = buf.GetLength(0);

                for (var i = 0; i < channelIndex; i++)
                {
                    for (var j = 0; j < dataIndex; j++)
                    {
                        if (_dataBuffer[i].Count > 0)
                        {
                            double dt;
                            _dataBuffer[i].TryDequeue(out dt);
                            // Each sample is clamped to plus or minus its channel's Range; with
                            // Range 10, 12.3 is stored as 10 and -11 as -10.
                            buf[j, i] = Math.Max(Math.Min(dt, Channels[i].Range), -Channels[i].Range);
                        }
                        else
                        {
                            // An empty queue ends only this channel's loop; the rest of that
                            // column keeps whatever it held before.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                digRetVals = 1;
            }
            if (digRetVals != 0)
            {
                throw new Exception("ReadDataFailed");
            }

            // The count goes down by what was asked for, but never below zero, as in the 1-D
            // overload.
            AvailableSamples -= Math.Min(AvailableSamples, (ulong)samplesPerChannel);
        }


        /// <summary>
        /// 读单点数据
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public void ReadSinglePoint(ref double[] buffer)
        {
            // Always throws, whatever is passed in.
            throw new Exception("SampeleModeParameterInvalid");
        }
        #endregion

        #region 数据记录相关内容
        ulong _WriteDateLength;  //记录数据长度（单位：采样点个数）
        ulong _RecordDataLength; //保存文件长度（单位：采样点个数），根据录制时长和采样率决定
        /// <summary>
        /// Loop flag for WriteFileThread: Start sets it, and it is cleared by Stop or by the thread
        /// itself once a finite recording is complete. GetRecordStatus reports its inverse as the
        /// done flag.
        /// </summary>
        bool RecordDoing;

        /// <summary>
        /// CreateRecordFile opens these before the writer thread starts, and CloseRecordFile closes
        /// them when that thread finishes.
        /// </summary>
        FileStream _fs;
        BinaryWriter _wt;
        Thread _thdWriteDataFile;

        /// <summary>
        /// Create truncates a file already at the path, so no old bytes are left after the
        /// recording.
        /// </summary>
        private int CreateRecordFile()
        {
            _fs = new FileStream(Record.FilePath, FileMode.Create);
            _wt = new BinaryWriter(_fs);
            return 0;
        }
        //写文件数据的线程
        private void WriteFileThread()
        {
            // The conversion array and byte buffer are sized once from SamplesToAcquire and
            // Channels.Count, to match _previewBuffer as Start allocated it; Int16 with 100
            // samples and 4 channels gives 100*4*2 = 800 bytes.
            SByte[,] sbyteData = null;
            Int16[,] int16Data = null;
            Int32[,] int32Data = null;
            float[,] floatData = null;
            byte[] byteData;
            switch (RecordDataType)
            {
                case DataType.Int8:
                    byteData = new byte[SamplesToAcquire * Channels.Count];
                    sbyteData = new SByte[SamplesToAcquire, Channels.Count];
                    break;
                case DataType.Int16:
                    byteData = new byte[SamplesToAcquire * Channels.Count * 2];
                    int16Data = new Int16[SamplesToAcquire, Channels.Count];
                    break;
                case DataType.Int32:
                    byteData = new byte[SamplesToAcquire * Channels.Count * 4];
                    int32Data = new Int32[SamplesToAcquire, Channels.Count];
                    break;
                case DataType.Float:
                    byteData = new byte[SamplesToAcquire * Channels.Count * 4];
                    floatData = new float[SamplesToAcquire, Channels.Count];
                    break;
                // Double has no conversion array because _previewBuffer is copied byte for byte;
                // the default branch sizes the buffer the same way.
                case DataType.Double:
                    byteData = new byte[SamplesToAcquire * Channels.Count * 8];
                    break;
                default:
                    byteData = new byte[SamplesToAcquire * Channels.Count * 8];
                    break;

            }


            ulong dpNum = 0;
            while (RecordDoing)
            {
                // The producer raises this count by SamplesToAcquire per block, so each pass waits
                // until a full block is ready before reading.
                dpNum = AvailableSamples;
                if (Record.Mode == RecordMode.Finite)
                {
                    if (dpNum >= (ulong)SamplesToAcquire)
                    {
                        //读取AI采集卡的数据
                        ReadData(ref _previewBuffer, 10000);
                        //记录数据
                        switch (RecordDataType)
                        {
                            case DataType.Int8:
                                for (int i = 0; i < sbyteData.GetLength(0); i++)
                                {
                                    for (int j = 0; j < sbyteData.GetLength(1); j++)
                                    {
                                        // Maps plus or minus Range onto the full signed 8-bit
                                        // scale and truncates toward zero; with Range 10, 5.0
                                        // gives 63 and -9.99 gives -126. ReadData has already
                                        // clamped to Range, so results stay within plus or minus
                                        // 127.
                                        sbyteData[i, j] = (SByte)Math.Truncate(_previewBuffer[i, j] / Channels[j].Range * INT_8_SCALE_SIZE);
                                    }
                                }

                                // BlockCopy writes the row-major [sample, channel] array as raw
                                // bytes, so the file holds channels interleaved per sample (s0c0,
                                // s0c1, ..., s1c0, ...) in native byte order.
                                Buffer.BlockCopy(sbyteData, 0, byteData, 0, byteData.Length);
                                break;
                            case DataType.Int16:
                                for (int i = 0; i < int16Data.GetLength(0); i++)
                                {
                                    for (int j = 0; j < int16Data.GetLength(1); j++)
                                    {
                                        int16Data[i, j] = (Int16)Math.Truncate(_previewBuffer[i, j] / Channels[j].Range * INT_16_SCALE_SIZE);
                                    }
                                }

                                Buffer.BlockCopy(int16Data, 0, byteData, 0, byteData.Length);
                                break;
                            case DataType.Int32:
                                for (int i = 0; i < int32Data.GetLength(0); i++)
                                {
                                    for (int j = 0; j < int32Data.GetLength(1); j++)
                                    {
                                        int32Data[i, j] = (Int32)Math.Truncate(_previewBuffer[i, j] / Channels[j].Range * INT_32_SCALE_SIZE);
                                    }
                                }

                                Buffer.BlockCopy(int32Data, 0, byteData, 0, byteData.Length);
                                break;
                            case DataType.Float:
                                for (int i = 0; i < floatData.GetLength(0); i++)
                                {
                                    for (int j = 0; j < floatData.GetLength(1); j++)
                                    {
                                        // Float keeps the values as they are, without range
                                        // scaling.
                                        floatData[i, j] = (float)_previewBuffer[i, j];
                                    }
                                }

                                Buffer.BlockCopy(floatData, 0, byteData, 0, byteData.Length);

                                break;
                            case DataType.Double:
                                Buffer.BlockCopy(_previewBuffer, 0, byteData, 0, byteData.Length);
                                break;
                        }

                        // If a whole block still fits in the target length, it is written in full;
                        // otherwise only the remaining samples are written and recording ends.
                        if (_RecordDataLength - _WriteDateLength >= (ulong)SamplesToAcquire)
                        {
                            WriteDataToFile(byteData, 0, byteData.Length);
                            _WriteDateLength += (ulong)SamplesToAcquire;
                        }
                        else
                        {
                            // Bytes to write = remaining samples x channels x element size; with
                            // 30 samples left, 4 channels and Int16 that is 30*4*2 = 240 bytes.
                            // Because rows are contiguous, these are exactly the first 30 rows of
                            // the block.
                            switch (RecordDataType)
                            {
                                case DataType.Int8:
                                    WriteDataToFile(byteData, 0, (int)(_RecordDataLength - _WriteDateLength) * Channels.Count);
                                    break;
                                case DataType.Int16:
                                    WriteDataToFile(byteData, 0, (int)(_RecordDataLength - _WriteDateLength) * Channels.Count * 2);
                                    break;
                                case DataType.Int32:
                                    WriteDataToFile(byteData, 0, (int)(_RecordDataLength - _WriteDateLength) * Channels.Count * 4);
                                    break;
                                case DataType.Float:
                                    WriteDataToFile(byteData, 0, (int)(_RecordDataLength - _WriteDateLength) * Channels.Count * 4);
                                    break;
                                case DataType.Double:
                                    WriteDataToFile(byteData, 0, (int)(_RecordDataLength - _WriteDateLength) * Channels.Count * 8);
                                    break;
                                default:
                                    WriteDataToFile(byteData, 0, (int)(_RecordDataLength - _WriteDateLength) * Channels.Count * 8);
                                    break;
                            }

                            // Ends the loop from inside the thread and sets the written count to
                            // the target, so GetRecordStatus reports done at the full length.
                            RecordDoing = false;
                            _WriteDateLength = _RecordDataLength;
                        }
                    }
                    else
                    {
                        // Polling interval while the next block is not yet ready.
                        Thread.Sleep(50);
                    }
                }
                else
                {
                    //追加记录模式
                    if (dpNum >= (ulong)SamplesToAcquire)
                    {
                        //读取AI采集卡的数据
                        ReadData(ref _previewBuffer, 10000);
                        //记录数据
                        switch (RecordDataType)
                        {
                            case DataType.Int8:
                                for (int i = 0; i < sbyteData.GetLength(0); i++)
                                {
                                    for (int j = 0; j < sbyteData.GetLength(1); j++)
                                    {
                                        // Scaled as in the finite mode above.
                                        sbyteData[i, j] = (SByte)Math.Truncate(_previewBuffer[i, j] / Channels[j].Range * INT_8_SCALE_SIZE);
                                    }
                                }
                                Buffer.BlockCopy(sbyteData, 0, byteData, 0, byteData.Length);
                                break;
                            case DataType.Int16:
                                for (int i = 0; i < int16Data.GetLength(0); i++)
                                {
                                    for (int j = 0; j < int16Data.GetLength(1); j++)
                                    {
                                        int16Data[i, j] = (Int16)Math.Truncate(_previewBuffer[i, j] / Channels[j].Range * INT_16_SCALE_SIZE);
                                    }
                                }
                                Buffer.BlockCopy(int16Data, 0, byteData, 0, byteData.Length);
                                break;
                            case DataType.Int32:
                                for (int i = 0; i < int32Data.GetLength(0); i++)
                                {
                                    for (int j = 0; j < int32Data.GetLength(1); j++)
                                    {
                                        int32Data[i, j] = (Int32)Math.Truncate(_previewBuffer[i, j] / Channels[j].Range * INT_32_SCALE_SIZE);
                                    }
                                }
                                Buffer.BlockCopy(int32Data, 0, byteData, 0, byteData.Length);
                                break;
                            case DataType.Float:
                                for (int i = 0; i < floatData.GetLength(0); i++)
                                {
                                    for (int j = 0; j < floatData.GetLength(1); j++)
                                    {
                                        floatData[i, j] = (float)_previewBuffer[i, j];
                                    }
                                }
                                Buffer.BlockCopy(floatData, 0, byteData, 0, byteData.Length);
                                break;
                            case DataType.Double:
                                Buffer.BlockCopy(_previewBuffer, 0, byteData, 0, byteData.Length);
                                break;
                        }

                        // Append mode writes every block without a length cap and runs until Stop
                        // clears RecordDoing.
                        WriteDataToFile(byteData, 0, byteData.Length);
                        _WriteDateLength += (ulong)SamplesToAcquire;
                    }
                    else
                    {
                        Thread.Sleep(50);
                    }
                }

            }

            // The file is closed on this thread after the loop, which is why Stop waits for the
            // thread to finish.
            CloseRecordFile();
            byteData = null;
            System.GC.Collect();
        }
        private int WriteDataToFile(byte[] data, int index, int count)
        {

            if (data == null)
            {
                throw new ArgumentException("data parameter cannot be null!");
            }

            _wt.Write(data, index, count);//会自动往后面追加数据

            return 0;
        }

        private int CloseRecordFile()
        {
            // Closing the writer first flushes anything it holds into the stream before the stream
            // is closed.
            _wt.Close();
            _fs.Close();
            return 0;
        }
        #endregion



        /// <summary>
        /// Start allocates this in record mode as [SamplesToAcquire, Channels.Count], and each
        /// recorder read overwrites it.
        /// </summary>
        double[,] _previewBuffer;//PreviewBuffer使用非交叉存储的模式



        /// <summary>
        /// 当WinDAQ.AI.Mode = RecordMode时，调用
        /// 非叉排列
        /// timeout:设备不支持超时设定
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="timeout"></param>

        public void GetRecordPreviewData(ref double[,] buf, int timeout = -1)
        {
            // Element count over channel count gives the row count; a [100,4] buffer gives 400/4 =
            // 100, which must equal SamplesToAcquire.
            GetRecordPreviewData(ref buf, buf.Length / Channels.Count, timeout);
        }
        public void GetRecordPreviewData(ref double[,] buf, int samplesPerChannel, int timeout)
        {
            if (Mode != AIMode.Record)
            {
                throw new Exception("OnlySupportRecordMode。");
            }

            if (samplesPerChannel != SamplesToAcquire)
            {
                throw new Exception("Given buffers' length is not match the value which is SamplesToAcquire");
            }
            if (_aiStarted == false)
                throw new Exception("TaskHasNotStarted!");
            if (samplesPerChannel <= 0)
                throw new Exception("ReadPointInvalid。");

            // The buffer must have at least SamplesToAcquire rows and one column per channel.
            if (buf.GetLength(0) < samplesPerChannel || buf.GetLength(1) < Channels.Count)
                throw new Exception("InvalidUserDataBuffer!");

            // Array.Copy treats both 2-D arrays as flat row-major sequences and copies buf.Length
            // elements, so a [SamplesToAcquire, Channels.Count] buffer receives the block laid out
            // exactly as in _previewBuffer.
            Array.Copy(_previewBuffer, buf, buf.Length);
        }



    }
}
