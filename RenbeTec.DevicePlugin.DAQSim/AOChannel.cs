/*
 * Holds the settings of one simulated analog output channel: a fixed ID plus an output range, gain
 * and delay that can still be changed.
 */
namespace RenbeTec.DevicePlugin.DAQSim
{
    public sealed class AOChannel
    {
        public int ChannelID { get; private set; }
        public double RangeLow
        {
            get;
            set;
        }
        public double RangeHigh
        {
            get;
            set;
        }
        public double Gain
        {
            get;
            set;
        }
        public double Delay
        {
            get;
            set;
        }
        /// <summary>
        /// Internal, so code outside this assembly gets channels from DAQSimAOTask.AddChannel. Both
        /// of its paths pass a gain of 1.0.
        /// </summary>
        internal AOChannel(int channelId, double rangeLow, double rangeHigh, double gain,
            double delay)
        {
            this.ChannelID = channelId;
            this.RangeLow = rangeLow;
            this.RangeHigh = rangeHigh;
            this.Gain = gain;
            this.Delay = delay;
        }
    }
}
