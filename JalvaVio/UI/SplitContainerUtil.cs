/*
 * Places a SplitContainer's splitter either by a fraction of its width or height, or by a fixed
 * pixel distance.
 */
using System.Windows.Forms;

namespace JalvaVio.UI
{
    internal static class SplitContainerUtil
    {
        internal static void SetVerticalSplitter(SplitContainer splitContainer, double leftRatio)
        {
            // For example, a width of 800 and a leftRatio of 0.25 gives 200. The result is
            // truncated toward zero.
            double w = splitContainer.Width * leftRatio;
            splitContainer.SplitterDistance = (int)w;
            System.EventHandler handler = null;
            // Applies the ratio once more on the first size change, such as when docking or layout
            // gives the container its real size, and then unhooks itself so later resizes keep the
            // user's splitter position.
            handler = (s, e) =>
            {
                double d = splitContainer.Width * leftRatio;
                splitContainer.SplitterDistance = (int)d;
                splitContainer.SizeChanged -= handler;
            };
            splitContainer.SizeChanged += handler;
        }

        internal static void SetVerticalSplitterABS(SplitContainer splitContainer, int leftWidth)
        {
            // Pixel distance from the left edge, applied once with no resize follow-up.
            splitContainer.SplitterDistance = leftWidth;
        }

        /// <summary>
        /// Same two-step placement as the vertical version but based on Height, and usable as an
        /// extension method.
        /// </summary>
        internal static void SetHorizontalSplitter(this SplitContainer splitContainer, double topRatio)
        {
            double h = splitContainer.Height * topRatio;
            splitContainer.SplitterDistance = (int)h;
            System.EventHandler handler = null;
            handler = (s, e) =>
            {
                double d = splitContainer.Height * topRatio;
                splitContainer.SplitterDistance = (int)d;
                splitContainer.SizeChanged -= handler;
            };
            splitContainer.SizeChanged += handler;
        }

        internal static void SetHorizontalSplitterABS(SplitContainer splitContainer, int topHeight)
        {
            splitContainer.SplitterDistance = topHeight;
        }
    }
}
