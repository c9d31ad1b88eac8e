// Stand-in (stubs/): replaces the outside spectrum-task class of this namespace, not served by any registry.
using System;
using System.Collections.Generic;

namespace SeeSharpTools.JY.DSP.Fundamental
{
    public class SpectrumTask
    {
        public class OutputSettings
        {
            public int NumberOfLines { get; set; } = 1000;
        }

        public class AverageSettings
        {
            public SpectrumAverageMode Mode { get; set; } = SpectrumAverageMode.None;
            public SpectrumWeightingType WeightingType { get; set; } = SpectrumWeightingType.Linear;
            public double Size { get; set; } = 10;
        }

        public class UnitSettings
        {
            public SpectrumUnits Type { get; set; } = SpectrumUnits.VRMS;
            public bool IsPSD { get; set; }
        }

        /// <summary>The FFT takes 2·NumberOfLines samples per frame; lines start at 0 Hz.</summary>
        public class SpectralInformation
        {
            private readonly SpectrumTask _task;

            internal SpectralInformation(SpectrumTask task)
            {
                _task = task;
            }

            public int FFTSize => 2 * _task.Output.NumberOfLines;
            public double FreqStart => 0;
            public double FreqDelta => _task.SampleRate / FFTSize;
        }

        private readonly Queue<double[]> _history = new Queue<double[]>();
        private double[] _average;
        private int _count;
        private double[] _window;

        public InputDataType InputDataType { get; set; }
        public double SampleRate { get; set; } = 1000;
        public WindowType WindowType { get; set; } = WindowType.Hann;
        public OutputSettings Output { get; } = new OutputSettings();
        public AverageSettings Average { get; } = new AverageSettings();
        public UnitSettings Unit { get; } = new UnitSettings();
        public SpectralInformation SpectralInfomation { get; }

        public SpectrumTask()
        {
            SpectralInfomation = new SpectralInformation(this);
        }

        /// <summary>Drops the averaging history.</summary>
        public void Reset()
        {
            _history.Clear();
            _average = null;
            _count = 0;
            _window = null;
        }

        /// <summary>
        /// Takes one frame of FFTSize samples, folds it into the average and writes NumberOfLines
        /// lines in the set unit.
        /// </summary>
        public void GetSpectrum(double[] x, ref double[] spectrum)
        {
            int fftSize = SpectralInfomation.FFTSize;
            if (x.Length < fftSize)
            {
                throw new ArgumentException($"The waveform holds {x.Length} samples, the FFT needs {fftSize}.");
            }
            if (_window == null || _window.Length != fftSize)
            {
                Reset();
                _window = Spectrum.Window(WindowType, fftSize);
            }
            var frame = new double[fftSize];
            Array.Copy(x, frame, fftSize);
            var power = Spectrum.PowerPerLine(frame, _window);
            Accumulate(power);

            if (spectrum == null || spectrum.Length != Output.NumberOfLines)
            {
                spectrum = new double[Output.NumberOfLines];
            }
            Spectrum.ToUnit(_average, spectrum, Unit.Type, Unit.IsPSD, Spectrum.NoiseBandwidth(_window), SpectralInfomation.FreqDelta);
        }

        private void Accumulate(double[] power)
        {
            _count++;
            if (_average == null || Average.Mode == SpectrumAverageMode.None)
            {
                _average = (double[])power.Clone();
                _history.Clear();
                _history.Enqueue(power);
                return;
            }
            if (Average.Mode == SpectrumAverageMode.PeakHold)
            {
                for (int k = 0; k < power.Length; k++)
                {
                    _average[k] = Math.Max(_average[k], power[k]);
                }
                return;
            }
            switch (Average.WeightingType)
            {
                case SpectrumWeightingType.Exponential:
                    for (int k = 0; k < power.Length; k++)
                    {
                        _average[k] += Average.Size * (power[k] - _average[k]);
                    }
                    break;
                case SpectrumWeightingType.LinearContinuous:
                    for (int k = 0; k < power.Length; k++)
                    {
                        _average[k] += (power[k] - _average[k]) / _count;
                    }
                    break;
                default:
                    _history.Enqueue(power);
                    while (_history.Count > Math.Max(1, (int)Average.Size))
                    {
                        _history.Dequeue();
                    }
                    Array.Clear(_average, 0, _average.Length);
                    foreach (var frame in _history)
                    {
                        for (int k = 0; k < frame.Length; k++)
                        {
                            _average[k] += frame[k] / _history.Count;
                        }
                    }
                    break;
            }
        }

        /// <summary>The largest line of the spectrum.</summary>
        public Peak FindPeak(double[] spectrum)
        {
            return FindPeak(spectrum, double.NegativeInfinity, double.PositiveInfinity);
        }

        /// <summary>The largest line whose frequency lies in [startFrequency, stopFrequency].</summary>
        public Peak FindPeak(double[] spectrum, double startFrequency, double stopFrequency)
        {
            var df = SpectralInfomation.FreqDelta;
            int best = -1;
            for (int k = 0; k < spectrum.Length; k++)
            {
                double f = SpectralInfomation.FreqStart + k * df;
                if (f >= startFrequency && f <= stopFrequency && (best < 0 || spectrum[k] > spectrum[best]))
                {
                    best = k;
                }
            }
            if (best < 0)
            {
                return new Peak { PeakFrequency = double.NaN, PeakValue = double.NaN };
            }
            return new Peak { PeakFrequency = SpectralInfomation.FreqStart + best * df, PeakValue = spectrum[best] };
        }
    }
}
