/*
 * Hosts a function picker for the simulated counter board: a tree of input and output counter
 * functions on the left, and the selected function's configuration form embedded in configPanel on
 * the right. Clicking a node builds a full enum name. SetFunction resolves that name and maps it
 * through _configFormTypeMap to a form type, stopping and closing the previous form first. Start
 * and Stop reach the embedded form's public Start or Stop method by reflection. Through SetStatus
 * they also lock the tree while a run is active, so the function cannot change mid-run.
 */
using RenbeTec.DevicePlugin.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
namespace RenbeTec.DevicePlugin.DAQSim
{
    public class CIOMainForm : Form
    {
        /// <summary>
        /// Maps CIFunction and COFunction values to the form type that SetFunction instantiates.
        /// Each type needs a constructor that accepts the board name and the counter number, in
        /// that order.
        /// </summary>
        Dictionary<object, Type> _configFormTypeMap = new Dictionary<object, Type>();
        
        Dictionary<string, object> _counterInfo;
        private Form _configForm;
        private string _moduleName;
        private string _boardName;
        private int _counterNum;
        private string[] _ciFuncs;
        private string[] _coFuncs;
        bool _isRunning;

        private IContainer components = null;
        private SplitContainer splitContainer;
        private TreeView funcsTreeView;
        private Label funcLabel;
        private Panel funcPanel;
        private Panel configPanel;

        public CIOMainForm(string moduleName, string boardName, string platform, string counterNum)
        {
            InitializeComponent();

            _moduleName = moduleName;
            _boardName = boardName;
            // If the counter number is not an integer, the form stays empty: no tree nodes, no
            // selected function and no embedded form.
            if (!int.TryParse(counterNum, out _counterNum))
            {
                return;
            }
			_ciFuncs = null;
			_coFuncs = null;

			void SetupFunctions()
            {
                _configFormTypeMap = new Dictionary<object, Type>{

                    {CIFunction.Counting, typeof(DAQSimCICounting)},
                    {CIFunction.Measurement, typeof(DAQSimCIMeasure)},

                    {COFunction.Default, typeof(DAQSimCO)}
                };
                // These names become tree node texts and, on a click, enum member names, so each
                // must match a member of CIFunction or COFunction. "Default" is shown as the Input
                // or Output root itself.
                _ciFuncs = new string[] { "Counting", "Measurement" };
                _coFuncs = new string[] { "Default" };
            }

            SetupFunctions();
            InitFuncTreeView(_ciFuncs, _coFuncs);
            // Must equal the namespace of CIFunction and COFunction. The format is
            // namespace.EnumType/Member, e.g.
            // "RenbeTec.DevicePlugin.Common.CIFunction/Counting".
            const string enumFullNamePrefix = "RenbeTec.DevicePlugin.Common";
            // Opens the first input function, or the first output function when there are no
            // inputs. With the current lists this is
            // "RenbeTec.DevicePlugin.Common.CIFunction/Counting", titled "Counting".
            if (_ciFuncs != null && _ciFuncs.Length > 0)
            {
                SetFunction($"{enumFullNamePrefix}.{nameof(CIFunction)}/" + _ciFuncs[0]);
				funcLabel.Text = getTitle(_ciFuncs[0], true);
			}
            else if (_coFuncs != null && _coFuncs.Length > 0)
            {
                SetFunction($"{enumFullNamePrefix}.{nameof(COFunction)}/" + _coFuncs[0]);
				funcLabel.Text = getTitle(_coFuncs[0], false);
			}

            // Mirrors the tree's labelling: "Default" becomes the root text Input or Output, and
            // any other function keeps its own name.
            string getTitle(string func, bool isInput)
            {
                string title;
                if (isInput == true)
                {
                    switch (func)
                    {
                        case "Default":
                            title = "Input";
                            break;
                        default:
                            title = func;
                            break;
                    }
                }
				else
				{
					switch (func)
					{
						case "Default":
							title = "Output";
							break;
						default:
							title = func;
							break;
					}
				}

				return title;
            }
        }

        public void Start()
        {
            if (_configForm == null) { return; }
            // The tree is locked before the embedded form is told to start.
            SetStatus(true);
            UIUtil.CrossThreadCallMethod(_configForm, () =>
            {
                // The method is found by name on the form's runtime type, so any embedded form
                // with a public Start method works. A form without one is skipped.
                var mi = _configForm.GetType().GetMethod("Start");
                if (mi == null) { return; }
                mi.Invoke(_configForm, null);
            });
        }

        public void Stop()
        {
            if (_configForm == null) { return; }
            // Stop runs before the tree is unlocked, so a new function can be chosen only after
            // the current one has been told to stop.
            UIUtil.CrossThreadCallMethod(_configForm, () =>
            {
                var mi = _configForm.GetType().GetMethod("Stop");
                if (mi == null) { return; }
                mi.Invoke(_configForm, null);
            });
            SetStatus(false);
        }

        public event EventHandler<AsyncCompletedEventArgs> TaskTerminated;

		#region 辅助方法
		/// <summary>
		/// Builds one root for each non-empty list and wires the click handler that turns a node
		/// into a full enum name.
		/// </summary>
		private void InitFuncTreeView(string[] ciFuncs, string[] coFuncs)
		{
			funcsTreeView.Nodes.Clear();
			funcsTreeView.NodeMouseClick += (sender, e) =>
			{
				TreeNode selectedNode = e.Node;
				// Only nodes tagged as available react. A root whose list has no "Default" entry
				// has no Tag and only groups its children.
				if (selectedNode.Tag == null) { return; }
				var nodeText = selectedNode.Text;

				string enumType = null;
				string enumItemName = null;
				// A root click stands for the Default member. A child click takes the enum type
				// from its parent, e.g. child Measurement under Input gives
				// "RenbeTec.DevicePlugin.Common.CIFunction/Measurement".
				if (selectedNode.Parent == null)
				{
					enumType = nodeText == "Input" ? nameof(CIFunction) : nameof(COFunction);
					enumItemName = "Default";
				}
				else
				{
					enumType = selectedNode.Parent.Text == "Input" ? nameof(CIFunction) : nameof(COFunction);
					enumItemName = nodeText;
				}
				const string enumFullNamePrefix = "RenbeTec.DevicePlugin.Common";
				var enumFullName = enumFullNamePrefix + $".{enumType}/" + enumItemName;
				funcLabel.Text = selectedNode.Text;
				SetFunction(enumFullName);
			};

			// Underlined black text marks selectable nodes against the tree's SlateGray default
			// colour.
			void setAvailableNodeStyle(TreeNode node)
			{
				var t = node.NodeFont;
				node.NodeFont = new Font(t.Name, t.Size, t.Style | FontStyle.Underline);
				node.ForeColor = Color.Black;
			}

			if (ciFuncs != null && ciFuncs.Length > 0)
			{
				TreeNode ciNode = new TreeNode("Input");
				ciNode.NodeFont = new Font("Arial", 10, FontStyle.Bold);
				foreach (string func in ciFuncs)
				{
					if (func == "Default")
					{
						ciNode.Tag = true;
                        setAvailableNodeStyle(ciNode);
					}
					else
					{
						TreeNode node = new TreeNode(func);
						node.Tag = true;
						node.Text = func;
						node.NodeFont = new Font("Arial", 9, FontStyle.Bold);
                        setAvailableNodeStyle(node);
                        ciNode.Nodes.Add(node);
                    }
                }
				funcsTreeView.Nodes.Add(ciNode);
			}

			if (coFuncs != null && coFuncs.Length > 0)
			{
				TreeNode coNode = new TreeNode("Output");
				coNode.NodeFont = new Font("Arial", 10, FontStyle.Bold);
				foreach (string func in coFuncs)
				{
					if (func == "Default")
					{
						coNode.Tag = true;
                        setAvailableNodeStyle(coNode);
					}
					else
					{
						TreeNode node = new TreeNode(func);
						node.Tag = true;
						node.Text = func;
						node.NodeFont = new Font("Arial", 9, FontStyle.Bold);
                        setAvailableNodeStyle(node);
                        coNode.Nodes.Add(node);
                    }
                }
                funcsTreeView.Nodes.Add(coNode);
            }
			funcsTreeView.ExpandAll();
		}
        
        private void SetFunction(string functionFullName)
        {
            // Without a mapping nothing changes, not even the current form.
            if (_configFormTypeMap == null || _configFormTypeMap.Count == 0) { return; }
            // The current form is stopped and closed before the lookup, so a name with no mapping
            // leaves no active form.
            if (_configForm != null)
            {
                Stop();
                _configForm.Close();
                _configForm = null;
            }

            var enumValue = EnumUtil.GetEnumValueByEnumFullName(functionFullName);
            if (_configFormTypeMap.ContainsKey(enumValue))
            {
                // Arguments reach the form type's constructor by position: board name, then
                // counter number.
                _configForm = (Form)Activator.CreateInstance(_configFormTypeMap[enumValue], _boardName, _counterNum);
                // Non-top-level, borderless and docked to fill, so the form renders inside
                // configPanel instead of as a separate window.
                _configForm.TopLevel = false;
                _configForm.FormBorderStyle = FormBorderStyle.None;
                _configForm.Dock = DockStyle.Fill;
                if (configPanel.Controls.Count > 0)
                {
                    configPanel.Controls.Clear();
                }
                configPanel.Controls.Add(_configForm);
                _configForm.Show();
            }
        }

        private void SetStatus(bool isRunning)
        {
            // Repeated calls with the same state return early and skip the cross-thread UI update.
            if (_isRunning == isRunning) { return; }
            _isRunning = isRunning;
            UIUtil.CrossThreadCallMethod(this, () =>
            {
                funcsTreeView.Enabled = !_isRunning;
            });
        }
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CIOMainForm));
            this.splitContainer = new SplitContainer();
            this.funcsTreeView = new TreeView();
            this.funcLabel = new Label();
            this.funcPanel = new Panel();
            this.configPanel = new Panel();
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.funcPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = Color.WhiteSmoke;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.BackColor = SystemColors.Control;
            this.splitContainer.Panel1.Controls.Add(this.funcsTreeView);
            this.splitContainer.Panel2.BackColor = SystemColors.Control;
            this.splitContainer.Panel2.Controls.Add(this.funcLabel);
            this.splitContainer.Panel2.Controls.Add(this.funcPanel);
            // 
            // funcsTreeView
            // 
            this.funcsTreeView.BackColor = Color.White;
            this.funcsTreeView.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.funcsTreeView, "funcsTreeView");
            this.funcsTreeView.ForeColor = Color.SlateGray;
            this.funcsTreeView.FullRowSelect = true;
            this.funcsTreeView.HideSelection = false;
            this.funcsTreeView.ItemHeight = 25;
            this.funcsTreeView.Name = "funcsTreeView";
            this.funcsTreeView.ShowLines = false;
            this.funcsTreeView.ShowPlusMinus = false;
            this.funcsTreeView.ShowRootLines = false;
            // 
            // funcLabel
            // 
            resources.ApplyResources(this.funcLabel, "funcLabel");
            this.funcLabel.ForeColor = Color.DarkGray;
            this.funcLabel.Name = "funcLabel";
            // 
            // funcPanel
            // 
            resources.ApplyResources(this.funcPanel, "funcPanel");
            this.funcPanel.Controls.Add(this.configPanel);
            this.funcPanel.Name = "funcPanel";
            // 
            // configPanel
            // 
            resources.ApplyResources(this.configPanel, "configPanel");
            this.configPanel.Name = "configPanel";
            // 
            // CIOMainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "CIOMainForm";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.funcPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
