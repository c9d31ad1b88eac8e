using System;
using System.Collections.Generic;
using System.Linq;

namespace RenbeTec.Public.Struct
{
    /// <summary>
    /// Statistics over the last values enqueued: once the window is full, each new value drops
    /// the oldest one.
    /// </summary>
    public class StatisticalNumericScalar
    {
        private readonly int _windowSize;
        private readonly Queue<double> _values = new Queue<double>();

        public StatisticalNumericScalar(int windowSize)
        {
            _windowSize = windowSize;
        }

        public void Enqueue(double value)
        {
            _values.Enqueue(value);
            while (_values.Count > _windowSize)
            {
                _values.Dequeue();
            }
            Value = value;
        }

        /// <summary>
        /// The last value enqueued.
        /// </summary>
        public double Value { get; private set; }

        public double MaxValue => _values.Max();

        public double MinValue => _values.Min();

        public double MeanValue => _values.Average();

        /// <summary>
        /// Population standard deviation of the window, so a single value gives 0.
        /// </summary>
        public double StandardDeviation
        {
            get
            {
                var mean = MeanValue;
                return Math.Sqrt(_values.Sum(v => (v - mean) * (v - mean)) / _values.Count);
            }
        }
    }
}
