/*
 * Produces blocks of a noisy sine wave and carries its phase from one block to the next. Each
 * Generate call starts at Phase, advances by 2 pi x Frequency / SampleRate per sample, adds
 * uniform noise in plus or minus Noise/2, and stores the end phase back, so the next call
 * continues the wave.
 */
using System;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public class SineWaveGenerator
    {
        private Random _r;

        public double Frequency { get; set; }
        public double Amplitude { get; set; }
        public double Offset { get; set; }
        public double Phase { get; set; }
        public double SampleRate { get; set; }

        public int Seed { get; internal set; }

        public double Noise { get; set; }

        public SineWaveGenerator()
        {
            // The seed comes from a new GUID's hash, so generators created in the same instant
            // still get different noise.
            _r = new Random(Guid.NewGuid().GetHashCode());
        }

        public double[] Generate(int samples, double noiseAmpRatio = 0.1)
        {
            double[] buf = new double[samples];

            // Phase step per sample: 50 Hz at 1000 Hz gives about 0.314 rad.
            var dd = 2 * Math.PI * Frequency / SampleRate;
            var currentPhase = Phase; // 初始相位

            for (int i = 0; i < samples; i++)
            {
                double sineValue = Amplitude * Math.Sin(currentPhase) + Offset;
                double noise = (_r.NextDouble() - 0.5) * Noise;
                buf[i] = sineValue + noise;

                currentPhase += dd; // 计算下一个样本点的相位

                // 处理相位超出[0, 2π]范围的情况
                if (currentPhase >= 2 * Math.PI)
                {
                    // A single subtraction brings the phase back into range as long as one step is
                    // smaller than 2 pi, that is, while Frequency is below SampleRate.
                    currentPhase -= 2 * Math.PI;
                }
            }

            Phase = currentPhase; // 更新相位

            return buf;
        }
    }
}
