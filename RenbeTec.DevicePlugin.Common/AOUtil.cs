/*
 * Produces sample sequences for standard waveforms. Each shape is a function of sample index and
 * points per cycle that returns values in about -1..1. WaveGenerator picks the function from a
 * table by the enum's ordinal, then scales it by amplitude and shifts it by offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenbeTec.DevicePlugin.Common
{
    public class AOUtil
    {
        public enum EnumWaveType
        {
            DC,
            Sine,
            Rectangle,
            Sawtooth,
            Triangle,
            Noise,
            Chirp
        }

        /// <summary>
        /// 生成波形，amplitude为幅值，offset为偏置，cyclePoints为一个完整周期的点数
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<double> WaveGenerator(EnumWaveType wave, double amplitude, double offset, int cyclePoints)
        {
            // Sawtooth, and the shapes built on it, divide by cyclePoints-1, hence the lower
            // bound. Because this is an iterator, the exception surfaces on first enumeration, not
            // at the call; the array overload enumerates at once.
            if(cyclePoints < 2) { throw new Exception("每周期点数(cyclePoints)当不小于2"); }

            int index = 0;
            var wavegen = _wavgens[(int)wave];

            while (true)
                yield return amplitude * wavegen(index++, cyclePoints) + offset;
        }
        public static double[] WaveGenerator(EnumWaveType wave, double amplitude, double offset, int cyclePoints, int numPoints)
            => WaveGenerator(wave, amplitude, offset, cyclePoints).Take(numPoints).ToArray();

        #region definitions of wave functions
        private static readonly Func<int, int, double> _dc = (index, NT) => 0;
        private static readonly Func<int, int, double> _sine = (index, NT) => Math.Sin(Math.PI * 2 * index / NT);
        private static readonly Func<int, int, double> _saw = (index, NT) => (index % NT) * 2d / (NT - 1) - 1;
        private static readonly Func<int, int, double> _rect = (index, NT) => _saw(index, NT) < 0 ? 1 : -1;
        private static readonly Func<int, int, double> _triang = (index, NT) => 2 * _saw(index, NT) * _rect(index, NT) + 1;
        private static readonly Func<Random, int, int, double> _noise = (R, index, NT) => R.NextDouble() * 2 - 1;
        private static readonly Func<Random, Func<int, int, double>> _noises = R => (index, NT) => _noise(R, index, NT);
        private static readonly Func<int, int, double> _chirp = (index, NT) => Math.Sin(Math.PI * 2 * index / NT * (1 + index * 0.1 / NT));
        #endregion

        /// <summary>
        /// Entries must stay in the same order as EnumWaveType. With 4 points per cycle, sawtooth
        /// gives -1, -1/3, 1/3, 1; rectangle gives 1, 1, -1, -1; triangle gives -1, 1/3, 1/3, -1.
        /// Noise ignores the index and draws from one Random created at type load for every caller.
        /// </summary>
        private static readonly Func<int, int, double>[] _wavgens = new Func<int, int, double>[]
        {
            _dc,_sine,_rect,_saw,_triang,_noises(new Random((int)DateTime.Now.Ticks)),_chirp
        };
    }
}
