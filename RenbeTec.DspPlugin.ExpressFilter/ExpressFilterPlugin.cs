/*
 * Filters the columns of a two-dimensional sample block, one column per data channel, using every
 * enabled processor whose channel-index expression covers the number found in that channel's name.
 * CommitDataNames must run before Process or CommitData. It records the input names and column
 * count and returns the output names, and Process fills the output columns in that same order. A
 * separate background path passes blocks through two queues: CommitData copies a block into a free
 * buffer, and the task started by Start takes it, hands the buffer back, counts it and raises
 * DataAvailable. Settings are saved to and loaded from a JSON file, with a per-platform default
 * directory that is checked at construction.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using SeeSharpTools.JY.ArrayUtility;
using SeeSharpTools.JY.DSP.Utility.Filter1D;
using RenbeTec.Public.Struct;


namespace RenbeTec.DspPlugin.ExpressFilter
{
    public class ExpressFilterPlugin
    {

        private const string TOTAL_FILTER_PARAMETER_FILE_NAME = "TotalFilterParameters.json";

        /// <summary>
        /// Number of reusable block buffers that Start puts in the empty queue. With one buffer,
        /// CommitData can accept a new block only after the engine has handed the previous buffer
        /// back.
        /// </summary>
        private const int kNumOfTruckCache = 1;

        /// <summary>
        /// Default limit for ParseChannelListString: a single channel must be below it, while a
        /// range end may equal it.
        /// </summary>
        private const int channelPerCardNum = 255;

        private static readonly string MyEngineName = "Express Filter Plugin Analysis Engine";//获取本插件的名称

        /// <summary>
        /// Process and CommitDataNames read Processors and KeepOriginalData on every call, so
        /// CommitDataNames must be called again after _param changes to keep the output width in
        /// step.
        /// </summary>
        private ExpressFilterPluginParam _param;
        private string _defaultFilterParameterSaveDir;
        private int _numOfInputDataColumns;
        private int _numOfProcessedDataColumns;
        private string[] _inputDataChannelNames;
        private Task _processEngine;
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// A buffer moves from _emptyTrucks to _dataTrucks in CommitData and back to _emptyTrucks
        /// in ProcessEngine.
        /// </summary>
        private ConcurrentQueue<double[,]> _emptyTrucks = new ConcurrentQueue<double[,]>();
        private ConcurrentQueue<double[,]> _dataTrucks = new ConcurrentQueue<double[,]>();
        /// <summary>
        /// Reset by Start and incremented only by the engine task.
        /// </summary>
        private int _processedBlockCount;

        /// <summary>
        /// 已处理的数据块的数量。
        /// </summary>
        public int ProcessedBlockCount => _processedBlockCount;

        public event TaskDataAvailableEventHandler DataAvailable;

        public event TaskCompletedEventHandler TaskCompleted;

        public event AggregateExceptionOccuredEventHandler AggregateExceptionOccured;

        /// <summary>
        /// ShowDialog is modal, so this call blocks until the form closes.
        /// </summary>
        public void ShowConfigDialog()  //参数配置窗口
        {
           
            var form = new PluginParamConfigForm(_param);
            form.ShowDialog();
        }

        /// <summary>
        /// Example: with names "Ch0","Ch1", one processor "LP" with expression "0" and
        /// KeepOriginalData true, Ch0 yields digits "0", which match, so the output is
        /// "Ch0","Ch0_LP". Ch1 yields index 1, which does not match, so it passes as "Ch1".
        /// </summary>
        public string[] CommitDataNames(string[] originalDataNames)
        {
            if(originalDataNames == null || originalDataNames.Length == 0)
            {
                // Thrown for an empty array as well as for null.
                throw new ArgumentNullException("originalDataChannelNames");
            }
            _inputDataChannelNames = new string[originalDataNames.Length];
            Array.Copy(originalDataNames, _inputDataChannelNames, originalDataNames.Length);

            #region (可选)根据滤波器参数重新生成数据名称
            // Every block passed to Process or CommitData must have exactly this many columns.
            _numOfInputDataColumns = originalDataNames.Length;
            var generatedDataNameList = new List<string>();
            for(int i=0;i< _numOfInputDataColumns; i++)
            {

                //找到该通道对应的滤波器
                List<ExpressFilterProcessorParam> matchedProcessors = FindMatchedProcessors(_param.Processors, 0, originalDataNames[i]);
                
                //如果存在匹配的滤波器
                if (matchedProcessors.Count > 0)
                {
                    if (_param.KeepOriginalData)
                    {
                        generatedDataNameList.Add(originalDataNames[i]);
                    }

                    //针对匹配的滤波器进行滤波
                    foreach (var p in matchedProcessors)
                    {
                        //根据是否存在匹配的滤波器构建滤波名称
                        var newName = originalDataNames[i]+"_"+ p.Name;

                        //防止同名通道
                        int j = 1;
                        // Each suffix is appended to the already-suffixed name, so two clashes
                        // turn "Ch0_LP" into "Ch0_LP_1" and then "Ch0_LP_1_2".
                        while (originalDataNames.Contains(newName) || generatedDataNameList.Contains(newName))
                        {
                            newName = newName + "_" + j.ToString();
                            j += 1;
                        }
                        generatedDataNameList.Add(newName);
                    }
                }
                else//采用原始名称
                {
                    generatedDataNameList.Add(originalDataNames[i]);
                }
            }
            // Per input channel this counts one column when nothing matches, otherwise one per
            // matched processor plus one more if KeepOriginalData is set.
            _numOfProcessedDataColumns = generatedDataNameList.Count;
            #endregion

            //传出滤波的列名称（部分未滤波的列可能会被原封不动地传出）
            return generatedDataNameList.ToArray();
        }

        //滤波入口
        public void Process(double[,] data, ref double[,] processedData)
        {
            // CommitDataNames must have run first: it sets the column count checked here and the
            // channel names used for matching.
            if (data == null) { throw new ArgumentNullException(); }
            if (data.GetLength(1) != _numOfInputDataColumns)
            {
                throw new ArgumentException("Number of data columns invalid, must be the same with length of commited data names");
            }

            // One buffer, reused for every input column, with length equal to the block's row
            // count.
            var column = new double[data.GetLength(0)];
            var l = data.GetLength(0);
            // The caller's array is reused and overwritten when its shape already fits; otherwise
            // a new one is allocated and returned through the ref parameter.
            if (processedData == null || processedData.GetLength(0) != l || processedData.GetLength(1) != _numOfProcessedDataColumns)
            {
                processedData = new double[l, _numOfProcessedDataColumns];
            }

            // Output cursor that advances in the same order CommitDataNames built the names, so
            // each name lines up with its column.
            int resultDataColumnIndex = 0;
            for (int i=0;i< _numOfInputDataColumns;i++)
            {
                data.GetArraySubset(i, ref column, MajorOrder.Column);
                //找到该通道对应的滤波器
                List<ExpressFilterProcessorParam> matchedProcessors = FindMatchedProcessors(_param.Processors , 0, _inputDataChannelNames[i]);
                
                //如果存在匹配的滤波器
                if(matchedProcessors.Count > 0)
                {
                    // The unfiltered copy comes before the filtered columns, matching the name
                    // order.
                    if(_param.KeepOriginalData)
                    {
                        column.ReplaceArraySubset(ref processedData, resultDataColumnIndex, MajorOrder.Column);
                        resultDataColumnIndex++;
                    }

                    //针对匹配的滤波器进行滤波
                    foreach (var p in matchedProcessors)
                    {
                        // DoFilter returns a separate array, so the column buffer stays unfiltered
                        // for the next matching processor.
                        DoFilter(column, p.FilterConfig, p.ZeroPhaseEnabled).ReplaceArraySubset(ref processedData, resultDataColumnIndex, MajorOrder.Column);

                        resultDataColumnIndex++;
                    }
                }
                else
                {
                    column.ReplaceArraySubset(ref processedData, resultDataColumnIndex, MajorOrder.Column);
                    resultDataColumnIndex++;
                }
            }
        }

        /// <summary>
        /// Starting discards any blocks still queued, resets the counter, then trims or tops up the
        /// free queue to exactly kNumOfTruckCache buffers.
        /// </summary>
        public void Start()
        {
            _processedBlockCount = 0;//计数
            double[,] resultTruck;
            while (!_dataTrucks.IsEmpty)
            {
                _dataTrucks.TryDequeue(out resultTruck);
            }

            int emptyTruckCount = kNumOfTruckCache;
            while (_emptyTrucks.Count > emptyTruckCount)
            {
                _emptyTrucks.TryDequeue(out resultTruck);
            }
            while (_emptyTrucks.Count < emptyTruckCount)
            {
                // 1x1 placeholder; CommitData replaces it with a buffer of the right shape on
                // first use.
                _emptyTrucks.Enqueue(new double[1, 1]);
            }

            _cancellationTokenSource = new CancellationTokenSource();
            // The task is created unstarted; the lambda reads the _cancellationTokenSource field
            // when it runs, and cancelling that source before the task starts keeps it from
            // running.
            _processEngine = new Task(() => ProcessEngine(_cancellationTokenSource), _cancellationTokenSource.Token);
            _processEngine.StartEngine(MyEngineName,true,3000);
        }
        public void CommitData(double[,] data)
        {
            // Same shape check as Process, so CommitDataNames must have run first.
            if (data == null) { throw new ArgumentNullException(); }
            if (data.GetLength(1) != _numOfInputDataColumns)
            {
                throw new ArgumentException("Number of data columns invalid, must be the same with length of commited data names");
            }
            

            double[,] resultTruck;
            // When no free buffer is available, the block is dropped without notice; the caller is
            // neither blocked nor told.
            if (_emptyTrucks.Count > 0 && _emptyTrucks.TryDequeue(out resultTruck))
            {
                // The buffer is reallocated only when the shape changes, so blocks of a steady
                // size reuse one array.
                if (resultTruck.GetLength(0) != data.GetLength(0) || resultTruck.GetLength(1) != data.GetLength(1))
                {
                    resultTruck = new double[data.GetLength(0), data.GetLength(1)];
                }
                // Array.Copy treats both rank-2 arrays as flat row-major sequences; data.Length is
                // rows times columns, so the copy is a whole-block copy. The caller may then reuse
                // data at once.
                Array.Copy(data, resultTruck, data.Length);
                _dataTrucks.Enqueue(resultTruck);
            }
        }
        public void Stop()
        {
            // This only requests cancellation; the engine leaves its loop at the next check and
            // then raises TaskCompleted.
            _cancellationTokenSource?.Cancel();
        }
        //填绝对路径
        public void SaveToFile(string filePath)
        {
            if (_param == null)
            {
                throw new Exception($"{MyEngineName} Save To File Fail, Param is Null");
            }

            // With a null or empty path, settings go to the fixed file name inside the default
            // directory.
            if (string.IsNullOrEmpty(filePath))
            {
                // 如果未指定路径，就使用默认目录
                _param.SaveToFile(System.IO.Path.Combine(_defaultFilterParameterSaveDir, TOTAL_FILTER_PARAMETER_FILE_NAME));
            }
            else
            {
                _param.SaveToFile(filePath);
            }

           
        }

        //填绝对路径
        public void LoadFromFile(string filePath)
        {
            // A null result covers both a missing file and one that could not be read or parsed;
            // _param is left unchanged when this throws.
            ExpressFilterPluginParam loadedParam = ExpressFilterPluginParam.TryLoadFromFile(filePath);
            if (loadedParam == null)
            {
                throw new Exception($"{MyEngineName} Load From File Fail : {filePath}");
            }
            _param = loadedParam;

        }

        /// <summary>
        /// The parameterless constructor loads the default settings file if one exists.
        /// </summary>
        public ExpressFilterPlugin() : this(true) { }

        public ExpressFilterPlugin(bool loadDefaultFile)
        {
            // This gives a non-null parameter set even when no file is loaded.
            _param = new ExpressFilterPluginParam();

            // 定义默认的参数保存目录
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Linux系统：~/.SeeSharp/ZALBERIO/RenbeTec/Filters
                string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                // On Unix the default directory sits in a hidden folder under the user's home
                // directory.
                _defaultFilterParameterSaveDir = System.IO.Path.Combine(home, ".SeeSharp", "ZALBERIO", "RenbeTec", "Filters");
            }
            else
            {
                // Elsewhere the default directory is under the machine-wide application data
                // folder, shared by all users.
                _defaultFilterParameterSaveDir = System.IO.Path.Combine(
                    System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"ZALBERIO", "RenbeTec", "Filters");
            }

            //若找到现有的参数文件，就自动加载参数
            if (loadDefaultFile)
            {
                // If the file exists but cannot be parsed, LoadFromFile throws and the constructor
                // fails.
                if (System.IO.File.Exists(System.IO.Path.Combine(_defaultFilterParameterSaveDir, TOTAL_FILTER_PARAMETER_FILE_NAME)))
                {
                    LoadFromFile(System.IO.Path.Combine(_defaultFilterParameterSaveDir, TOTAL_FILTER_PARAMETER_FILE_NAME));
                }
            }
        }


        /// <summary>
        /// Runs on the engine task until cancellation is requested. It waits 10 ms whenever the
        /// queue is empty, then handles one block per pass, and the finally block always hands the
        /// buffer back and raises the notification.
        /// </summary>
        private void ProcessEngine(CancellationTokenSource cancellationTokenSource)
        {
            var result = new TaskCompletedEventArgs();
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                var perfCounter = new StatisticalNumericScalar(100);
                double[,] sampData;
                // The initial length is only a starting size; the buffer is reallocated whenever a
                // block's row count differs.
                var columnInput = new double[1000];

                while (!cancellationTokenSource.IsCancellationRequested)
                {
                    if (_dataTrucks.Count <= 0)
                    {
                        Thread.Sleep(10);
                        continue;
                    }

                    // The queue can be emptied between the count check and the dequeue, so a
                    // failed dequeue just loops again.
                    if (!_dataTrucks.TryDequeue(out sampData))
                    {
                        continue;
                    }

                    var blockLength = sampData.GetLength(0);
                    if (columnInput.Length != blockLength)
                    {
                        columnInput = new double[blockLength];
                    }

                    try
                    {

                        stopwatch.Restart();
                        for (int i = 0; i < _numOfInputDataColumns; i++)
                        {
                            //被滤波数据
                            sampData.GetArraySubset(i, ref columnInput, MajorOrder.Column);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A per-block error is reported on a thread-pool task without stopping the
                        // loop; the block still counts as processed.
                        string ex_str = $"{MyEngineName}数据处理出错：";
                        Task.Run(() => AggregateExceptionOccured?.Invoke(this, new AggregateExceptionOccuredEventArgs(DateTime.Now, ex_str, ex)));
                    }
                    finally
                    {
                        // Returning the buffer in finally lets CommitData accept the next block
                        // even after an error. The elapsed time is recorded and DataAvailable is
                        // raised with the new count.
                        _emptyTrucks.Enqueue(sampData);

                        ++_processedBlockCount;

                        perfCounter.Enqueue(stopwatch.ElapsedMilliseconds);

                        //通知具有新数据可用
                        OnDataAvailable(this, new TaskDataAvailableEventArgs(_processedBlockCount), _cancellationTokenSource);
                    }
                }
            }

            catch (Exception ex)
            {
                // Reached when DataAvailable or the wait on it throws. The loop stops, and the
                // completion event carries the error.
                result = new TaskCompletedEventArgs($"{MyEngineName}出错，将结束运行：", ex);
            }
            finally
            {
                // TaskCompleted is raised on the thread pool after a normal cancellation as well
                // as after an error.
                Task.Run(() => TaskCompleted?.Invoke(this, result));
            }
        }

        /// <summary>
        /// Runs the handlers on the thread pool and polls every 1 ms until they finish. The engine
        /// therefore waits for each notification before taking the next block, and a cancellation
        /// request ends the wait early.
        /// </summary>
        private void OnDataAvailable(object sender, TaskDataAvailableEventArgs e, CancellationTokenSource cancellationTokenSouce = null)
        {
            if (DataAvailable != null)
            {
                // A local copy of the delegate keeps an unsubscription made after the null check
                // from leaving nothing to invoke.
                var dataAvailable = DataAvailable;
                var asyncResult = Task.Run(() => dataAvailable(sender, e));
                while (!asyncResult.IsCompleted)
                {
                    if (cancellationTokenSouce != null && cancellationTokenSouce.IsCancellationRequested)
                    {
                        break;
                    }
                    Thread.Sleep(1);
                }
                // The result is read only when the call finished, so handler exceptions are rethrown
                // here. If the wait was abandoned on cancellation, the result is left uncollected.
                if (asyncResult.IsCompleted)
                {
                    asyncResult.GetAwaiter().GetResult();
                }
            }
        }

        /// <summary>
        /// 寻找第一个通道匹配的卡槽配置
        /// </summary>
        private int FindIndexOfProcessor(List<ExpressFilterProcessorParam> processors, int startIndex, int channelIndexToFind)
        {
            // Returns the index of the first enabled processor at or after startIndex whose
            // expression contains the channel index, or -1 if none matches.
            if(processors == null || processors.Count <= 0)
            {
                return -1;
            }

           for(int i=startIndex;i< processors.Count;i++)
            {
                if (!processors[i].Enabled)
                {
                    continue;
                }
                var indexArray = ParseChannelListString(processors[i].TargetDataColumnIndexesExpression);
                if (indexArray != null && indexArray.Contains(channelIndexToFind))
                {
                    return i;
                }
            }
           return -1;
        }

        /// <summary>
        /// 寻找某通道匹配的所有卡槽配置
        /// </summary>
        /// <param name="processors"></param>
        /// <param name="startIndex"></param>
        /// <param name="channelNameToFind"></param>
        /// <returns>如果找不到匹配项，则返回空集合</returns>
        private List<ExpressFilterProcessorParam> FindMatchedProcessors(List<ExpressFilterProcessorParam> processors, int startIndex, string channelNameToFind)
        {
            var matchedProcessors = new List<ExpressFilterProcessorParam>();
            if (processors == null || processors.Count <= 0)
            {
                return matchedProcessors;
            }

            int channelIndexToFind;
            // The index is built from every digit in the name joined together: "AI1_Ch12" gives
            // "112", so 112. A name with no digits, or one whose digits overflow int, fails
            // TryParse and matches nothing.
            if(!int.TryParse(new string(channelNameToFind.Where(c => Char.IsDigit(c)).ToArray()), out channelIndexToFind))
            {
                return matchedProcessors;
            }

            for (int i = startIndex; i < processors.Count; i++)
            {
                if (!processors[i].Enabled)
                {
                    continue;
                }
                // Expressions are parsed again on every call, and an invalid one throws out of
                // Process or CommitDataNames.
                var indexArray = ParseChannelListString(processors[i].TargetDataColumnIndexesExpression);
                if (indexArray != null && indexArray.Contains(channelIndexToFind))
                {
                    matchedProcessors.Add(processors[i]);
                }
            }
            return matchedProcessors;
        }

        private double[] DoFilter(double[] x, FilterConfig filterConfig, bool zeroPhase = false)
        {
            // The filter is chosen by Type. Only the IIR paths honour zeroPhase; the FIR paths
            // always use plain FIR filtering.
            if (filterConfig.Type == FilterType.IIR)
            {
                return zeroPhase ?
                    IIRFiltering.ZeroPhaseFilter(filterConfig.IIR.b, filterConfig.IIR.a, x, PadType.Pre, 0) :
                    IIRFiltering.IIRFilter(filterConfig.IIR.b, filterConfig.IIR.a, x);
            }
            else if (filterConfig.Type == FilterType.FIR)
            {
                return FIRFiltering.FIRFilter(filterConfig.FIRWindow.b, x);
            }
            else if (filterConfig.Type == FilterType.Classic)
            {
                if (filterConfig.Classic.Type == AntialiasingFilterType.IIR)
                {
                    return zeroPhase ?
                     IIRFiltering.ZeroPhaseFilter(filterConfig.Classic.b, filterConfig.Classic.a, x, PadType.Pre, 0) :
                     IIRFiltering.IIRFilter(filterConfig.Classic.b, filterConfig.Classic.a, x);
                }
                else if (filterConfig.Classic.Type == AntialiasingFilterType.FIR)
                {
                    return FIRFiltering.FIRFilter(filterConfig.Classic.b, x);
                }
            }
            // Reached when Type is none of the three kinds, or when a Classic config has a
            // sub-type that is neither IIR nor FIR.
            throw new Exception("The filter has not been configured.");

        }

        /// <summary>
        /// 解析滤波器需要应用至的通道名称通配符表达式
        /// </summary>
        /// <param name="expression"></param>
        /// <returns>对于通道名称通配符表达式无效的情况，将抛出异常</returns>
        private int[] ParseChannelListString(string expression, int maxChannelCount = channelPerCardNum)
        {
            // Example: "0:3,5" gives [0,1,2,3,5], and "3:1" gives [3,2,1] because ranges may run
            // downward. Duplicates across groups are kept.
            var result = new List<int>();
            var groups = expression.Split(new char[] { ',' });
            try
            {
                for (int i = 0; i < groups.Length; i++)
                {
                    var subGroups = groups[i].Split(new char[] { ':' });
                    if (subGroups.Length > 2)
                    {
                        throw new Exception("无效字符串");
                    }

                    if (subGroups.Length == 2)
                    {
                        int start = int.Parse(subGroups[0]);
                        int end = int.Parse(subGroups[1]);
                        // A range start must be below the limit, but its end may equal it, so
                        // "0:255" passes with the default limit of 255 while a single "255" does
                        // not.
                        if (start < 0 | start >= maxChannelCount | end < 0 | end > maxChannelCount)
                        {
                            throw new Exception("无效字符串");
                        }
                        for (int j = start; start <= end ? j <= end : j >= end; j += start <= end ? 1 : -1)
                        {
                            result.Add(j);
                        }
                    }
                    else
                    {
                        // int.Parse throws on an empty or non-numeric group, for example after a
                        // trailing comma; the catch below wraps that error.
                        int channelNumber = int.Parse(subGroups[0]);
                        if (channelNumber < 0 | channelNumber >= maxChannelCount)
                        {
                            throw new Exception("无效字符串");

                        }
                        result.Add(channelNumber);
                    }
                }

                return result.ToArray();
            }

            catch (Exception ex)
            {
                // Any parse or range error is rethrown as a plain Exception carrying only the
                // original message.
                throw new Exception("滤波器通道配置解析错误：" + ex.Message);
            }
        }
    }
}
