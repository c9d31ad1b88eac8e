// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
namespace SeeSharpTools.JY.GUI
{
    /// <summary>
    /// How a 2-D array handed to a chart is laid out: Row means one series per row, Column one series per column.
    /// </summary>
    public enum MajorOrder
    {
        Row,
        Column
    }

    /// <summary>
    /// How a chart stores plotted data. The stand-in always keeps its own copy, so the value is only kept.
    /// </summary>
    public enum DataStorageType
    {
        Clone,
        AutoTrimming,
        SingleThreaded
    }
}
