/*
 * Keeps DIO state per port in parallel lists and shows it in a grid whose rows each carry a (port,
 * line) tag. Init builds the state and the rows from the line counts. Painting reads the state,
 * and clicks change it and raise the optional callbacks given to the constructor. A line's
 * direction is a bool, true for output. GetDOData, UpdateDIData and the DO change index all
 * flatten the lines of enabled ports in port-then-line order through Lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.Common.UI
{
    /// <summary>
    /// Single-point DIO settings as a grid with one row per line: port enable, line direction
    /// (O/I), and a DO switch or a DI lamp. Clicking a cell toggles it.
    /// </summary>
    public class StaticDIOConfigPanel : UserControl, IDIOConfig
    {
        /// <summary>
        /// Columns 0 and 1 hold the port and line text and keep the grid's default painting.
        /// </summary>
        private const int COL_ENABLE = 2;
        private const int COL_DIRECTION = 3;
        private const int COL_VALUE = 4;

        /// <summary>
        /// Any of these may be null; DynamicDIOConfigPanel passes null for all three, so it raises
        /// nothing.
        /// </summary>
        private readonly EventHandler _portEnableChanged;
        private readonly EventHandler _directionChanged;
        private readonly EventHandler<DODataChangedEventArgs> _doDataChanged;
        private readonly DoubleBufferedDataGridView _grid;

        private DIOConfigType _dioConfigType;
        private int[] _diLines;
        private int[] _doLines;
        /// <summary>
        /// Indexed by port; the three lists below hold one array per port, as long as the larger of
        /// its DI and DO line counts.
        /// </summary>
        private bool[] _portsEnable;
        private List<bool[]> _directionMap;
        private List<bool[]> _doData;
        private List<bool[]> _diData;
        /// <summary>
        /// False locks the enable and direction cells.
        /// </summary>
        private bool _configEnabled = true;

        public StaticDIOConfigPanel(EventHandler portEnableChanged, EventHandler directionChanged, EventHandler<DODataChangedEventArgs> doDataChanged)
        {
            _portEnableChanged = portEnableChanged;
            _directionChanged = directionChanged;
            _doDataChanged = doDataChanged;
            _grid = new DoubleBufferedDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window,
            };
            _grid.Columns.Add("port", "Port");
            _grid.Columns.Add("line", "Line");
            _grid.Columns.Add("enable", "Enable");
            _grid.Columns.Add("direction", "Direction");
            _grid.Columns.Add("value", "Value");
            // The grid is read-only, so clicks change values only through Grid_CellMouseClick.
            _grid.CellPainting += Grid_CellPainting;
            _grid.CellMouseClick += Grid_CellMouseClick;
            Controls.Add(_grid);
        }

        /// <summary>
        /// Keys: "DIOConfigType" (DIOConfigType), "DILines" and "DOLines" (int[], lines per port).
        /// Every port starts enabled, and a line starts as an input when the port has an input
        /// line for it.
        /// </summary>
        public void Init(Dictionary<string, object> configMap)
        {
            _dioConfigType = (DIOConfigType)configMap["DIOConfigType"];
            _diLines = (int[])configMap["DILines"];
            _doLines = (int[])configMap["DOLines"];
            // The port count comes from the DI array; DOLines is read by the same port index, so
            // it must be at least as long.
            _portsEnable = Enumerable.Repeat(true, _diLines.Length).ToArray();
            _directionMap = new List<bool[]>();
            _doData = new List<bool[]>();
            _diData = new List<bool[]>();
            _grid.Rows.Clear();
            for (int port = 0; port < _portsEnable.Length; port++)
            {
                int lineCount = Math.Max(_diLines[port], _doLines[port]);
                _directionMap.Add(Enumerable.Range(0, lineCount).Select(line => line >= _diLines[port]).ToArray());
                _doData.Add(new bool[lineCount]);
                _diData.Add(new bool[lineCount]);
                for (int line = 0; line < lineCount; line++)
                {
                    int row = _grid.Rows.Add("Port" + port, "Line" + line, "", "", "");
                    _grid.Rows[row].Tag = Tuple.Create(port, line);
                }
            }
        }

        public bool[] GetPortsEnable()
        {
            // The live array is returned, so later clicks change what the caller holds.
            return _portsEnable;
        }

        public List<bool[]> GetDirectionMap()
        {
            return _directionMap;
        }

        /// <summary>
        /// Output lines of the enabled ports, by port and then line.
        /// </summary>
        public bool[] GetDOData()
        {
            return Lines(true).Select(t => _doData[t.Item1][t.Item2]).ToArray();
        }

        /// <summary>
        /// diData holds the input lines of the enabled ports, by port and then line.
        /// </summary>
        public void UpdateDIData(bool[] diData)
        {
            // Zip stops at the shorter sequence, so extra values are ignored and missing ones
            // leave old values in place.
            foreach (var item in Lines(false).Zip(diData, Tuple.Create))
            {
                _diData[item.Item1.Item1][item.Item1.Item2] = item.Item2;
            }
            // Only the value column shows DI lamps, so only it is repainted.
            _grid.InvalidateColumn(COL_VALUE);
        }

        /// <summary>
        /// Locks enable and direction; DO switches stay usable.
        /// </summary>
        public void EnableConfigPanel(bool enable)
        {
            _configEnabled = enable;
            _grid.Invalidate();
        }

        /// <summary>
        /// Example: ports enabled {true, false}, port 0 directions {in, in, out}: Lines(true) gives
        /// (0,2), Lines(false) gives (0,0), (0,1); port 1 is skipped.
        /// </summary>
        private IEnumerable<Tuple<int, int>> Lines(bool output)
        {
            return from port in Enumerable.Range(0, _portsEnable.Length)
                   where _portsEnable[port]
                   from line in Enumerable.Range(0, _directionMap[port].Length)
                   where _directionMap[port][line] == output
                   select Tuple.Create(port, line);
        }

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Negative rows are headers.
            if (e.RowIndex < 0 || e.ColumnIndex < COL_ENABLE)
            {
                return;
            }
            var cell = (Tuple<int, int>)_grid.Rows[e.RowIndex].Tag;
            int port = cell.Item1, line = cell.Item2;
            bool isOutput = _directionMap[port][line];
            e.PaintBackground(e.CellBounds, false);
            if (e.ColumnIndex == COL_ENABLE)
            {
                Renderers.CheckBoxRenderer.Draw(e.Graphics, e.CellBounds, _portsEnable[port], _configEnabled);
            }
            else if (e.ColumnIndex == COL_DIRECTION)
            {
                Renderers.DIODirectionSymbolRender.Draw(e.Graphics, e.CellBounds, isOutput, _configEnabled && _portsEnable[port]);
            }
            else if (isOutput)
            {
                Renderers.SwitchRenderer.Draw(e.Graphics, e.CellBounds, _doData[port][line], _portsEnable[port]);
            }
            else
            {
                Renderers.LEDRenderer.Draw(e.Graphics, e.CellBounds, _diData[port][line], _portsEnable[port]);
            }
            e.Handled = true;
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            var cell = (Tuple<int, int>)_grid.Rows[e.RowIndex].Tag;
            int port = cell.Item1, line = cell.Item2;
            // Toggling enable changes which lines Lines yields, so the flattened DO and DI arrays
            // change length and order.
            if (e.ColumnIndex == COL_ENABLE && _configEnabled)
            {
                _portsEnable[port] = !_portsEnable[port];
                _portEnableChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (e.ColumnIndex == COL_DIRECTION && _configEnabled && _portsEnable[port] && _dioConfigType != DIOConfigType.CannotConfig)
            {
                bool isOutput = !_directionMap[port][line];
                // ConfigByPort turns every line of the port the port can turn, ConfigByLine only
                // the clicked one.
                for (int i = 0; i < _directionMap[port].Length; i++)
                {
                    if ((_dioConfigType == DIOConfigType.ConfigByPort || i == line) && i < (isOutput ? _doLines[port] : _diLines[port]))
                    {
                        _directionMap[port][i] = isOutput;
                    }
                }
                _directionChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (e.ColumnIndex == COL_VALUE && _portsEnable[port] && _directionMap[port][line])
            {
                _doData[port][line] = !_doData[port][line];
                // The index sent is the line's position among enabled output lines, the same order
                // as GetDOData.
                _doDataChanged?.Invoke(this, new DODataChangedEventArgs { Indice = new[] { Lines(true).ToList().IndexOf(cell) }, NewVal = _doData[port][line] });
            }
            _grid.Invalidate();
        }
    }
}
