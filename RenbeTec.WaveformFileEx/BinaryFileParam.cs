/*
 * Settings for reading a raw binary waveform: the sampling-info file path and the byte offset of
 * the first sample.
 */
using System;

namespace RenbeTec.WaveformFileEx
{
    public class BinaryFileParam
    {
        public string SamplingInfoFilePath { get; set; }
        public long DataStartOffset { get; set; }

        public BinaryFileParam()
        {
            SamplingInfoFilePath = String.Empty;
            DataStartOffset = 0;
        }
    }
}
