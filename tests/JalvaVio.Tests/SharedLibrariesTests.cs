/*
 * Checks the shared library behaviour the program builds on: the sliding statistics of
 * StatisticalNumericScalar, TaskUtility.StartEngine, EnumUtility.GetDescriptions and the
 * LoggerManager logging with the shipped log4net configuration. Each test builds its own input and
 * asserts on the results.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using RenbeTec.EventLogger;
using RenbeTec.Public.Struct;
using Xunit;

namespace JalvaVio.Tests
{
    /// <summary>
    /// RenbeTec.Public.Struct and RenbeTec.EventLogger as the filter plug-in, the views and the program use them.
    /// </summary>
    public class SharedLibrariesTests
    {
        [Fact]
        public void StatisticalNumericScalarKeepsOnlyTheLastWindowOfValues()
        {
            // With a window of 3, enqueuing 100, 1, 2, 3 pushes 100 out and leaves 1, 2, 3. That
            // gives last 3, max 3, min 1 and mean 2. The standard deviation is sqrt(((1-2)² + 0 +
            // (3-2)²) / 3) = sqrt(2/3), which divides by the count and not by the count minus one.
            var skew = new StatisticalNumericScalar(3);
            foreach (var v in new double[] { 100, 1, 2, 3 })
            {
                skew.Enqueue(v);
            }
            Assert.Equal(3, skew.Value);
            Assert.Equal(3, skew.MaxValue);
            Assert.Equal(1, skew.MinValue);
            Assert.Equal(2, skew.MeanValue);
            Assert.Equal(Math.Sqrt(2.0 / 3), skew.StandardDeviation, 12);
        }

        [Fact]
        public void StartEngineReturnsWithTheEngineRunning()
        {
            using (var gate = new ManualResetEventSlim())
            using (var cts = new CancellationTokenSource())
            {
                // The task blocks on the gate, so it stays running until the test releases it.
                var engine = new Task(() => gate.Wait(), cts.Token);
                TaskUtility.StartEngine(engine, "Test Engine", true, 3000);
                // StartEngine returns with the task already running, not merely scheduled.
                Assert.Equal(TaskStatus.Running, engine.Status);
                // Releasing the gate lets the task end before the gate is disposed.
                gate.Set();
            }
        }

        private enum Unit
        {
            V,
            /// <summary>
            /// Only the second member has a description; the first falls back to its name.
            /// </summary>
            [Description("nV/√Hz")]
            nVPerSqrtHz
        }

        [Fact]
        public void GetDescriptionsFallsBackToNamesInValueOrder()
        {
            Assert.Equal(new[] { "V", "nV/√Hz" }, EnumUtility.GetDescriptions(typeof(Unit)));
        }

        [Fact]
        public void LoggerWritesIntoTheLogPathFolderWithTheShippedConfig()
        {
            var logPath = Path.Combine(Path.GetTempPath(), "JalvaVioLogTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(logPath);
            // Set before Initialize, because the shipped config puts the log file under LOG_PATH.
            Environment.SetEnvironmentVariable("LOG_PATH", logPath);
            // The config that JalvaVio ships (bin/ is beside the numbered part folders).
            LoggerManager.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "JalvaVio", "log4net.config"));

            var log = LoggerManager.GetLogger(typeof(SharedLibrariesTests));
            log.Error("analysis failed", new InvalidOperationException("bad frame"));
            log.Warn("timeout warning");
            log.Info("plug-in loaded");

            // Error, warning and info messages all end up in the same single file.
            var files = Directory.GetFiles(logPath);
            Assert.Single(files);
            var text = File.ReadAllText(files[0]);
            Assert.Contains("ERROR", text);
            Assert.Contains("analysis failed", text);
            Assert.Contains("bad frame", text);
            Assert.Contains("timeout warning", text);
            Assert.Contains("plug-in loaded", text);
        }
    }
}
