/*
 * Creates data visualizers from a style name: it looks the name up in a fixed map of names to
 * types and instantiates that type with its parameterless constructor.
 */
using System;
using System.Collections.Generic;

namespace JalvaVio.UI.DataVisualizer
{
    class DVUtil
    {
        private static Dictionary<string, Type> _dataVisualizerTypeMap = new Dictionary<string, Type>()
        {
            {"ChartView", typeof(DVChartView) },
            {"MeasurementView", typeof(DVMeasurementView) },
            {"SpectrumView", typeof(DVSpectrumView) },
            {"SignalAnalysisView", typeof(DVSignalAnalysisView) },
            {"DVAOChartView", typeof(DVAOChartView) },
            {"StripChartView", typeof(DVStripChartView) },
            {"StripMeasurementView", typeof(DVStripMeasurementView) },
        };
        public static T CreateDataVisualizer<T>(string style)
        {
            if (_dataVisualizerTypeMap.ContainsKey(style))
            {
                // Throws InvalidCastException if the mapped type cannot be cast to T; an unknown
                // style returns default(T), which is null for reference types.
                return (T)System.Activator.CreateInstance(_dataVisualizerTypeMap[style]);
            }
            return default(T);
        }
    }
}
