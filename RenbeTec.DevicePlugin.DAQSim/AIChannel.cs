/*
 * Pairs a fixed channel ID with a settable range that readers use to clamp and scale samples.
 */
namespace RenbeTec.DevicePlugin.DAQSim
{
    public sealed class AIChannel
    {
        public int ChannelID { get; private set; }

        public double Range { get; set; }

        public AIChannel(int channelId, double range)
        {
            ChannelID = channelId;
            Range = range;
        }
    }
}
