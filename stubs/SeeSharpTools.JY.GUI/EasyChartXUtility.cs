// Stand-in (stubs/): replaces the outside GUI control library of this namespace, not served by any registry.
namespace SeeSharpTools.JY.GUI
{
    public static class EasyChartXUtility
    {
        /// <summary>Order of the split views; the stand-in draws one view, so the value is only kept.</summary>
        public enum LayoutDirection
        {
            LeftToRight,
            Horizontal,
            Vertical
        }
    }
}
