/*
 * Arranges WinForms controls inside stacked segment containers into a column grid, where each
 * field's column span depends on its segment's width. Callers set a grid container, then add
 * segments, and for each segment add fields and line breaks; AddField and NewLine always attach to
 * the most recently added segment. Layout walks the segments in order and places each one below
 * the previous. It sizes each segment from the container width, then flows its fields left to
 * right and wraps a row when the spans exceed ColCount. It hands each field to FieldLayoutFunc,
 * whose returned height sets the row height and, in the end, the segment height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.Common
{
    public class FlexGrid
    {
        /// <summary>
        /// A width below the first value uses the SM span, a width from the first to the second
        /// value inclusive uses MD, and anything wider uses LG; calculateColSpan reads only indexes
        /// 0 and 1.
        /// </summary>
        private int[] _breakPoints = new int[] { 250, 500 };
        /// <summary>
        /// 自定义屏幕响应式布局断点
        /// </summary>
        public int[] BreakPoints
        {
            get { return _breakPoints; }
            set { _breakPoints = value; }
        }

        /// <summary>
        /// Layout divides the usable segment width by this value, and every requested span is
        /// clamped to it.
        /// </summary>
        private int _colCount = 6;
        /// <summary>
        /// 控件布局列分割数，用于占列跨度（ColSpanSM等）计算
        /// </summary>
        public int ColCount
        {
            get { return _colCount; }
            set { _colCount = value; }
        }

        /// <summary>
        /// Layout puts this gap between neighbouring fields on a row, and subtracts ColCount - 1 of
        /// these gaps from the usable width before splitting it into columns.
        /// </summary>
        private int _gutterVertical = 10;
        /// <summary>
        /// 水平间距
        /// </summary>
        public int GutterVertical
        {
            get { return _gutterVertical; }
            set { _gutterVertical = value; }
        }

        /// <summary>
        /// Layout adds this below each row's tallest field before starting the next row.
        /// </summary>
        private int _gutterHorizontal = 10;
        /// <summary>
        /// 垂直间距
        /// </summary>
        public int GutterHorizontal
        {
            get { return _gutterHorizontal; }
            set { _gutterHorizontal = value; }
        }
        /// <summary>
        /// Set by SetGridContainer; Layout does nothing while it is null, and its client width
        /// drives every segment width.
        /// </summary>
        private Control _gridContainer;

        private int _segmentGap = 10;
        /// <summary>
        /// 片段容器间距
        /// </summary>
        public int SegmentGap
        {
            get { return _segmentGap; }
            set { _segmentGap = value; }
        }

        /// <summary>
        /// AddSegment assigns this font when a segment is added, so changing the property later
        /// does not reach segments already added.
        /// </summary>
        private Font _segmentTitleFont = new Font("Tahoma", 9, FontStyle.Bold);
        /// <summary>
        /// 片段容器字体格式
        /// </summary>
        public Font SegmentTitleFont
        {
            get { return _segmentTitleFont; }
            set { _segmentTitleFont = value; }
        }

        /// <summary>
        /// AddField assigns this and the other field fonts unless keepOriginalFont is set, so a
        /// later change only affects fields added afterwards.
        /// </summary>
        private Font _bodyFont = new Font("Tahoma", 9);
        /// <summary>
        /// 控件字体格式
        /// </summary>
        public Font BodyFont
        {
            get { return _bodyFont; }
            set { _bodyFont = value; }
        }

        private Font _labelFont = new Font("Tahoma", 9);
        /// <summary>
        /// 控件标签字体格式
        /// </summary>
        public Font LabelFont
        {
            get { return _labelFont; }
            set { _labelFont = value; }
        }

        private Font _hintFont = new Font("Tahoma", 6.75f);
        /// <summary>
        /// 控件提示字体格式
        /// </summary>
        public Font HintFont
        {
            get { return _hintFont; }
            set { _hintFont = value; }
        }

        private Font _suffixFont = new Font("Tahoma", 7.5f);
        /// <summary>
        /// 控件后缀字体格式
        /// </summary>
        public Font SuffixFont
        {
            get { return _suffixFont; }
            set { _suffixFont = value; }
        }

        /// <summary>
        /// Top and Left give the first field's offset inside a segment, Left and Right narrow the
        /// column width, and Bottom is added under the last row to form the segment height.
        /// </summary>
        private Padding _segmentPadding = new Padding(5, 15, 5, 15);
        /// <summary>
        /// 片段容器内边距设置
        /// </summary>
        public Padding SegmentPadding
        {
            get { return _segmentPadding; }
            set { _segmentPadding = value; }
        }

        /// <summary>
        /// Receives body, label, hint, suffix, x, y and the allotted width; it must position the
        /// controls and return the height it used, which Layout takes as that field's share of the
        /// row height.
        /// </summary>
        private Func<Control,Control,Control,Control,int,int,int, int> _fieldLayoutFunc;
        /// <summary>
        /// 控件布局样式
        /// </summary>
        public Func<Control,Control,Control,Control,int,int,int, int> FieldLayoutFunc
        {
            get { return _fieldLayoutFunc; }
            set { _fieldLayoutFunc = value; }
        }

        /// <summary>
        /// When true, every laid-out segment gets the first laid-out segment's X and width; when
        /// false, each keeps its own X and gets its own width from getSegmentWidth.
        /// </summary>
        private bool _followFirstSegment = true;
        /// <summary>
        /// 第二个segment起是否 follow 第一个segment容器 left & width
        /// 默认为 true
        /// </summary>
        public bool FollowFirstSegment
        {
            get { return _followFirstSegment; }
            set { _followFirstSegment = value; }
        }

        private bool _autoLayout = true;
        /// <summary>
        /// gridContainer 的 SizeChanged 触发时，是否自动执行重新进行布局
        /// </summary>
        public bool AutoLayout
        {
            get { return _autoLayout; }
            set { _autoLayout = value; }
        }

        /// <summary>
        /// The list order is the vertical stacking order in Layout, and its last entry receives
        /// AddField and NewLine calls.
        /// </summary>
        private List<Control> _segmentContainers = new List<Control>();
        /// <summary>
        /// Holds the field and newline ids for each segment in the order they were added; Layout
        /// flows them in that order.
        /// </summary>
        private Dictionary<Control, List<string>> _segment2fieldsMap = new Dictionary<Control, List<string>>();
        /// <summary>
        /// The tuple holds body, label, hint and suffix, then the SM, MD and LG spans; newline
        /// entries store nulls and zeros.
        /// </summary>
        private Dictionary<string, Tuple<Control, Control, Control, Control, int,int,int>> _fieldMap = new Dictionary<string, Tuple<Control, Control, Control, Control, int, int, int>>();
        /// <summary>
        /// A value of -1 means the segment's width is not capped.
        /// </summary>
        private Dictionary<Control, int> _segmentContainerMaxWidthMap = new Dictionary<Control, int>();
        private Dictionary<Control, int> _segmentContainerInitialRightMarginMap = new Dictionary<Control, int>();

        public FlexGrid()
        {
            _fieldLayoutFunc = FlexGridFieldLayout.LabelTopStyle;
        }

        public FlexGrid SetGridContainer(Control gridContainer)
        {
            _gridContainer = gridContainer;
            // The handler reruns Layout after each size change while AutoLayout is true; each call
            // to this method adds another handler to the given control.
            _gridContainer.SizeChanged += (sender, e) =>
            {
                if (!_autoLayout) return;

                Layout();
            };

            return this;
        }

        /// <summary>
        /// 添加一个片段容器
        /// </summary>
        /// <param name="segmentContainer"></param>
        /// <param name="maxWidth">指定片段容器的最大宽度有效，-1表示不做限制</param>
        /// <returns></returns>
        public FlexGrid AddSegment(Control segmentContainer, int maxWidth = -1)
        {
            // The same control can be added to the list more than once, but only the maxWidth from
            // its first addition is kept.
            _segmentContainers.Add(segmentContainer);
            segmentContainer.Font = SegmentTitleFont;
            if (!_segmentContainerMaxWidthMap.ContainsKey(segmentContainer))
            {
                _segmentContainerMaxWidthMap.Add(segmentContainer, maxWidth);
            }


            return this;
        }

        /// <summary>
        /// 添加一个字段，随后控件布局处理，采用的布局方式是，标签-上，字段-下
        /// </summary>
        /// <param name="body"></param>
        /// <param name="label"></param>
        /// <param name="hint"></param>
        /// <param name="suffix"></param>
        /// <param name="colSpanSM"></param>
        /// <param name="colSpanMD"></param>
        /// <param name="colSpanLG"></param>
        /// <param name="keepOriginalFont"></param>
        /// <returns></returns>
        public FlexGrid AddField(Control body, Control label = null, Control hint = null, Control suffix = null, int colSpanSM = 6, int colSpanMD = 2, int colSpanLG = 1, bool keepOriginalFont = false)
        {
            if (body == null)
            {
                throw new ArgumentNullException("body");
            }

            // The "field-" prefix keeps these ids apart from newline ids, because isNewLine tests
            // for the substring "newline".
            string fieldid = "field-" + Guid.NewGuid().ToString();
            if (_segmentContainers.Count == 0)
            {
                throw new Exception("Please add a segment first.");
            }

            var segmentContainer = _segmentContainers.Last();

            // The body, and any label, hint or suffix passed, must already be children of the last
            // segment, otherwise this throws before anything is recorded.
            if (!segmentContainer.Controls.Contains(body))
            {
                throw new Exception("The body control must be added to the segment container first.");
            }

            if (label != null && !segmentContainer.Controls.Contains(label))
            {
                throw new Exception("The label control must be added to the segment container first.");
            }

            if (hint != null && !segmentContainer.Controls.Contains(hint))
            {
                throw new Exception("The hint control must be added to the segment container first.");
            }

            if (suffix != null && !segmentContainer.Controls.Contains(suffix))
            {
                throw new Exception("The suffix control must be added to the segment container first.");
            }

            if (!keepOriginalFont)
            {
                body.Font = BodyFont;

                if (label != null) label.Font = LabelFont;

                if (hint != null) hint.Font = HintFont;

                if (suffix != null) suffix.Font = SuffixFont;
            }


            if (!_segment2fieldsMap.ContainsKey(segmentContainer)) _segment2fieldsMap.Add(segmentContainer, new List<string>());
            _segment2fieldsMap[segmentContainer].Add(fieldid);
            _fieldMap.Add(fieldid, Tuple.Create(body, label, hint, suffix, colSpanSM, colSpanMD, colSpanLG));

            return this;
        }

        /// <summary>
        /// 添加一个换行标记
        /// </summary>
        /// <returns></returns>
        public FlexGrid NewLine()
        {
            // A newline is stored as an ordinary entry in the segment's id list, so its position
            // among the fields decides where the row breaks.
            string fieldid = "newline-" + Guid.NewGuid().ToString();
            if (_segmentContainers.Count == 0)
            {
                throw new Exception("Please add a segment first.");
            }

            var segmentContainer = _segmentContainers.Last();
            // Like AddField, this creates the list for the segment when it is missing.
            if (!_segment2fieldsMap.ContainsKey(segmentContainer)) _segment2fieldsMap.Add(segmentContainer, new List<string>());
            _segment2fieldsMap[segmentContainer].Add(fieldid);
            _fieldMap.Add(fieldid, Tuple.Create(default(Control), default(Control), default(Control), default(Control), 0, 0, 0));

            return this;
        }

        public void Layout()
        {
            Control gridContainer = this._gridContainer;
            if (this._segmentContainers.Count == 0)
            {
                return;
            }

            if (gridContainer == null) return;

            // Every segment needs at least one AddField or NewLine entry; otherwise the map holds
            // fewer keys than the list has segments and Layout returns without moving anything.
            if (_segment2fieldsMap.Count != this._segmentContainers.Count) return;

            // Example: with ColCount 6 and a gap of 10, each row loses 50 px to gaps.
            int sum_gutterVertical = _gutterVertical * (_colCount - 1);
            int xnextSegmentContainer = 0;
            int ynextSegmentContainer = 0;
            int gridContainerWidth = gridContainer.ClientSize.Width;
            int ylayOutDelta = 0;
            int y0 = 0;
            int x0 = 0;
            int w0 = 0;
            int segmentContainerControlIndex = 0;
            foreach (var segmentContainer in this._segmentContainers)
            {
                // A segment that is not a direct child of the grid container is skipped entirely
                // and does not count toward the index, so the "first" segment is the first one
                // that is a child.
                if (gridContainer.Controls.Contains(segmentContainer))
                {
                    // The right margin is captured on the first pass that finds the segment inside
                    // the grid container. Later passes keep each
                    // segment's right edge at this distance from the container's right edge as the
                    // window resizes. It is at least 5, so a segment that initially overflows
                    // still gets a positive margin.
                    if (!_segmentContainerInitialRightMarginMap.ContainsKey(segmentContainer))
                    {
                        // Example: with a container width of 800, a segment width of 700 and X 20,
                        // the margin is 80; a negative result is raised to 5.
                        int marginRight = gridContainerWidth - segmentContainer.Width - segmentContainer.Location.X;
                        marginRight = Math.Max(marginRight, 5);
                        _segmentContainerInitialRightMarginMap.Add(segmentContainer, marginRight);
                    }

                    // The first laid-out segment anchors the whole stack: its original Y and X,
                    // and its computed width.
                    if (segmentContainerControlIndex == 0)
                    {
                        y0 = segmentContainer.Location.Y;
                        x0 = segmentContainer.Location.X;
                        w0 = getSegmentWidth(segmentContainer, gridContainerWidth);
                    }

                    xnextSegmentContainer = _followFirstSegment ? x0 : segmentContainer.Location.X;
                    // ylayOutDelta accumulates the heights of the earlier segments plus
                    // SegmentGap, so segments stack down from the first segment's original Y.
                    ynextSegmentContainer = y0 + ylayOutDelta;
                    segmentContainer.Location = new Point(xnextSegmentContainer, ynextSegmentContainer);

                    segmentContainer.Width = _followFirstSegment ? w0 : getSegmentWidth(segmentContainer, gridContainerWidth);



                    int xnextField = SegmentPadding.Left;
                    int ynextField = SegmentPadding.Top;
                    int line_ynextField = SegmentPadding.Top;
                    int segmentWidth = segmentContainer.Width;
                    var segmentFieldList = _segment2fieldsMap[segmentContainer];
                    // Example: width 400, padding 5/5, ColCount 6 and a gap of 10 give (400 - 5 -
                    // 5 - 50) / 6 = 56; integer division leaves any remainder pixels unused.
                    var colWidth = (segmentWidth - SegmentPadding.Left - SegmentPadding.Right - sum_gutterVertical) / _colCount;
                    int lastEdgeColIndex = 0;
                    int fieldLayoutHeightMax = 0;

                    foreach (var fieldid in segmentFieldList)
                    {
                        var field = _fieldMap[fieldid];



                        if (isNewLine(fieldid))
                        {
                            // The row advances by its tallest field plus GutterHorizontal; a
                            // newline at the start of a segment or after another newline therefore
                            // adds only the gutter.
                            line_ynextField += (fieldLayoutHeightMax + GutterHorizontal);
                            xnextField = SegmentPadding.Left;
                            ynextField = line_ynextField;
                            lastEdgeColIndex = 0;
                            fieldLayoutHeightMax = 0;
                            continue;
                        }

                        var bodyControl = field.Item1;
                        var labelControl = field.Item2;
                        var hintControl = field.Item3;
                        var suffixControl = field.Item4;

                        if (bodyControl == null)
                        {
                            throw new Exception("The body control must be added to the segment container first.");
                        }

                        // A hidden body takes no columns and its label, hint and suffix are left
                        // where they are.
                        if (canSkipLayout(bodyControl)) continue;

                        int colSpan = calculateColSpan(field.Item5, field.Item6, field.Item7, segmentWidth);
                        lastEdgeColIndex += colSpan;
                        // Example: with ColCount 6 and spans 2, 2, 3, the running index reaches 7
                        // at the third field, so that field starts a new row and the index
                        // restarts at 3.
                        if (lastEdgeColIndex > _colCount)
                        {
                            line_ynextField += (fieldLayoutHeightMax + GutterHorizontal);
                            xnextField = SegmentPadding.Left;
                            ynextField = line_ynextField;
                            lastEdgeColIndex = colSpan;
                            fieldLayoutHeightMax = 0;
                        }

                        // Example: a span of 2 with a column width of 56 and a gap of 10 gives a
                        // width of 122, so the field also covers the gap it spans.
                        var fieldConstraintWidth = colSpan * colWidth + (colSpan - 1) * _gutterVertical;
                        int fieldLayoutHeight = _fieldLayoutFunc(bodyControl, labelControl, hintControl, suffixControl, xnextField, ynextField, fieldConstraintWidth);
                        xnextField += fieldConstraintWidth + _gutterVertical;
                        fieldLayoutHeightMax = Math.Max(fieldLayoutHeightMax, fieldLayoutHeight);
                    }



                    // The segment height is the last row's top, plus that row's tallest field,
                    // plus the bottom padding.
                    line_ynextField += fieldLayoutHeightMax;
                    line_ynextField += SegmentPadding.Bottom;
                    segmentContainer.Height = line_ynextField;

                    ylayOutDelta += line_ynextField + SegmentGap;
                    segmentContainerControlIndex += 1;
                }


            }
        }

        /// <summary>
        /// Spans above ColCount are clamped. Example: with breakpoints 250 and 500, a 400 px
        /// segment uses the MD span and a 501 px segment uses the LG span.
        /// </summary>
        private int calculateColSpan(int colSpan_sm, int colSpan_md, int colSpan_lg, int segmentContainerWidth)
        {
            int colSpan_sm_calculated = Math.Min(colSpan_sm, _colCount);
            int colSpan_md_calculated = Math.Min(colSpan_md, _colCount);
            int colSpan_lg_calculated = Math.Min(colSpan_lg, _colCount);

            int colSpan;
            if (segmentContainerWidth < _breakPoints[0])//SM
                colSpan = colSpan_sm_calculated;
            else if (segmentContainerWidth >= _breakPoints[0] && segmentContainerWidth <= _breakPoints[1])
                colSpan = colSpan_md_calculated;
            else
                colSpan = colSpan_lg_calculated;

            return colSpan;
        }

        private bool isNewLine(string fieldid)
        {
            return fieldid.Contains("newline");
        }

        private bool canSkipLayout(Control control)
        {
            // A visible body is never skipped. An invisible body is still laid out when an
            // ancestor Form is found and that form is itself hidden, since Control.Visible reads
            // false while a parent is hidden; otherwise it is skipped.
            if (control == null) return true;
            if (control.Visible) return false;

            var form = UIUtil.FindInAncestor<Form>(control, 30);
            if (form != null && !form.Visible) return false;

            return true;
        }

        private int getSegmentWidth(Control segmentContainer, int gridwidth)
        {//取得容器全部长度
            // Requires the right margin recorded by Layout. Example: grid width 800, X 20 and
            // margin 30 give 750, and a maxWidth of 600 caps it at 600.
            var rtn = gridwidth - segmentContainer.Location.X - _segmentContainerInitialRightMarginMap[segmentContainer];
            if (_segmentContainerMaxWidthMap[segmentContainer] != -1)
            {
                rtn = Math.Min(rtn, _segmentContainerMaxWidthMap[segmentContainer]);
            }

            return rtn;
        }
    }

    public class FlexGridFieldLayout
    {
        public FlexGridFieldLayout()
        {

        }
        /// <summary>
        /// label 上置
        /// </summary>
        public static int LabelTopStyle(Control bodyControl, Control labelControl, Control hintControl, Control suffixControl, int x_in_segment, int y_in_segment, int fieldWidth)
        {
            // Stacks the label, body and hint top to bottom with 2 px gaps and puts the suffix to
            // the right of the body. Example: label 15, body 20 and hint 12 give 15 + 2 + 20 + 2 +
            // 12 = 51, unless the suffix is taller.
            int height_body = bodyControl.Height;
            int height_label = labelControl == null ? 0 : labelControl.Height;
            int height_hint = hintControl == null ? 0 : hintControl.Height;
            int width_suffix = suffixControl == null ? 0 : suffixControl.Width;
            int height_suffix = suffixControl == null ? 0 : suffixControl.Height;

            int height_layoutTotal = new int[] { height_label + (height_label == 0 ? 0 : 2) + height_body + (height_hint == 0 ? 0 : 2) + height_hint, height_suffix }.Max();

            // The suffix is capped at 50 px wide, and the body takes the remaining field width
            // minus a 2 px gap, so the body and suffix fill the allotted width exactly.
            width_suffix = Math.Min(width_suffix, 50);
            if (suffixControl != null) suffixControl.Width = width_suffix;

            int width_body = fieldWidth - (suffixControl == null ? 0 : width_suffix + 2);
            if (bodyControl != null) bodyControl.Width = width_body;



            // The hint is kept the same width as the body, so long hint text wraps or clips under
            // the body rather than under the suffix.
            if (hintControl != null) hintControl.Width = width_body;

            if (labelControl != null)
            {
                labelControl.Location = new Point(x_in_segment, y_in_segment);
            }

            if (bodyControl != null)
            {
                bodyControl.Location = new Point(x_in_segment, y_in_segment + (labelControl == null ? 0 : height_label + 2));
            }

            if (hintControl != null)
            {
                hintControl.Location = new Point(x_in_segment, y_in_segment + (labelControl == null ? 0 : height_label + 2) + height_body + 2);
            }

            if (suffixControl != null)
            {
                suffixControl.Location = new Point(x_in_segment + width_body + 2, y_in_segment + height_label + 2);
            }

            return height_layoutTotal;
        }

        /// <summary>
        /// Places the label in a 90 px band, right-aligned to x + 90, and starts the body, hint and
        /// suffix at x + 92 when a label exists. The height is the largest of the label, the body
        /// plus the hint, and the suffix.
        /// </summary>
        public static int LabelLeftStyle(Control bodyControl, Control labelControl, Control hintControl, Control suffixControl, int x_in_segment, int y_in_segment, int fieldWidth)
        {
            int height_body = bodyControl.Height;
            int width_label = labelControl == null ? 0 : labelControl.Width;
            int height_label = labelControl == null ? 0 : labelControl.Height;
            int height_hint = hintControl == null ? 0 : hintControl.Height;
            int width_suffix = suffixControl == null ? 0 : suffixControl.Width;
            int height_suffix = suffixControl == null ? 0 : suffixControl.Height;

            int height_layoutTotal = new int[] { height_label, height_body + (height_hint == 0 ? 0 : 2) + height_hint, height_suffix }.Max();

            width_suffix = Math.Min(width_suffix, 50);
            if (suffixControl != null) suffixControl.Width = width_suffix;

            // Example: a field width of 200 with a label and a 30 px suffix leaves 200 - 32 - 92 =
            // 76 px for the body.
            int width_body = fieldWidth - (suffixControl == null ? 0 : width_suffix + 2) - (labelControl == null ? 0 : 92);
            if (bodyControl != null) bodyControl.Width = width_body;
            if (hintControl != null) hintControl.Width = width_body;

            if (labelControl != null)
            {
                // Subtracting the label's own width makes labels of different lengths end at the
                // same x + 90 edge.
                labelControl.Location = new Point(90 - width_label + x_in_segment, y_in_segment);
            }

            if (bodyControl != null)
            {
                bodyControl.Location = new Point((labelControl == null ? 0 : 92) + x_in_segment, y_in_segment);
            }

            if (hintControl != null)
            {
                hintControl.Location = new Point((labelControl == null ? 0 : 92) + x_in_segment, y_in_segment + height_body + 2);
            }

            if (suffixControl != null)
            {
                // The suffix sits 2 px right of the body and is top-aligned with it, unlike the
                // top-label style, which offsets it by the label height.
                suffixControl.Location = new Point((labelControl == null ? 0 : 92) + width_body + 2 + x_in_segment, y_in_segment);
            }

            return height_layoutTotal;
        }
    }
}
