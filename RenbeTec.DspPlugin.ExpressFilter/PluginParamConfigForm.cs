/*
 * Keeps the processor list box and the copied _processors list in step by index, and one editor
 * shows the fields of the processor held in _current. A selection change, Add and OK each call
 * SaveCurrent first to write the fields into _current, and only then load another processor or
 * design, so no edit is lost on the way. While LoadCurrent fills the fields, _loading is set, so
 * the change handlers neither rename list items nor mark the processor as edited. Changing the
 * filter type, or a number or choice in one of its panels, adds the processor to _filterEdited,
 * and OK designs only those before it writes the copy back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;

using SeeSharpTools.JY.DSP.Utility.Filter1D;

namespace RenbeTec.DspPlugin.ExpressFilter
{
    /// <summary>
    /// Settings dialog of the plug-in. It edits a copy of the processors list; OK designs the
    /// coefficients of every processor whose IIR or classic fields were changed and writes the copy
    /// and KeepOriginalData back into the settings object given, Cancel leaves that object as it
    /// was. A FIR window configuration holds only its coefficients b, so those are edited directly.
    /// </summary>
    class PluginParamConfigForm : Form
    {
        /// <summary>
        /// Read in the constructor for its processors and KeepOriginalData, and assigned again only
        /// in the OK handler.
        /// </summary>
        private readonly ExpressFilterPluginParam _param;
        /// <summary>
        /// Working copy edited by the dialog; entry i matches item i of _processorList, whose items
        /// hold only the names.
        /// </summary>
        private readonly List<ExpressFilterProcessorParam> _processors;
        /// <summary>
        /// Processors whose filter fields the user changed; a removed processor may stay in this
        /// set, but OK designs only those still in _processors.
        /// </summary>
        private readonly HashSet<ExpressFilterProcessorParam> _filterEdited = new HashSet<ExpressFilterProcessorParam>();
        /// <summary>
        /// Processor whose values the editor shows and SaveCurrent writes to; null while nothing is
        /// selected.
        /// </summary>
        private ExpressFilterProcessorParam _current;
        /// <summary>
        /// True while the dialog itself changes the fields or a list item, so the handlers can tell
        /// that apart from a user edit.
        /// </summary>
        private bool _loading;

        private readonly ListBox _processorList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Panel _editor = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        /// <summary>
        /// _fields holds the settings every filter type shares; each of the three panels below
        /// holds the fields of one type, and ShowFilterPanel shows only the panel for the chosen
        /// type.
        /// </summary>
        private readonly TableLayoutPanel _fields = Table();
        private readonly TextBox _name = new TextBox();
        private readonly CheckBox _enabled = new CheckBox();
        private readonly TextBox _targetExpression = new TextBox();
        private readonly CheckBox _zeroPhase = new CheckBox();
        /// <summary>
        /// Items are the FilterType names, so SaveCurrent can Enum.Parse its text and
        /// ShowFilterPanel can compare it with ToString of each value.
        /// </summary>
        private readonly ComboBox _filterType = Choice(Enum.GetNames(typeof(FilterType)));

        private readonly TableLayoutPanel _iirPanel = Table();
        private readonly ComboBox _iirMethod = Choice(FilterDesign.IIRDesignMethods);
        private readonly ComboBox _iirBand = Choice(Enum.GetNames(typeof(IIRBandType)));
        /// <summary>
        /// Number(0) shows no decimal places, as the order is stored as an int; SaveCurrent
        /// truncates the value with an (int) cast.
        /// </summary>
        private readonly NumericUpDown _iirOrder = Number(0);
        private readonly NumericUpDown _iirLowCutoff = Number(), _iirHighCutoff = Number(), _iirRp = Number(), _iirRs = Number(), _iirSampleRate = Number();

        private readonly TableLayoutPanel _firPanel = Table();
        /// <summary>
        /// Coefficients as text, written with round-trip formatting by LoadCurrent and parsed back
        /// by SaveCurrent.
        /// </summary>
        private readonly TextBox _firCoefficients = new TextBox { Multiline = true, Height = 120, ScrollBars = ScrollBars.Vertical };

        private readonly TableLayoutPanel _classicPanel = Table();
        private readonly ComboBox _classicType = Choice(Enum.GetNames(typeof(AntialiasingFilterType)));
        private readonly ComboBox _classicBand = Choice(FilterDesign.ClassicBandTypes);
        private readonly ComboBox _classicModel = Choice(FilterDesign.ClassicFIRDesignModels.Concat(FilterDesign.IIRDesignMethods).ToArray());
        private readonly NumericUpDown _lowerPass = Number(), _lowerStop = Number(), _higherPass = Number(), _higherStop = Number();
        private readonly NumericUpDown _passbandRipple = Number(), _stopbandRejection = Number(), _classicSampleRate = Number();

        private readonly CheckBox _keepOriginalData = new CheckBox { Text = "Keep original data", AutoSize = true };

        public PluginParamConfigForm(ExpressFilterPluginParam param)
        {
            _param = param;
            // A deep copy through the same JSON form the settings file uses, so Cancel drops every edit.
            _processors = JsonSerializer.Deserialize<List<ExpressFilterProcessorParam>>(JsonSerializer.Serialize(param.Processors));

            Text = "Express Filter";
            Width = 640;
            Height = 600;
            StartPosition = FormStartPosition.CenterParent;

            AddRow(_fields, "Name", _name);
            AddRow(_fields, "Enabled", _enabled);
            AddRow(_fields, "Target channels", _targetExpression);
            AddRow(_fields, "Zero phase", _zeroPhase);
            AddRow(_fields, "Filter type", _filterType);
            AddRow(_iirPanel, "Design method", _iirMethod);
            AddRow(_iirPanel, "Band type", _iirBand);
            AddRow(_iirPanel, "Order", _iirOrder);
            AddRow(_iirPanel, "Low cutoff frequency", _iirLowCutoff);
            AddRow(_iirPanel, "High cutoff frequency", _iirHighCutoff);
            AddRow(_iirPanel, "Passband ripple Rp (dB)", _iirRp);
            AddRow(_iirPanel, "Stopband attenuation Rs (dB)", _iirRs);
            AddRow(_iirPanel, "Sample rate", _iirSampleRate);
            AddRow(_firPanel, "Coefficients b", _firCoefficients);
            AddRow(_classicPanel, "Type", _classicType);
            AddRow(_classicPanel, "Band type", _classicBand);
            AddRow(_classicPanel, "Design model", _classicModel);
            AddRow(_classicPanel, "Lower pass frequency", _lowerPass);
            AddRow(_classicPanel, "Lower stop frequency", _lowerStop);
            AddRow(_classicPanel, "Higher pass frequency", _higherPass);
            AddRow(_classicPanel, "Higher stop frequency", _higherStop);
            AddRow(_classicPanel, "Passband ripple (dB)", _passbandRipple);
            AddRow(_classicPanel, "Stopband rejection (dB)", _stopbandRejection);
            AddRow(_classicPanel, "Sample rate", _classicSampleRate);
            // Docked to the top in reverse order: the common fields, then the filter type's own fields.
            _editor.Controls.AddRange(new Control[] { _iirPanel, _firPanel, _classicPanel, _fields });

            var add = new Button { Text = "Add" };
            var remove = new Button { Text = "Remove" };
            var listButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            listButtons.Controls.AddRange(new Control[] { add, remove });
            var listPanel = new Panel { Dock = DockStyle.Left, Width = 180 };
            // The list is added before its buttons: WinForms docks the last added control first,
            // so the buttons take the bottom edge and the list fills what is left.
            listPanel.Controls.Add(_processorList);
            listPanel.Controls.Add(listButtons);

            var ok = new Button { Text = "OK" };
            // Cancel closes through its DialogResult without touching _param; OK has no
            // DialogResult, so the dialog stays open until its handler sets one.
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var dialogButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow, Cancel sits at the right edge, then OK, then the check box.
            dialogButtons.Controls.AddRange(new Control[] { cancel, ok, _keepOriginalData });
            AcceptButton = ok;
            CancelButton = cancel;

            // The filling editor is added first, so it is docked last, into the space the list on
            // the left and the buttons at the bottom leave.
            Controls.Add(_editor);
            Controls.Add(listPanel);
            Controls.Add(dialogButtons);

            _keepOriginalData.Checked = param.KeepOriginalData;
            _processorList.Items.AddRange(_processors.Select(p => (object)p.Name).ToArray());
            _processorList.SelectedIndexChanged += (s, e) =>
            {
                // Ignored while _loading is set, as during the item rename in the name handler
                // below.
                if (_loading) { return; }
                // The fields still show the previously selected processor, so they are saved into
                // it before the new one is loaded.
                SaveCurrent();
                LoadCurrent(_processorList.SelectedIndex < 0 ? null : _processors[_processorList.SelectedIndex]);
            };
            _name.TextChanged += (s, e) =>
            {
                if (_loading) { return; }
                _loading = true;
                // Keeps the list entry in step with the name as it is typed; the processor's Name
                // itself is set only by SaveCurrent.
                _processorList.Items[_processorList.SelectedIndex] = _name.Text;
                _loading = false;
            };
            // This handler is not guarded by _loading, so a type change made by LoadCurrent also
            // switches panels; LoadCurrent calls ShowFilterPanel again at its end, which covers a
            // load that leaves the type unchanged.
            _filterType.SelectedIndexChanged += (s, e) => ShowFilterPanel();
            // Panel labels and the FIR text box are neither NumericUpDown nor ComboBox, so only
            // the numbers and choices of the three panels and the filter type mark a processor as
            // edited.
            foreach (var control in _iirPanel.Controls.OfType<Control>().Concat(_firPanel.Controls.OfType<Control>()).Concat(_classicPanel.Controls.OfType<Control>()).Concat(new[] { _filterType }))
            {
                EventHandler edited = (s, e) =>
                {
                    // Changes made by LoadCurrent, or made with no processor selected, do not
                    // count as edits.
                    if (!_loading && _current != null) { _filterEdited.Add(_current); }
                };
                if (control is NumericUpDown number) { number.ValueChanged += edited; }
                if (control is ComboBox comboBox) { comboBox.SelectedIndexChanged += edited; }
            }
            add.Click += (s, e) =>
            {
                SaveCurrent();
                // Named from the count: with two processors the new one is Filter3, and after a
                // removal a name can repeat.
                var processor = new ExpressFilterProcessorParam("Filter" + (_processors.Count + 1));
                _processors.Add(processor);
                _processorList.Items.Add(processor.Name);
                // Selecting the new entry raises SelectedIndexChanged, which loads the new
                // processor into the editor.
                _processorList.SelectedIndex = _processors.Count - 1;
            };
            remove.Click += (s, e) =>
            {
                int index = _processorList.SelectedIndex;
                if (index < 0) { return; }
                // With _current null, the SaveCurrent run by the selection change below returns at
                // once instead of writing into the processor being removed.
                _current = null;
                _processors.RemoveAt(index);
                _processorList.Items.RemoveAt(index);
                // Removing index 2 of three selects index 1; removing the only processor gives
                // Math.Min(0, -1) = -1, so nothing is selected.
                _processorList.SelectedIndex = Math.Min(index, _processors.Count - 1);
                // An empty list gets LoadCurrent(null) directly, which disables the editor whether
                // or not a selection event fired.
                if (_processors.Count == 0) { LoadCurrent(null); }
            };
            ok.Click += (s, e) =>
            {
                try
                {
                    // Saves the fields shown; a token in the FIR text that double.Parse rejects
                    // throws here and is reported like a design failure.
                    SaveCurrent();
                    // Only processors still in the list whose filter fields were changed are
                    // designed; the others keep their coefficients.
                    foreach (var processor in _processors.Where(_filterEdited.Contains))
                    {
                        Design(processor.FilterConfig);
                    }
                }
                catch (Exception ex)
                {
                    // On failure _param is not assigned and the dialog stays open, so the user can
                    // correct the fields.
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The working list itself becomes the list of the settings object.
                _param.Processors = _processors;
                _param.KeepOriginalData = _keepOriginalData.Checked;
                // Setting DialogResult closes a modal dialog.
                DialogResult = DialogResult.OK;
            };

            // Disables the editor and sets the panel visibility before anything is selected;
            // selecting index 0 then goes through the selection handler, whose SaveCurrent does
            // nothing because _current is still null.
            LoadCurrent(null);
            if (_processors.Count > 0) { _processorList.SelectedIndex = 0; }
        }

        /// <summary>
        /// Passes the configuration of the chosen type to FilterDesign.Design; a FIR configuration,
        /// or any other type, is left as it is.
        /// </summary>
        private static void Design(FilterConfig config)
        {
            switch (config.Type)
            {
                case FilterType.IIR: FilterDesign.Design(config.IIR); break;
                case FilterType.Classic: FilterDesign.Design(config.Classic); break;
            }
        }

        /// <summary>
        /// Fills every field from processor under _loading, so no handler treats the change as an
        /// edit; null only disables the editor and leaves the old values in the fields.
        /// </summary>
        private void LoadCurrent(ExpressFilterProcessorParam processor)
        {
            _loading = true;
            _current = processor;
            _editor.Enabled = processor != null;
            if (processor != null)
            {
                _name.Text = processor.Name;
                _enabled.Checked = processor.Enabled;
                _targetExpression.Text = processor.TargetDataColumnIndexesExpression;
                _zeroPhase.Checked = processor.ZeroPhaseEnabled;
                // A missing configuration is shown with the defaults of a new instance, which is
                // not stored on the processor; SaveCurrent creates one only for the chosen type.
                var config = processor.FilterConfig ?? new FilterConfig();
                _filterType.SelectedItem = config.Type.ToString();
                var iir = config.IIR ?? new IIRConfig();
                _iirMethod.SelectedItem = iir.DesignMethod;
                _iirBand.SelectedItem = iir.BandType.ToString();
                // Set clamps each value to the range of its control, because the control rejects
                // values outside that range.
                Set(_iirOrder, iir.Order);
                Set(_iirLowCutoff, iir.LowCutoffFrequency);
                Set(_iirHighCutoff, iir.HighCutoffFrequency);
                Set(_iirRp, iir.Rp);
                Set(_iirRs, iir.Rs);
                Set(_iirSampleRate, iir.SampleRate);
                // Round-trip "R" format with the invariant culture lets SaveCurrent parse the same
                // doubles back; for example {0.25, -1} is shown as "0.25, -1".
                _firCoefficients.Text = string.Join(", ", (config.FIRWindow?.b ?? new double[0]).Select(x => x.ToString("R", CultureInfo.InvariantCulture)));
                var classic = config.Classic ?? new ClassicDesignFilterConfig();
                _classicType.SelectedItem = classic.Type.ToString();
                _classicBand.SelectedItem = classic.BandType;
                _classicModel.SelectedItem = classic.DesignModel;
                Set(_lowerPass, classic.LowerPassFrequency);
                Set(_lowerStop, classic.LowerStopFrequency);
                Set(_higherPass, classic.HigherPassFrequency);
                Set(_higherStop, classic.HigherStopFrequency);
                Set(_passbandRipple, classic.PassbandRipple);
                Set(_stopbandRejection, classic.StopbandRejection);
                Set(_classicSampleRate, classic.SampleRate);
            }
            ShowFilterPanel();
            _loading = false;
        }

        /// <summary>
        /// Writes the fields back into the current processor. Only the configuration of the chosen
        /// filter type is written (and made when missing); the others are left as they were.
        /// </summary>
        private void SaveCurrent()
        {
            if (_current == null) { return; }
            _current.Name = _name.Text;
            _current.Enabled = _enabled.Checked;
            _current.TargetDataColumnIndexesExpression = _targetExpression.Text;
            _current.ZeroPhaseEnabled = _zeroPhase.Checked;
            var config = _current.FilterConfig ?? (_current.FilterConfig = new FilterConfig());
            config.Type = (FilterType)Enum.Parse(typeof(FilterType), _filterType.Text);
            switch (config.Type)
            {
                case FilterType.IIR:
                    var iir = config.IIR ?? (config.IIR = new IIRConfig());
                    iir.DesignMethod = _iirMethod.Text;
                    iir.BandType = (IIRBandType)Enum.Parse(typeof(IIRBandType), _iirBand.Text);
                    iir.Order = (int)_iirOrder.Value;
                    iir.LowCutoffFrequency = (double)_iirLowCutoff.Value;
                    iir.HighCutoffFrequency = (double)_iirHighCutoff.Value;
                    iir.Rp = (double)_iirRp.Value;
                    iir.Rs = (double)_iirRs.Value;
                    iir.SampleRate = (double)_iirSampleRate.Value;
                    break;
                case FilterType.FIR:
                    var fir = config.FIRWindow ?? (config.FIRWindow = new FIRWindowConfig());
                    // Splits on commas and whitespace and drops empty entries, so "0.1,
                    // 0.2\r\n0.3" gives [0.1, 0.2, 0.3] and empty text gives an empty array; the
                    // invariant culture makes the dot the decimal separator.
                    fir.b = _firCoefficients.Text.Split(new[] { ',', ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                    break;
                case FilterType.Classic:
                    var classic = config.Classic ?? (config.Classic = new ClassicDesignFilterConfig());
                    classic.Type = (AntialiasingFilterType)Enum.Parse(typeof(AntialiasingFilterType), _classicType.Text);
                    classic.BandType = _classicBand.Text;
                    classic.DesignModel = _classicModel.Text;
                    classic.LowerPassFrequency = (double)_lowerPass.Value;
                    classic.LowerStopFrequency = (double)_lowerStop.Value;
                    classic.HigherPassFrequency = (double)_higherPass.Value;
                    classic.HigherStopFrequency = (double)_higherStop.Value;
                    classic.PassbandRipple = (double)_passbandRipple.Value;
                    classic.StopbandRejection = (double)_stopbandRejection.Value;
                    classic.SampleRate = (double)_classicSampleRate.Value;
                    break;
            }
        }

        /// <summary>
        /// Shows the panel whose type name equals the combo text and hides the other two; with no
        /// match, all three are hidden.
        /// </summary>
        private void ShowFilterPanel()
        {
            _iirPanel.Visible = _filterType.Text == FilterType.IIR.ToString();
            _firPanel.Visible = _filterType.Text == FilterType.FIR.ToString();
            _classicPanel.Visible = _filterType.Text == FilterType.Classic.ToString();
        }

        /// <summary>
        /// Two columns for label and control; AutoSize with top docking lets each table take the
        /// height of its rows, so the tables stack in the editor.
        /// </summary>
        private static TableLayoutPanel Table()
        {
            return new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top };
        }

        /// <summary>
        /// Adding a label and then a control fills one row from left to right, because the table
        /// has two columns.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            control.Width = 220;
            table.Controls.Add(control);
        }

        private static ComboBox Choice(string[] items)
        {
            // DropDownList allows only the listed items, so the Text that SaveCurrent reads is one
            // of them or empty.
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            comboBox.Items.AddRange(items);
            return comboBox;
        }

        private static NumericUpDown Number(int decimalPlaces = 6)
        {
            // Values range from 0 to 1e9, with six decimal places by default, so a negative value
            // can't be entered.
            return new NumericUpDown { DecimalPlaces = decimalPlaces, Minimum = 0, Maximum = 1000000000 };
        }

        private static void Set(NumericUpDown number, double value)
        {
            // Clamps before assigning, because NumericUpDown throws on a value outside its range:
            // -3.5 becomes 0 and 2e9 becomes 1000000000.
            number.Value = Math.Min(number.Maximum, Math.Max(number.Minimum, (decimal)value));
        }
    }
}
