using RenbeTec.Public.Struct;

namespace RenbeTec.GUI.SignalAnalysisView
{
    /// <summary>
    /// Analysis view fed with blocks of analog samples, [samples, channels].
    /// </summary>
    public interface IRealWaveformAnalysisView : ISignalAnalysisView, IAnalysisable
    {
        event AggregateExceptionOccuredEventHandler AggregateExceptionOccured;

        void CommitData(double[,] data);
    }
}
