/*
 * Hosts a DockContainer in a shown 800×600 form, adds Panels as pages, and checks which panels are
 * visible and where the container's single TableLayoutPanel places them. Adding a page makes it
 * the active one, and a two-page split shows both pages side by side. The drop test fetches the
 * private position-selection form by reflection and calls OnDragDrop on its bottom target,
 * standing in for a mouse drag.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenbeTec.GUI.Public;
using Xunit;

namespace JalvaVio.Tests
{
    /// <summary>
    /// RenbeTec.GUI.Public's DockContainer as the AI, AO and Dynamic DI windows use it on Unix.
    /// </summary>
    public class DockContainerTests
    {
        /// <summary>
        /// The form is shown because Windows Forms reports Visible as false for controls whose
        /// parent form is not shown.
        /// </summary>
        static (Form, DockContainer) Show()
        {
            var form = new Form { Width = 800, Height = 600 };
            var container = new DockContainer { Dock = DockStyle.Fill };
            form.Controls.Add(container);
            form.Show();
            return (form, container);
        }

        /// <summary>
        /// Single throws if the container holds no table or more than one.
        /// </summary>
        static TableLayoutPanel Table(DockContainer container) => container.Controls.OfType<TableLayoutPanel>().Single();

        [Fact]
        public void AddPageShowsTheNewPageAndSetActivePageSwitchesBack()
        {
            var (form, container) = Show();
            var first = new Panel();
            var second = new Panel();
            container.AddPage("first", first);
            container.AddPage("second", second);
            Assert.True(second.Visible);
            Assert.False(first.Visible);

            container.SetActivePage(first);
            Assert.True(first.Visible);
            Assert.False(second.Visible);
            // A panel never added as a page is refused with InvalidOperationException.
            Assert.Throws<System.InvalidOperationException>(() => container.SetActivePage(new Panel()));
            form.Close();
        }

        [Fact]
        public void TwoPageSplitShowsBothSideBySide()
        {
            var (form, container) = Show();
            var time = new Panel();
            var freq = new Panel();
            // With Vertical orientation the two pages share a row, freq in a later column; 0.65f
            // is the share given to the split.
            container.AddPage("time", time, "freq", freq, 0.65f, Orientation.Vertical);
            Assert.True(time.Visible);
            Assert.True(freq.Visible);
            var table = Table(container);
            Assert.True(table.GetColumn(freq) > table.GetColumn(time));
            Assert.Equal(table.GetRow(time), table.GetRow(freq));
            form.Close();
        }

        [Fact]
        public void DroppingAPageOnTheBottomPositionSplitsItBelow()
        {
            var (form, container) = Show();
            var first = new Panel();
            var second = new Panel();
            container.AddPage("first", first);
            container.AddPage("second", second);
            // The caption label of the second page, found through its Content.
            var label = Table(container).Controls.OfType<LabelWithClose>().Single(l => l.Content == second);

            var selection = (DockPositionSelectionForm)typeof(DockContainer)
                .GetField("_dockPositionSelectionForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(container);
            var bottom = selection.Controls[0].Controls.OfType<DockControl>().Single(d => d.DockStyle == DockStyle.Bottom);
            // The data object carries the label, as a drag starting from it would.
            var drop = new DragEventArgs(new DataObject(label), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            // OnDragDrop is protected, so it is reached by reflection.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bottom, new object[] { drop });

            Assert.True(first.Visible);
            Assert.True(second.Visible);
            var table = Table(container);
            // A higher row index means the second page now sits below the first.
            Assert.True(table.GetRow(second) > table.GetRow(first));
            form.Close();
        }
    }
}
