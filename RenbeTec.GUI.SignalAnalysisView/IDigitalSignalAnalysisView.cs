namespace RenbeTec.GUI.SignalAnalysisView
{
    /// <summary>
    /// Analysis view fed with blocks of digital samples, [samples, ports], one bit per line.
    /// </summary>
    public interface IDigitalSignalAnalysisView : ISignalAnalysisView
    {
        void CommitData(byte[,] data);
    }
}
