/*
 * Turns a SplitContainer into a drawer, with the main control in one panel and a collapsible
 * drawer in the other. The placement properties are set first, directly or through Init's
 * callback, and Init then builds the container and applies them once. SetContent moves both
 * controls into their panels. Expanded, ShowDrawer and HideDrawer then open or close the drawer by
 * collapsing its panel. Before Init, Expanded only stores the value, and SetContent, ShowDrawer
 * and HideDrawer do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalvaVio.UI
{
    internal class WinformDrawer
    {
        private SplitContainer _splitContainer;
        private bool _isVertical = true;
        private int _splitterDistance = 50;
        private int _splitterWidth = 1;
        private bool _expanded = false;
        private bool _drawerOnTopOrLeft = false;

        /// <summary>
        /// 抽屉收缩至顶部或左侧是, 置为true, 需要在执行Init之前设置
        /// </summary>
        public bool DrawerOnTopOrLeft { get => _drawerOnTopOrLeft; set => _drawerOnTopOrLeft = value; }

        /// <summary>
        /// 抽屉是否竖直方向, 竖直方向时顶部和底部, 水平方向时左侧和右侧, 为false, 需要在执行Init之前设置
        /// </summary>
        public bool IsVertical { get => _isVertical; set => _isVertical = value; }

        /// <summary>
        /// 分割距左边或上边距离, 近似值, 需要在执行Init之前设置
        /// </summary>
        public int SplitterDistance { get => _splitterDistance; set => _splitterDistance = value; }

        /// <summary>
        /// 分割行宽度, 需要在执行Init之前设置
        /// </summary>
        public int SplitterWidth { get => _splitterWidth; set => _splitterWidth = value; }

        /// <summary>
        /// 抽屉是否展开
        /// </summary>
        public bool Expanded
        {
            get => _expanded;
            // Only the drawer's panel is collapsed or restored. The main panel is forced visible
            // on every assignment, so the main control is always shown.
            set
            {
                _expanded = value;
                if (_splitContainer == null)
                    return;

                if (_drawerOnTopOrLeft)
                {
                    _splitContainer.Panel1Collapsed = !_expanded;
                    _splitContainer.Panel2Collapsed = false;
                }
                else
                {
                    _splitContainer.Panel1Collapsed = false;
                    _splitContainer.Panel2Collapsed = !_expanded;
                }
            }
        }

        public SplitContainer SplitContainer => _splitContainer;

        internal WinformDrawer Init(Action<WinformDrawer> configFn = null)
        {

            //SplitContainer只负责设置位置, 子元素全部收缩, Panel1 和Panel2宽高同步
            _splitContainer = new SplitContainer();
            //避免分割线被拉到末尾后再也移不出来
            _splitContainer.Panel1MinSize = 0;
            _splitContainer.Size = new Size(400, 300);//先设置一个固定大小
            SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;//设置这个Dock之后Size会被替换, 用动态的宽高, 上面设置初始大小没什么意义

            // The callback runs before orientation, distance and width are applied, so settings
            // made in it take effect in this call.
            configFn?.Invoke(this);

            _splitContainer.Orientation = _isVertical ? Orientation.Vertical : Orientation.Horizontal;
            _splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            _splitContainer.BackColor = Color.White;
            // The distance is measured from the drawer's edge. With the drawer at the right of a
            // 400-wide container and a distance of 50, the splitter sits at 350, which leaves 50
            // pixels for the drawer.
            if (_drawerOnTopOrLeft)
                _splitContainer.SplitterDistance = _splitterDistance;
            else
                _splitContainer.SplitterDistance = (_isVertical ? _splitContainer.Width : _splitContainer.Height) - _splitterDistance;

            _splitContainer.SplitterWidth = _splitterWidth;
            _splitContainer.IsSplitterFixed = true; //不能拖动改变比例
            // Re-applies the stored state now that the container exists, so a value set before
            // Init is honoured.
            Expanded = _expanded;
            return this;
        }

        /// <summary>
        /// 设置左边或上面的控件, 左边或上边的控件全屏覆盖, 不会显示其他部分
        /// </summary>
        /// <param name="mainPart">主体控件</param>
        /// <param name="drawerPart">抽屉控件</param>
        internal WinformDrawer SetContent(Control mainPart, Control drawerPart)
        {
            if (_splitContainer == null)
                return this;

            if (mainPart == null || drawerPart == null)
                return this;

            // Each control is detached from its current parent before being added to a panel, and
            // is docked to fill it.
            if (mainPart.Parent != null)
                mainPart.Parent.Controls.Remove(mainPart);

            mainPart.Dock = System.Windows.Forms.DockStyle.Fill;

            if (drawerPart.Parent != null)
                drawerPart.Parent.Controls.Remove(drawerPart);

            drawerPart.Dock = System.Windows.Forms.DockStyle.Fill;

            // The drawer goes in whichever panel Expanded collapses, following the same
            // top-or-left flag.
            if (_drawerOnTopOrLeft)
            {
                _splitContainer.Panel1.Controls.Add(drawerPart);
                _splitContainer.Panel2.Controls.Add(mainPart);
            }
            else
            {
                _splitContainer.Panel1.Controls.Add(mainPart);
                _splitContainer.Panel2.Controls.Add(drawerPart);
            }

            return this;
        }

        internal void ShowDrawer()
        {
            if (_splitContainer == null)
                return;

            // Unlike setting Expanded, this does nothing until Init has built the container.
            Expanded = true;
        }

        internal void HideDrawer()
        {
            if (_splitContainer == null)
                return;

            Expanded = false;
        }
    }
}
