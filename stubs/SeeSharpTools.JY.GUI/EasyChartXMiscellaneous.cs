// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
namespace SeeSharpTools.JY.GUI
{
    /// <summary>
    /// Chart-wide settings. MaxSeriesCount limits the lines drawn, MaxSeriesPointCount the points drawn per line
    /// (longer lines keep the minimum and maximum of each stretch), ShowFunctionMenu is ZedGraph's context menu;
    /// the others are kept as values.
    /// </summary>
    public class EasyChartXMiscellaneous
    {
        public bool CheckInfinity { get; set; }
        public bool CheckNaN { get; set; }
        public bool CheckNegtiveOrZero { get; set; }
        public DataStorageType DataStorage { get; set; }
        public int DirectionChartCount { get; set; } = 3;
        public bool EnableSimplification { get; set; } = true;
        public EasyChartX.FitType Fitting { get; set; }
        public int MarkerSize { get; set; } = 7;
        public int MaxSeriesCount { get; set; } = 32;
        public int MaxSeriesPointCount { get; set; } = 4000;
        public bool ShowFunctionMenu { get; set; } = true;
        public float SplitLayoutColumnInterval { get; set; }
        public EasyChartXUtility.LayoutDirection SplitLayoutDirection { get; set; }
        public float SplitLayoutRowInterval { get; set; }
        public bool SplitViewAutoLayout { get; set; } = true;
    }
}
