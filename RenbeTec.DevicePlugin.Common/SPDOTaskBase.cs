namespace RenbeTec.DevicePlugin.Common
{
    /// <summary>
    /// Digital output task contract; as in the input base, IsStart is not set here and each
    /// implementation must set it.
    /// </summary>
    public abstract class SPDOTaskBase
    {
        /// <summary>
        /// 标识task是否已经启动，调用task.start后，为true
        /// </summary>
        public bool IsStart { get; set; } = false;
        /// <summary>
        /// 添加物理通道到任务中
        /// </summary>
        /// <param name="portNum"></param>
        /// <param name="lineNum"></param>
        public abstract void AddChannel(int portNum, int[] lineNum);
        /// <summary>
        /// 从任务中删除物理通道，指定对应的通道、线
        /// </summary>
        /// <param name="portNum"></param>
        /// <param name="bitNum"></param>
        public abstract void RemoveChannel(int portNum, int[] bitNum);
        /// <summary>
        /// 写单点
        /// </summary>
        /// <param name="buf">写入的数据，大小应为channelNum</param>
        public abstract void WriteSinglePoint(bool[] buf);
        /// <summary>
        /// 停止当前任务
        /// </summary>
        public abstract void Stop();
        /// <summary>
        /// 启动当前任务
        /// </summary>
        public abstract void Start();
    }
}
