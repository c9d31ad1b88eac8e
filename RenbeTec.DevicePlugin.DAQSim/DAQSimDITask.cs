/*
 * Simulates a digital-input acquisition task whose block data comes from a nested simulated output
 * device. Channels are registered by port number. Start checks the port-enable mask, hands the
 * channel list to the device so it can map buffer columns to ports, and starts a stopwatch that
 * paces AvailableSamples. ReadData then fills a samples-by-channels byte block, either with random
 * bytes held for several rows or with hex pattern sequences parsed from text. The row counter,
 * held values and pattern positions carry over between reads until Stop resets them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public sealed partial class DAQSimDITask
    {
        /// <summary>
        /// Start rejects an enable mask whose length differs from this count.
        /// </summary>
        public const int PortCount = 4;
        public SimulationDODevice SimDODevice { get; private set; }
        /// <summary>
        /// _isStart gates every read. _availableSamples is set by the AvailableSamples getter and
        /// cleared by ReadData. _timeIntervalEachAcq is the milliseconds per block, and
        /// _lastAcqTime is the stopwatch reading at which the current block window began.
        /// </summary>
        bool _isStart = false;
        ulong _availableSamples = 0;
        double _timeIntervalEachAcq = 0;
        TimeSpan _lastAcqTime;
        Stopwatch _stopwatch = new Stopwatch();

        /// <summary>
        /// boardNum is not stored. Each task builds its own simulated device, so devices are shared
        /// only when the task object itself is shared.
        /// </summary>
        public DAQSimDITask(object boardNum) 
        {
            this.Channels = new List<DIChannel>();
            SimDODevice = new SimulationDODevice();
        }
        public void AddChannel(int portNum)
        {
            this.Channels.Add(new DIChannel(portNum));
        }
        /// <summary>
        /// Returns silently, leaving buf untouched, when the task is not started or buf does not
        /// have one slot per channel. Otherwise each slot gets an independent random true/false
        /// from a fresh Random; the simulated device is not used here.
        /// </summary>
        public void ReadSinglePoint(ref bool[] buf)
        {
            if (!_isStart)
            {
                return;
            }
            if (buf.Length != Channels.Count)
            {
                return;
            }
            var rnd = new Random();
            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = rnd.Next(0, 2) == 1;
            }
        }
        /// <summary>
        /// -1 clears every channel. Any other value removes all channels with that port, duplicates
        /// included.
        /// </summary>
        public void RemoveChannel(int portNum)
        {
            if (portNum == -1)
            {
                this.Channels.Clear();
                return;
            }
            this.Channels.RemoveAll(t => t.PortNum == portNum);
        }
        /// <summary>
        /// Only the buffer's shape matters: the device fills every row of dataBuffer, and
        /// samplesToAcquire and timeOut are not consulted. Clearing _availableSamples afterwards
        /// means the next poll reports 0 until another interval passes.
        /// </summary>
        public void ReadData(ref byte[,] dataBuffer, uint samplesToAcquire, int timeOut = 10000)
        {
            if (!_isStart || SimDODevice == null) { throw new Exception("Task is Not Started!"); }
            SimDODevice.GenerateDigitalSignals(ref dataBuffer);
            _availableSamples = 0;
        }
        /// <summary>
        /// Interleaved form of the read above: samples one after another, one byte per channel.
        /// </summary>
        public void ReadData(ref byte[] dataBuffer, uint samplesToAcquire, int timeOut = 10000)
        {
            // Rows are bytes divided by channel count; for example, 10 bytes with 2 channels gives
            // a 5x2 block. A leftover byte is not written, and zero channels throws
            // DivideByZeroException. BlockCopy flattens the row-major block, so the channel bytes
            // of each sample end up adjacent.
            var block = new byte[dataBuffer.Length / Channels.Count, Channels.Count];
            ReadData(ref block, samplesToAcquire, timeOut);
            Buffer.BlockCopy(block, 0, dataBuffer, 0, block.Length);
        }
        /// <summary>
        /// The channel list is declared to the device here, so channels must be added before Start.
        /// Because the device keeps its first mapping until its own Stop, changing channels
        /// requires Stop and then Start.
        /// </summary>
        public void Start()
        {
            if (SimDODevice.EnablePorts == null || SimDODevice.EnablePorts.Length != PortCount)
            {
                throw new Exception($"Enable Ports Not Set Correctly, Must be {PortCount} Ports");
            }
            SimDODevice.DeclareAcqChannel(Channels);
            // Milliseconds per block: SampleRate 1000 with SamplesToAcquire 100 gives 1000 / 10 =
            // 100 ms. SamplesToAcquire 0 gives an infinite quotient and an interval of 0. If both
            // are 0 the interval is NaN, the comparison in AvailableSamples is never true, and it
            // stays 0.
            _timeIntervalEachAcq = 1000 / (SampleRate / SamplesToAcquire);
            // After a Stop, Stopwatch.Start resumes rather than resets. The baseline is therefore
            // taken from Elapsed instead of assuming zero.
            _stopwatch.Start();
            _lastAcqTime = _stopwatch.Elapsed;
            _availableSamples = 0;
            _isStart = true;
        }
        public void Stop()
        {
            _stopwatch.Stop();
            SimDODevice.Stop();
            _isStart=false;
        }
        public List<DIChannel> Channels { get; }
        /// <summary>
        /// Reading this property has side effects. Once more than one interval has passed since the
        /// last window, it starts a new window and reports SamplesToAcquire + 1; for example, 100
        /// reports 101. The value then stays until ReadData clears it.
        /// </summary>
        public ulong AvailableSamples 
        { 
            get 
            {
                var time = _stopwatch.Elapsed;
                if ((time-_lastAcqTime).TotalMilliseconds > _timeIntervalEachAcq)
                {
                    _lastAcqTime = time;
                    _availableSamples = (ulong)SamplesToAcquire+1; 
                }
                return _availableSamples;
            
            }
        }
        public int SamplesToAcquire { get; set; }
        public double SampleRate { get; set; }
        public DIMode Mode { get; set; }
        public enum SimDigitalWaveType
        {
            Random,
            Pattern
        }
        /// <summary>
        /// Produces the byte each acquisition column sees, one byte per port. The port-enable mask,
        /// wave type and, for Pattern, SignalBuffer must be set before the task's Start declares
        /// the channels.
        /// </summary>
        public class SimulationDODevice
        {
            public const int PortCount = 4;
            /// <summary>
            /// Each generated value is held for this many consecutive rows, 10 by default.
            /// </summary>
            public int OneDigitalSignalLength { get; set; } = 10;
            public bool IsStart { get; private set; }
            private bool[] _enablePorts = new bool[PortCount];
            public SimDigitalWaveType WaveType { get; set; }
            /// <summary>
            /// The fixed seed makes random-mode values repeat identically for each new device on
            /// the same runtime.
            /// </summary>
            public Random Random { get; set; } = new Random(0);

            /// <summary>
            /// Row i is the byte sequence for port i; only rows of enabled ports are read.
            /// </summary>
            public byte[][] SignalBuffer;
            private byte[][] _signalBufferEachAOPort = new byte[PortCount][];
            private int _generatedPoint;
            private int[] _currentPatternSignalIndex = new int[PortCount];
            private byte[] _lastDigitalValue;

            /// <summary>
            /// Maps a buffer column index to a port number; it is filled by DeclareUpdate and
            /// emptied by Stop.
            /// </summary>
            private Dictionary<int, int> AcqBuffToDOCh = new Dictionary<int, int>();
            private bool _isAcqDeclared = false;
            private List<DIChannel> _AcqChannels;

            public bool[] EnablePorts
            {
                get
                { return _enablePorts; }
                set
                {
                    // A mask of any length other than PortCount is rejected. A null value throws
                    // on the length check.
                    if (value.Length != PortCount)
                    {
                        throw new Exception($"Enable Operation Not {PortCount} Ports");
                    }
                    _enablePorts = value;
                }
            }

            /// <summary>
            /// Throws until DeclareAcqChannel has run since construction or the last Stop. The
            /// output's column count must not exceed the number of mapped columns, or the
            /// dictionary lookup throws.
            /// </summary>
            public void GenerateDigitalSignals(ref byte[,] output)
            {
                if (!_isAcqDeclared)
                {
                    throw new Exception("Acq Channels Not Declared: 未完成采集通道到输出通道的映射");
                }
                switch (WaveType)
                {
                    case SimDigitalWaveType.Random:
                        GenerateRandomDigitalSignals(ref output);
                        break;
                    case SimDigitalWaveType.Pattern:
                        GeneratePatternDigitalSignals(ref output);
                        break;
                }
            }
            /// <summary>
            /// The first call after a Stop seeds the held values: a random byte from 0 to 255 for
            /// each enabled port and 0 for each disabled one.
            /// </summary>
            private void GenerateRandomDigitalSignals(ref byte[,] output)
            {
                if (_lastDigitalValue == null)
                {
                    _lastDigitalValue = new byte[PortCount];
                    for (int i = 0; i < EnablePorts.Length; ++i)
                    {
                        if (EnablePorts[i])
                            _lastDigitalValue[i] = (byte)Random.Next(0, 256);
                        else
                            _lastDigitalValue[i] = 0;
                    }
                }
                for (int i = 0; i < output.GetLength(0); ++i)
                {
                    // _generatedPoint counts rows since the last change and persists across calls.
                    // With the default length 10, rows 0–9 share one set of values and row 10
                    // draws new ones, even when the 10 rows span two reads.
                    if (_generatedPoint >= OneDigitalSignalLength)
                    {
                        for (int p = 0; p < EnablePorts.Length; ++p)
                        {
                            if (EnablePorts[p])
                                _lastDigitalValue[p] = (byte)Random.Next(0, 256);
                            else
                                _lastDigitalValue[p] = 0;
                        }
                        _generatedPoint = 0;;
                    }
                    _generatedPoint++;
                    for (int j = 0; j < output.GetLength(1); ++j)
                    {
                        // Column j reads the port that DeclareUpdate assigned to it, so two
                        // columns mapped to the same port get the same byte.
                        output[i, j] = (_lastDigitalValue[AcqBuffToDOCh[j]]);
                    }
                }
            }
            /// <summary>
            /// Each port steps through its sequence, holding each entry for OneDigitalSignalLength
            /// rows and wrapping at the end. For example, {01,02,03} with length 10 gives rows 0–9
            /// = 01, 10–19 = 02, 20–29 = 03, and row 30 = 01 again.
            /// </summary>
            private void GeneratePatternDigitalSignals(ref byte[,] output)
            {
                for (int i = 0; i < output.GetLength(0); ++i)
                {
                    if (_generatedPoint >= OneDigitalSignalLength)
                    {
                        _generatedPoint = 0;
                        for (int j = 0; j < _currentPatternSignalIndex.Length; ++j)
                        {
                            // All ports advance together, each wrapping at its own length. An
                            // empty sequence makes the modulo throw DivideByZeroException.
                            _currentPatternSignalIndex[j] = (_currentPatternSignalIndex[j] + 1) % _signalBufferEachAOPort[j].Length;
                        }
                    }
                    for (int j = 0; j < output.GetLength(1); ++j)
                    {
                        output[i, j] = _signalBufferEachAOPort[AcqBuffToDOCh[j]][_currentPatternSignalIndex[AcqBuffToDOCh[j]]];
                    }
                    ++_generatedPoint;
                }
            }

            /// <summary>
            /// The list reference is stored on every call, but the mapping is built only on the
            /// first call after construction or Stop. Later calls do not remap until Stop clears
            /// the flag.
            /// </summary>
            public void DeclareAcqChannel(List<DIChannel> Channels)
            {
                _AcqChannels = Channels;
                if (_isAcqDeclared)
                    return;
                DeclareUpdate();
                _isAcqDeclared = true;
            }
            /// <summary>
            /// Column i maps to the i-th smallest port number of the declared channels. Channels
            /// added as ports 3 then 1 give column 0 → port 1 and column 1 → port 3.
            /// </summary>
            public void DeclareUpdate()
            {
                var arr = new int[_AcqChannels.Count];
                for (int i = 0; i < _AcqChannels.Count; i++)
                {
                    arr[i] = _AcqChannels[i].PortNum;
                }
                Array.Sort(arr);
                AcqBuffToDOCh.Clear();
                for (int i = 0; i < arr.Length; i++)
                {
                    AcqBuffToDOCh[i] = arr[i];
                }
                // Pattern mode needs SignalBuffer at declaration time, and every pattern position
                // restarts at its first entry here.
                if (WaveType == SimDigitalWaveType.Pattern)
                {
                    if (SignalBuffer == null)
                    {
                        throw new Exception("No input Signal");
                    }
                    // 设置采集我用AO上的端口中的数据
                    _currentPatternSignalIndex = new int[PortCount];
                    _signalBufferEachAOPort = new byte[PortCount][];
                    for (int i = 0; i < PortCount; ++i)
                    {
                        _currentPatternSignalIndex[i] = 0;
                        // A disabled port gets a one-byte zero sequence, so it reads 0 and its
                        // modulo step is safe.
                        if (EnablePorts[i])
                            _signalBufferEachAOPort[i] = SignalBuffer[i];
                        else
                            _signalBufferEachAOPort[i] = new byte[1];
                    }
                }
            }
            /// <summary>
            /// Restarting runs Stop first, so held values, row count and channel mapping are reset.
            /// </summary>
            public void Start()
            {
                if (IsStart)
                    Stop();

                IsStart = true;
            }
            /// <summary>
            /// After this the device must be redeclared before it can generate again. Random mode
            /// picks new held values on the next read, continuing the seeded sequence rather than
            /// reseeding it.
            /// </summary>
            public void Stop()
            {
                IsStart = false;
                _generatedPoint = 0;
                _lastDigitalValue = null;
                AcqBuffToDOCh.Clear();
                _isAcqDeclared = false;
            }
            /// <summary>
            /// Each string is parsed as base-16, so "FF" → 255 and "1A" → 26. A null input returns
            /// null. Non-hex text or values above FF throw, and the exception propagates to the
            /// caller.
            /// </summary>
            public static byte[][] ParseSignalStringToByte(string[][] signal)
            {
                if (signal == null)
                {
                    return null;
                }
                try
                {
                    var res = new byte[signal.Length][];
                    for (int i = 0; i < signal.Length; ++i)
                    {
                        res[i] = new byte[signal[i].Length];
                        for (int j = 0; j < res[i].Length; ++j)
                        {
                            res[i][j] = Convert.ToByte(signal[i][j], 16);
                        }
                    }
                    return res;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            public static byte[][] ParseSignalStringToByte(string signal)
            {
                return ParseSignalStringToByte(SplitString(signal));
            }
            public static byte[][] ParseSignalStringToByte(string[] signal)
            {
                return ParseSignalStringToByte(SplitString(signal));
            }
            /// <summary>
            /// Splits text into lines on CR or LF, skipping blank lines. Each line splits on commas
            /// with blanks dropped, so "01, 02,\r\n0A" becomes [["01","02"],["0A"]], one row per
            /// port. Null or empty text returns null.
            /// </summary>
            private static string[][] SplitString(string inputString)
            {
                if (string.IsNullOrEmpty(inputString))
                {
                    return null;
                }

                return inputString.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                                  .Select(line =>
                                      line.Split(',')
                                          .Select(s => s.Trim())
                                          .Where(s => !string.IsNullOrEmpty(s))
                                          .ToArray())
                                  .ToArray();
            }
            /// <summary>
            /// Each array element is treated as one line, with the same comma handling as the
            /// string overload; a null array returns null.
            /// </summary>
            private static string[][] SplitString(string[] inputString)
            {
                if (inputString == null)
                {
                    return null;
                }

                return inputString.Select(line =>
                                      line.Split(',')
                                          .Select(s => s.Trim())
                                          .Where(s => !string.IsNullOrEmpty(s))
                                          .ToArray())
                                  .ToArray();
            }
        }
    }
}
