// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
using System.Collections.ObjectModel;

namespace SeeSharpTools.JY.GUI
{
    /// <summary>One plotted line: its legend name and line width.</summary>
    public class EasyChartXSeries
    {
        public enum LineWidth
        {
            Thin = 1
        }

        public string Name { get; set; }
        public LineWidth Width { get; set; } = LineWidth.Thin;
    }

    /// <summary>The series of a chart, in plot order (series i draws line i of the plotted data).</summary>
    public class EasyChartXSeriesCollection : Collection<EasyChartXSeries>
    {
        /// <summary>Setting the count adds default series or removes the last ones.</summary>
        public new int Count
        {
            get { return base.Count; }
            set { AdaptSeriesCount(value); }
        }

        /// <summary>Adds series named SeriesN, or removes the last ones, until there are count series.</summary>
        public void AdaptSeriesCount(int count)
        {
            while (base.Count > count)
            {
                RemoveAt(base.Count - 1);
            }
            while (base.Count < count)
            {
                Add(new EasyChartXSeries { Name = "Series" + (base.Count + 1) });
            }
        }
    }
}
