/*
 * Checks that the stream reader returns two-channel Int16 frames either raw or scaled, and that it
 * counts its position in frames. Each test writes a header through AnalogWaveformFile and puts the
 * same eight samples either after that header or in a separate .bin behind a zero prefix. It then
 * reads them into arrays with one row per frame. The temp folder is created for each test instance
 * and deleted with its contents on Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RenbeTec.WaveformFileEx;
using SeeSharpTools.JY.File;
using Xunit;

namespace JalvaVio.Tests
{
    /// <summary>
    /// The AnalogWaveformStreamFileReader as File playback uses it: a .wvf holding header and
    /// samples, or a raw .bin whose layout comes from a .wvf header beside it.
    /// </summary>
    public class WaveformFileReaderTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps tests that run side by side out of each other's
        /// files.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "wvf-" + Guid.NewGuid().ToString("N"));

        public WaveformFileReaderTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { Directory.Delete(_dir, true); }

        /// <summary>Two Int16 channels, as the AI Record mode writes them: ch0 scale 0.5, ch1 scale 2 offset -1.</summary>
        string WriteHeader(string name)
        {
            var path = Path.Combine(_dir, name);
            var wvf = new AnalogWaveformFile(path, FileOperation.CreateNew) { DataType = DataType.Int16, NumberOfChannels = 2, SampleRate = 1000, DataLength = 4 };
            wvf.Channels = new List<ChannelInfo> { new ChannelInfo { Name = "AI0", Scale = 0.5 }, new ChannelInfo { Name = "AI1", Scale = 2, Offset = -1 } };
            wvf.Close();
            return path;
        }

        // Interleaved frames: (10, 20), (-30, 40), (50, -60), (70, 80).
        static readonly short[] Samples = { 10, 20, -30, 40, 50, -60, 70, 80 };

        /// <summary>
        /// The zero bytes come before the samples, giving DataStartOffset something to skip.
        /// BlockCopy writes the shorts in the machine's byte order.
        /// </summary>
        static void Append(string path, int junkBytes = 0)
        {
            using (var fs = new FileStream(path, FileMode.Append))
            {
                fs.Write(new byte[junkBytes], 0, junkBytes);
                var bytes = new byte[Samples.Length * 2];
                Buffer.BlockCopy(Samples, 0, bytes, 0, bytes.Length);
                fs.Write(bytes, 0, bytes.Length);
            }
        }

        [Fact]
        public void JYFile_ReadsRawAndScaledSamples()
        {
            var path = WriteHeader("rec.wvf");
            Append(path);
            var reader = new AnalogWaveformStreamFileReader { FileFormat = AnalogWaveformFileFormat.JYAnalogWaveformFile, FilePath = path };
            reader.Open();
            // The array holds two frames of two channels, so each Read consumes two frames.
            var data = new double[2, 2];
            reader.Read(data, false);
            Assert.Equal(new double[,] { { 10, 20 }, { -30, 40 } }, data);
            // This read continues at frame 2: 50*0.5=25, 70*0.5=35, -60*2-1=-121 and 80*2-1=159.
            reader.Read(data, true);
            Assert.Equal(new double[,] { { 25, -121 }, { 35, 159 } }, data);
            Assert.Equal(4, reader.GetFilePosition());
            reader.Close();
        }

        [Fact]
        public void BinaryFile_SkipsTheHeaderAndSeeksByFrame()
        {
            var bin = Path.Combine(_dir, "rec.bin");
            Append(bin, 16);
            var reader = new AnalogWaveformStreamFileReader { FileFormat = AnalogWaveformFileFormat.BinaryFile, FilePath = bin };
            reader.BinaryFile.SamplingInfoFilePath = WriteHeader("rec.wvf");
            // This matches the 16 zero bytes Append wrote before the samples.
            reader.BinaryFile.DataStartOffset = 16;
            reader.Open();
            var data = new double[1, 2];
            reader.Read(data, true);
            // Frame 0 is (10, 20), which scales to 10*0.5=5 and 20*2-1=39.
            Assert.Equal(new double[,] { { 5, 39 } }, data);
            // Frame 3 counts from zero, so this is the last frame, (70, 80).
            reader.SetFilePosition(3);
            reader.Read(data, false);
            Assert.Equal(new double[,] { { 70, 80 } }, data);
            Assert.Equal(4, reader.GetFilePosition());
            reader.Close();
        }
    }
}
