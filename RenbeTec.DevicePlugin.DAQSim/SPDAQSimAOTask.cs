/*
 * Adapts the DAQSimAOTask simulation to the SPAOTaskBase interface. Each channel, timing, mode and
 * run call is forwarded to the object exposed as AORawTask.
 */
using RenbeTec.DevicePlugin.Common;
using System;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public class SPDAQSimAOTask : SPAOTaskBase
    {
        /// <summary>
        /// Each wrapper owns a fresh simulated task that starts with its defaults: 10 kHz, Finite
        /// mode and 1000 samples.
        /// </summary>
        public SPDAQSimAOTask(object boardNum)
        {
            AORawTask = new DAQSimAOTask();
        }

        public DAQSimAOTask AORawTask { get; }

        public override void AddChannel(int chnId, double rangeLow, double rangeHigh)
        {
            // Always passes zero delay. An ID of -1 adds both channels, and an ID outside 0..1
            // throws.
            AORawTask.AddChannel(chnId, rangeLow, rangeHigh, 0.0);
        }

        public override string GetMode()
        {
            return AORawTask.Mode.ToString();
        }

        public override int GetSamplesToUpdate()
        {
            return AORawTask.SamplesToUpdate;
        }

        public override double GetUpdateRate()
        {
            return AORawTask.UpdateRate;
        }

        public override void RemoveChannel(int chnId)
        {
            // -1 clears every channel. An ID that is not present throws.
            AORawTask.RemoveChannel(chnId);
        }

        public override void SetMode(string mode)
        {
            // Parses the mode by its exact member name, e.g. "Finite". An unknown name throws
            // ArgumentException.
            AORawTask.Mode = (AOMode)Enum.Parse(typeof(AOMode), mode);
        }

        public override void SetSamplesToUpdate(int sampleToUpdate)
        {
            // There is no range check here or in DAQSimAOTask.
            AORawTask.SamplesToUpdate = sampleToUpdate;
        }

        public override void SetUpdateRate(double updateRate)
        {
            AORawTask.UpdateRate = updateRate;
        }

        public override void Start()
        {
            AORawTask.Start();
        }

        public override void Stop()
        {
            AORawTask.Stop();
        }

        /// <summary>
        /// The timeout defaults to -1 and is passed through unchanged. The simulated task reports
        /// done immediately.
        /// </summary>
        public override bool WaitUntilDone(int timeout = -1)
        {
            return AORawTask.WaitUntilDone(timeout);
        }

        public override void WriteData(double[] buf, int timeOut)
        {
        }

        public override void WriteData(double[] buf, int samplesPerChannel, int timeOut)
        {
        }

        public override void WriteData(double[,] buf, int timeOut)
        {
        }

        public override void WriteData(double[,] buf, int samplesPerChannel, int timeOut)
        {
        }

        public override void WriteSinglePoint(double[] readValue)
        {
        }

        public override void WriteSinglePoint(object[] ddsConfigs)
        {
        }
    }
}
