using RenbeTec.Public.Struct;

namespace RenbeTec.GUI.SignalAnalysisView
{
    /// <summary>
    /// What every analysis view offers its host: sampling information, start and stop of its
    /// engine, and the count of finished analyses.
    /// </summary>
    public interface ISignalAnalysisView
    {
        event TaskDataAvailableEventHandler AnalysisCompleted;

        int AnalysisCount { get; }

        void SetSamplingInformation(string[] channelNames, double sampleRate);

        void Start();

        void Stop();
    }
}
