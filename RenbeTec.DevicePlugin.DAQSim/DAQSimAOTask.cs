/*
 * Simulates an analog output task for a two-channel board. It keeps the channel list and the
 * timing settings, which default to a 10 kHz update rate, Finite mode and 1000 samples.
 */
using System;
using System.Collections.Generic;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public sealed class DAQSimAOTask
    {
        public uint AOChannelCount { get; } = 2;

        public double MaxUpdateRate { get; } = 1E+6;

        public double UpdateRate { get; internal set; }

        public AOMode Mode { get; internal set; }

        public int SamplesToUpdate { get; internal set; }

        public List<AOChannel> Channels { get; }

        public DAQSimAOTask()
        {
            Channels = new List<AOChannel>();
            UpdateRate = 10000.0;
            Mode = AOMode.Finite;
            SamplesToUpdate = 1000;
        }

        /// <summary>
        /// Reports completion at once, whatever the timeout.
        /// </summary>
        public bool WaitUntilDone(int timeout)
        {
            return true;
        }
        public void Start()
        {

        }

        public void Stop()
        {

        }

        public void RemoveChannel(int chnId)
        {
            // -1 means all channels and clears the list.
            if (-1 == chnId)
            {
                Channels.Clear();
                return;
            }

            // Removes only the first entry with this ID. An ID that is not in the list throws.
            int index = Channels.FindIndex(t => t.ChannelID == chnId);
            if (index >= 0)
            {
                Channels.RemoveAt(index);
            }
            else
            {
                throw new Exception("Invalid channel ID");
            }
        }

        public void AddChannel(int chnId, double rangeLow = -5.0, double rangeHigh = 5.0, double delay = 0.0)
        {
            // -1 replaces the list with channels 0 and 1, which share the given range and delay.
            if (-1 == chnId)
            {
                Channels.Clear();
                for (long i = 0; i < AOChannelCount; ++i)
                {
                    var chn = new AOChannel((int)i, rangeLow, rangeHigh, 1.0, delay);
                    Channels.Add(chn);
                }
                return;
            }

            // A single ID must lie in 0..AOChannelCount-1, that is 0 or 1. The new channel is
            // appended after any existing ones.
            if (chnId < 0 || chnId >= AOChannelCount)
            {
                throw new Exception("Invalid channel ID");
            }

            var aoChannel = new AOChannel(chnId, rangeLow, rangeHigh, 1.0, delay);
            Channels.Add(aoChannel);
        }
    }
}
