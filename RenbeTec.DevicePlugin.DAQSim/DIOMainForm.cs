/*
 * Hosts the digital I/O configuration view and drives the simulated DI and DO tasks from it. The
 * constructor embeds a config form set up for port-based configuration, then creates both tasks on
 * the board name. StartDI reads which ports are enabled and which lines are inputs, rebuilds the
 * DI task with one channel per input line, and starts a background loop. Roughly every 10 ms that
 * loop reads a point and pushes it back to the config form. DO edits in the form rebuild the DO
 * channels and write the form's DO values. _isDITaskRunning is shared between the UI thread and
 * that loop and ends it.
 */
using RenbeTec.DevicePlugin.Common;
using RenbeTec.DevicePlugin.Common.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public class DIOMainForm : Form
    {
        DIOConfigForm _configForm;
        SPDITaskBase _diTask;
        SPDOTaskBase _doTask;
        DIOConfigType _dioConfigType;
        bool _isDITaskRunning;
        public event EventHandler<AsyncCompletedEventArgs> TaskTerminated;
        private BackgroundWorker _diBgWorker;
        private int _diChannelCount;
        private IContainer components;
        private Panel configPanel;

        /// <summary>
        /// A Form can only be placed inside the panel's Controls after TopLevel is set to false;
        /// adding a top-level form as a child control throws.
        /// </summary>
        public DIOMainForm(string moduleName, string boardName, string platform)
        {
            InitializeComponent();
            _diBgWorker= new BackgroundWorker();
            _diBgWorker.WorkerSupportsCancellation= true;

            _configForm = new DIOConfigForm();
            _configForm.TopLevel = false;
            _configForm.Dock = DockStyle.Fill;
            _configForm.FormBorderStyle = FormBorderStyle.None;
            _configForm.SelectedModeChanged += _configForm_SelectedModeChanged;
            _configForm.PortEnableChanged += _configForm_PortEnableChanged;
            _configForm.DirectionChanged += _configForm_DirectionChanged;
            _configForm.DODataChanged += _configForm_DODataChanged;
            Dictionary<string, object> pars = null;
            Dictionary<string, object> dynamicPars = null;
            pars = new Dictionary<string, object>();
            _dioConfigType = DIOConfigType.ConfigByPort;
            // Configuration is by port, with two 8-entry groups each for DI and DO lines.
            pars.Add("DIOConfigType", _dioConfigType);
            pars.Add("DILines", new int[] { 8, 8 });
            pars.Add("DOLines", new int[] { 8, 8 });
            _configForm.Init(pars, dynamicPars);
            if (configPanel.Controls.Count > 0)
            {
                configPanel.Controls.Clear();
            }
            configPanel.Controls.Add(_configForm);
            _configForm.Show();
            //创建DI任务
            _diTask = new SPDAQSimDITask(boardName);
            //创建DO任务
            _doTask = new SPDAQSimDOTask(boardName);
        }

        /// <summary>
        /// A running task is stopped before its channels are rebuilt. The simulated device keeps
        /// its column mapping until it is stopped, so rebuilding on a running task would not change
        /// which ports are read.
        /// </summary>
        public void StartDI()
        {
            if (_diTask != null)
            {
                if (_diTask.IsStart)
                {
                    _diTask.Stop();
                }
            }
            //将控件配置功能禁用
            UIUtil.CrossThreadCallMethod(_configForm, () =>
            {
                _configForm.EnableConfigPanel(false);
            });

            var diInfo = GetDigitalChannelInfo();
            var diPort2lines = diInfo.Item1;
            var diChannelInfo = diInfo.Item2;

            //准备DI任务
            PrepareDITask(diPort2lines, diChannelInfo);
            // The wrapper's Start swallows failures and then leaves IsStart false. In that case
            // the loop keeps running but skips every read.
            _diTask.Start();
            _isDITaskRunning = true;
            //开始任务
            if (_diBgWorker.IsBusy)
            {
                _diBgWorker.CancelAsync();
                _diBgWorker = new BackgroundWorker();
                _diBgWorker.WorkerSupportsCancellation = true;
            }
            _diBgWorker.DoWork += _diBgWorker_DoWork;
            // RunWorkerAsync throws InvalidOperationException while the worker is still busy, so
            // a still-busy worker is cancelled and replaced by a fresh one above.
            _diBgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Clearing the flag also ends the worker loop at its next check, even if cancellation is
        /// not observed first.
        /// </summary>
        public void StopDI()
        {
            if (_isDITaskRunning)
            {
                _diTask.Stop();
            }
            _isDITaskRunning = false;
            //终止后台任务
            if (_diBgWorker.IsBusy)
            {
                _diBgWorker.CancelAsync();
            }
            //允许修改配置
            Common.UIUtil.CrossThreadCallMethod(_configForm, () =>
            {
                _configForm.EnableConfigPanel(true);
            });
        }

        private void _configForm_SelectedModeChanged(object sender, EventArgs e)
        {
            _configForm.GetSelectedMode();
        }

        private void _configForm_PortEnableChanged(object sender, EventArgs e)
        {
        }

        private void _configForm_DirectionChanged(object sender, EventArgs e)
        {
        }

        private void _configForm_DODataChanged(object sender, DODataChangedEventArgs e)
        {
            UpdateDO();
        }

        /// <summary>
        /// 准备数字通道 并将结果加到通道配置中
        /// </summary>
        /// <returns></returns>
        private void UpdateDO()
        {
            // Clears all DO channels, since a non-empty line array with -1 passes the wrapper's
            // guard, then adds one channel per output line. The raw task records only the port, so
            // a port with three output lines gets three channels with the same port number.
            void prepareDOTask(Dictionary<int, int[]> doPort2lines, List<Tuple<int, int>> doChannelInfo)
            {
                _doTask.RemoveChannel(-1, new[] { -1 });
                foreach (var port in doPort2lines.Keys)
                {
                    if (doPort2lines[port].Length == 0)
                    {
                        continue;
                    }
                    foreach (var line in doPort2lines[port])
                    {
                        _doTask.AddChannel(port, new[] { line });
                    }
                }
            }
            //实时更新配置
            var chinfo = GetDigitalChannelInfo();
            var doPort2lines = chinfo.Item3;
            var doChannelInfo = chinfo.Item4;
            prepareDOTask(doPort2lines, doChannelInfo);
            var buffer = _configForm.GetDOData();
            // The DO wrapper starts its task on the first write, so no separate DO Start is
            // needed.
            _doTask.WriteSinglePoint(buffer);
        }

        /// <summary>
        /// Returns, in order: DI lines per port, DI (port, line) pairs, DO lines per port and DO
        /// (port, line) pairs. For an enabled port 0 with directions {true,false,false,true}, DO
        /// lines are 0 and 3, DI lines are 1 and 2, and diChannelInfo gets (0,1) and (0,2).
        /// </summary>
        private Tuple<Dictionary<int, int[]>,
                      List<Tuple<int, int>>, 
                      Dictionary<int, int[]>, 
                      List<Tuple<int, int>>> GetDigitalChannelInfo()
        {
            var ports = _configForm.GetPortsEnableStatus();
            var directionMap = _configForm.GetDirectionMap();

            //存储最终速查结果
            Dictionary<int, int[]> diPort2lines = new Dictionary<int, int[]>();
            Dictionary<int, int[]> doPort2lines = new Dictionary<int, int[]>();
            List<Tuple<int, int>> diChannelInfo = new List<Tuple<int, int>>();
            List<Tuple<int, int>> doChannelInfo = new List<Tuple<int, int>>();

            int port = 0;
            foreach (bool[] line in directionMap)
            {
                // Disabled ports get no dictionary entry at all, so their lines produce no
                // channels. ports must have an entry for every row of the direction map.
                if (!ports[port])
                {
                    port++;
                    continue;
                }
                List<int> indics = new List<int>(), inputIndics = new List<int>();
                int i = 0;
                foreach (var item in line)
                {
                    // true marks an output line; inputIndics collects these for doPort2lines, and
                    // indics collects the input lines.
                    if (item == true)
                    {
                        doChannelInfo.Add(new Tuple<int, int>(port, i));
                        inputIndics.Add(i);
                    }
                    else
                    {
                        diChannelInfo.Add(new Tuple<int, int>(port, i));
                        indics.Add(i);
                    }
                    i++;
                }
                diPort2lines.Add(port, indics.ToArray());
                doPort2lines.Add(port, inputIndics.ToArray());
                port++;
            }
            return new Tuple<Dictionary<int, int[]>, List<Tuple<int, int>>, Dictionary<int, int[]>, List<Tuple<int, int>>>(diPort2lines, diChannelInfo, doPort2lines, doChannelInfo);
        }

        /// <summary>
        /// Polls on the worker thread until _isDITaskRunning is cleared or cancellation is
        /// requested. The buffer is sized once from _diChannelCount, which PrepareDITask set before
        /// the worker was launched.
        /// </summary>
        private void _diBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!_isDITaskRunning) return;
            var worker = sender as System.ComponentModel.BackgroundWorker;

            var sw = new Stopwatch();
            sw.Start();
            var interval = TimeSpan.FromSeconds(0.01);
            bool[] diBuffer = new bool[_diChannelCount];
            
            while (true)
            {
                if (!_isDITaskRunning) break;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                // Read attempts are at least 10 ms apart; the stopwatch is restarted only after a
                // successful UI update.
                if (sw.Elapsed < interval)
                {
                    continue;
                }
                if (_diTask == null) continue;
                if (!_diTask.IsStart) continue;
                //数据采集&通道投影
                _diTask.ReadSinglePoint(ref diBuffer);                
                if (diBuffer == null) continue;
                if (diBuffer.Length != _diChannelCount) continue;

                //更新画面
                UIUtil.CrossThreadCallMethod(_configForm, () =>
                {
                    _configForm.UpdateDIData(diBuffer);
                });
                sw.Restart();
            }
        }
        /// <summary>
        /// Rebuilds the DI task with one channel per input line across enabled ports. The recorded
        /// count equals the number of channels added, which is the length ReadSinglePoint requires.
        /// </summary>
        private void PrepareDITask(Dictionary<int, int[]> diPort2lines, List<Tuple<int, int>> diChannelInfo)
        {
            _diTask.RemoveChannel(-1, new[] { -1 });
            foreach (var port in diPort2lines.Keys)
            {
                if (diPort2lines[port].Length == 0)
                {
                    continue;
                }
                foreach (var line in diPort2lines[port])
                {
                    _diTask.AddChannel(port, new[] { line });
                }
            }
            _diChannelCount = diChannelInfo.Count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text for the form and panel are applied from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DIOMainForm));
            this.configPanel = new Panel();
            this.SuspendLayout();
            resources.ApplyResources(this.configPanel, "configPanel");
            this.configPanel.Name = "configPanel";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.configPanel);
            this.Name = "DIOMainForm";
            this.ResumeLayout(false);
        }
    }
}
