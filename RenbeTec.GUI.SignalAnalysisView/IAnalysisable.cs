using System.Collections.Generic;

namespace RenbeTec.GUI.SignalAnalysisView
{
    /// <summary>
    /// A view whose analysis tabs can be shown or hidden by AnalysisTabSelectForm. The state
    /// array is indexed in the order of GetAnalysisTabNames.
    /// </summary>
    public interface IAnalysisable
    {
        bool[] EnableStateOfAnalysisTabs { get; set; }

        List<string> GetAnalysisTabNames();

        void UpdateAnalysisTab();
    }
}
