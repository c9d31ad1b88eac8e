namespace RenbeTec.DevicePlugin.DAQSim
{
    /// <summary>
    /// Record mode settings: the .bin file to write, finite or infinite recording, and the finite
    /// length in seconds.
    /// </summary>
    public sealed class AIRecord
    {
        public string FilePath { get; set; }

        public RecordMode Mode { get; set; }

        public double Length { get; set; }
    }
}
