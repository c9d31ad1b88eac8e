/*
 * Simulates an analog-input task. Start builds one SineWaveGenerator and one concurrent queue per
 * channel; a background task then fills the queues with blocks of SamplesToAcquire samples and
 * raises AvailableSamples for each block. Continuous and Record modes repeat this every
 * SamplesToAcquire / SampleRate seconds and cap each queue at ten blocks, while Finite mode
 * produces a single block. Record mode also starts the file-writing thread. Stop waits for that
 * writer in Record mode and then cancels the producer through _cts; the producer and
 * RefreshSignalGenerationParam both lock _generators while touching the generators.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace RenbeTec.DevicePlugin.DAQSim
{
    using Common;

    public sealed partial class DAQSimAITask
    {
        #region Fields

        /// <summary>
        /// Index i in _generators, _dataBuffer and Channels refers to the same channel; Start
        /// rebuilds both lists in Channels order.
        /// </summary>
        private List<SineWaveGenerator> _generators;
        private List<ConcurrentQueue<double>> _dataBuffer;
        private Task _startTask;
        /// <summary>
        /// ReadData and GetRecordPreviewData throw while this is false; Start sets it and Stop
        /// clears it.
        /// </summary>
        private bool _aiStarted;
        /// <summary>
        /// Adds up the random start offsets of Finite runs so each run starts at a different phase;
        /// RefreshSignalGenerationParam resets it to 0.
        /// </summary>
        private double finitePhaseIncreaseCache;

        /// <summary>
        /// Start replaces this when it is missing or cancelled; Stop cancels it, disposes it and
        /// sets it to null.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        /// <summary>
        /// Reads _cts.Token directly, so it must only be read while _cts is non-null.
        /// </summary>
        private CancellationToken _cancelToken
        {
            get { return _cts.Token; }
        }

        private Random _r = new Random();

        /// <summary>
        /// Full-scale integer values that the recorder maps plus or minus Range onto.
        /// </summary>
        public const double INT_16_SCALE_SIZE = 32767d;
        public const double INT_32_SCALE_SIZE = 2147483647d;
        public const double INT_8_SCALE_SIZE = 127d;

        #endregion

        #region Constructors

        /// <summary>
        /// Defaults are continuous mode, 1000 Hz and 100-sample blocks with no channels; channels
        /// must be added before Start for any data to be produced.
        /// </summary>
        public DAQSimAITask()
        {
            Mode = AIMode.Continuous;
            SampleRate = 1000;
            AvailableSamples = 0;
            DisableCalibration = false;
            SamplesToAcquire = 100;

            Channels = new List<AIChannel>();

            _generators = new List<SineWaveGenerator>();
            _dataBuffer = new List<ConcurrentQueue<double>>();

            SignalGeneration = new AISignalGenerationParam();
        }

        #endregion

        #region Propertys

        public AIMode Mode { get; set; }

        public double SampleRate { get; set; }

        /// <summary>
        /// Per-channel samples produced and not yet read: producers add SamplesToAcquire per block,
        /// and ReadData subtracts the amount asked for.
        /// </summary>
        public ulong AvailableSamples { get; set; }

        public bool DisableCalibration { get; set; }

        public int SamplesToAcquire { get; set; }

        public AIRecord Record { get; } = new AIRecord();
        public DataType RecordDataType { get; set; } = DataType.Double;


        public List<AIChannel> Channels { get; set; }

        public AISignalGenerationParam SignalGeneration { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Per-channel queue cap; Start resets it to ten blocks, for example 100 x 10 = 1000
        /// samples.
        /// </summary>
        private int _maxQueueLength = 1000;

        public void Start()
        {
            // Resets the recorded count so GetRecordStatus starts from zero.
            _WriteDateLength = 0;

            if (_cts == null || _cts.IsCancellationRequested)
            {
                _cts = new CancellationTokenSource();
            }

            // Tied to the block size, so the queues always hold at most ten blocks whatever
            // SamplesToAcquire is.
            _maxQueueLength = SamplesToAcquire * 10;

            _aiStarted = true;

            AvailableSamples = 0;

            var channelCounter = 0;

            _dataBuffer.Clear();
            _generators.Clear();

            //finite模式下每次启动附加的随机相位差
            double DeltaPhase = _r.NextDouble() * Math.PI / 2.0;

            foreach (var ch in Channels)
            {
                // Frequency and amplitude grow linearly with the channel index: with a 50 Hz tone
                // and FrequencyIncrement 10, channel 2 runs at 70 Hz.
                var gen = new SineWaveGenerator()
                {
                    Frequency = SignalGeneration.ToneFrequency + SignalGeneration.ChannelAdjust.FrequencyIncrement * channelCounter,
                    Amplitude = SignalGeneration.ToneAmplitude + SignalGeneration.ChannelAdjust.AmplitudeIncrement * channelCounter,
                    Offset = 0,
                    SampleRate = SampleRate,
                    Noise = SignalGeneration.NoiseAmplitude,
                    Seed = _r.Next(0, 1000)
                };

                // 如果是finite模式
                if (Mode == AIMode.Finite)
                {
                    //每个finite会有一个随机的增加相位，如果不增加相位，运行时间较短的子任务比较多的时候，基本上每个finite任务都会表现得一致
                    gen.Phase = SignalGeneration.ChannelAdjust.PhaseIncrement * Math.PI / 180 * channelCounter + finitePhaseIncreaseCache + DeltaPhase;
                }
                else
                {
                    // PhaseIncrement is in degrees and is converted to radians: steps of 30
                    // degrees put channel 1 at pi/6.
                    gen.Phase = SignalGeneration.ChannelAdjust.PhaseIncrement * Math.PI / 180 * channelCounter;
                }

                _generators.Add(gen);
                _dataBuffer.Add(new ConcurrentQueue<double>());//异步连续采样的时候，不需要分开存储，因为一旦读取走了数据，会立即丢弃内部的数据重复存储

                channelCounter++;
            }

            // This run's offset is added so that the next Finite start builds on it.
            finitePhaseIncreaseCache += DeltaPhase;

            if (finitePhaseIncreaseCache > 360.0)
            {
                finitePhaseIncreaseCache -= 360.0;
            }

            #region 处理连续模式下的启动生成数据
            if (Mode == AIMode.Continuous)
            {
                // 异步启动
                double interval = SamplesToAcquire / SampleRate;

                _startTask = Task.Run(async () =>
                {
                    while (true)
                    {
                        // One random jump in [0,1) radians per block is added to every channel
                        // alike, so the phase differences between channels stay fixed from block
                        // to block.
                        DeltaPhase = _r.NextDouble();

                        // Stop nulls _cts, so this null check must come before the token is read.
                        if (_cts == null || _cts.IsCancellationRequested)
                        {
                            break;
                        }

                        if (_cancelToken.IsCancellationRequested)
                        {
                            break;
                        }

                        // Holding the lock for the whole block keeps RefreshSignalGenerationParam
                        // from changing generators halfway through a block.
                        lock (_generators)
                        {
                            foreach (var gen in _generators)
                            {
                                gen.Phase += DeltaPhase;

                                var dt = gen.Generate(SamplesToAcquire, 0.1);

                                foreach (var s in dt)
                                {
                                    _dataBuffer[_generators.IndexOf(gen)].Enqueue(s);
                                }

                                // The oldest samples are dropped until the queue is back at the
                                // cap, so an unread queue keeps only the newest ten blocks.
                                while (_dataBuffer[_generators.IndexOf(gen)].Count > _maxQueueLength)
                                {
                                    _dataBuffer[_generators.IndexOf(gen)].TryDequeue(out double dt2);
                                }
                            }
                        }

                        // A block is counted only when there are channels.
                        if (_dataBuffer.Count > 0)
                        {
                            AvailableSamples += (ulong)SamplesToAcquire;
                        }

                        // The cast truncates the delay in milliseconds: 100 samples at 3000 Hz
                        // gives 33.3, which becomes 33.
                        await Task.Delay((int)(interval * 1000));
                    }
                }, _cancelToken);
            }
            #endregion

            #region 处理有限模式下的启动生成数据
            else if (Mode == AIMode.Finite)
            {
                // 异步启动
                _startTask = Task.Run(() =>
                {
                    if (_cancelToken.IsCancellationRequested)
                    {
                        return;
                    }

                    lock (_generators)
                    {
                        DeltaPhase = _r.NextDouble();
                        foreach (var gen in _generators)
                        {
                            var dt = gen.Generate(SamplesToAcquire, 0.1);

                            foreach (var s in dt)
                            {
                                _dataBuffer[_generators.IndexOf(gen)].Enqueue(s);
                            }
                        }
                    }

                    if (_dataBuffer.Count > 0)
                    {
                        AvailableSamples += (ulong)SamplesToAcquire;
                    }
                }, _cancelToken);
            }

            #endregion

            #region 处理数据记录模式下的启动生成数据

            //记录模式，异步启动
            else if (Mode == AIMode.Record)
            {
                // The producer loop is the same as in Continuous mode; the writer thread consumes
                // its blocks.
                double interval = SamplesToAcquire / SampleRate;

                _startTask = Task.Run(async () =>
                {
                    while (true)
                    {
                        DeltaPhase = _r.NextDouble();

                        if (_cts == null || _cts.IsCancellationRequested)
                        {
                            break;
                        }

                        if (_cancelToken.IsCancellationRequested)
                        {
                            break;
                        }

                        lock (_generators)
                        {
                            foreach (var gen in _generators)
                            {
                                gen.Phase += DeltaPhase;

                                var dt = gen.Generate(SamplesToAcquire, 0.1);

                                foreach (var s in dt)
                                {
                                    _dataBuffer[_generators.IndexOf(gen)].Enqueue(s);
                                }

                                while (_dataBuffer[_generators.IndexOf(gen)].Count > _maxQueueLength)
                                {
                                    _dataBuffer[_generators.IndexOf(gen)].TryDequeue(out double dt2);
                                }
                            }
                        }

                        if (_dataBuffer.Count > 0)
                        {
                            AvailableSamples += (ulong)SamplesToAcquire;
                        }

                        await Task.Delay((int)(interval * 1000));
                    }
                }, _cancelToken);


                // Target length in per-channel samples: 1000 Hz x Record.Length 5 gives 5000.
                _RecordDataLength = (ulong)(SampleRate * Record.Length);
                _WriteDateLength = 0;
                _previewBuffer = new double[SamplesToAcquire, Channels.Count];

                // The file is created and RecordDoing set before the thread starts, because the
                // thread loops only while RecordDoing is true and writes through _wt.
                _thdWriteDataFile = new Thread(new ThreadStart(WriteFileThread));
                CreateRecordFile();
                RecordDoing = true;
                _thdWriteDataFile.Start();
            }
            #endregion
        }

        public void Stop()
        {
            // 只有中途打断记录的时候，才会强行停止写入数据
            if (Mode == AIMode.Record)
            {
                RecordDoing = false;

                // Waits up to 30 s for the writer to leave its loop and close the file; if it is
                // still running, the thread is aborted and this throws before _aiStarted is
                // cleared or the producer is cancelled.
                if (_thdWriteDataFile.IsAlive == true && _thdWriteDataFile.Join(30000) == false)
                {
                    _thdWriteDataFile.Abort();
                    throw new Exception("WriteDataFile Thread Exit Abnormally...");
                }
            }

            // Cancelling ends the producer loop at its next check, and nulling _cts makes the next
            // Start create a fresh source.
            _aiStarted = false;
            _cts?.Cancel();
            _cts?.Dispose();
            _cts = null;
        }

        public bool WaitUntilDone(int timeout)
        {
            // Returns true at once, whatever the timeout.
            return true;
        }


        public void GetRecordStatus(out double recordedLength, out bool recordDone)
        {
            if (Mode != AIMode.Record)
            {
                throw new Exception("GetRecordStatus Method Only Support Record Mode");
            }

            // Seconds written so far: 2500 samples at 1000 Hz gives 2.5.
            recordedLength = _WriteDateLength / SampleRate;
            recordDone = !RecordDoing;
        }

        /// <summary>
        /// Applies the current parameters to the running generators under the lock the producer
        /// holds per block; phases restart from the per-channel offsets, and the Finite offset
        /// total is cleared.
        /// </summary>
        public void RefreshSignalGenerationParam()
        {
            finitePhaseIncreaseCache = 0;
            lock (_generators)
            {
                for (int i = 0; i < _generators.Count; i++)
                {
                    _generators[i].Frequency = SignalGeneration.ToneFrequency + SignalGeneration.ChannelAdjust.FrequencyIncrement * i;
                    _generators[i].Amplitude = SignalGeneration.ToneAmplitude + SignalGeneration.ChannelAdjust.AmplitudeIncrement * i;
                    _generators[i].Phase = SignalGeneration.ChannelAdjust.PhaseIncrement * Math.PI / 180 * i;
                    _generators[i].Noise = SignalGeneration.NoiseAmplitude;
                }
            }
        }
        #endregion
    }
}
