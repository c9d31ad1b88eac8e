namespace RenbeTec.DevicePlugin.Common
{
    /// <summary>
    /// 任务切换时，当前的任务停止当前的采集
    /// </summary>
    public abstract class SPDITaskBase
    {
        /// <summary>
        /// task是否已经启动，调用task.start后，为true
        /// </summary>
        public bool IsStart { get; set; } = false;
        /// <summary>
        /// 添加物理通道到任务中，指定的通道、线
        /// </summary>
        /// <param name="portNum"></param>
        /// <param name="lineNum"></param>
        public abstract void AddChannel(int portNum, int[] lineNum);
        /// <summary>
        /// 读取单点，返回值buf长度同channelNum
        /// </summary>
        /// <param name="buf"></param>
        public abstract void ReadSinglePoint(ref bool[] buf);
        /// <summary>
        /// 从任务中删除物理通道，channel需要与创建时一致
        /// </summary>
        /// <param name="portNum"></param>
        /// <param name="bitNum"></param>
        public abstract void RemoveChannel(int portNum, int[] bitNum);
        /// <summary>
        /// 读取数据，先读到的在前面，读已编码的byte数据
        /// </summary>
        /// <param name="buf">大小根据通道数进行设置</param>
        /// <param name="timeOut"></param>
        public abstract void ReadData(ref byte[] buf, int timeOut);
        /// <summary>
        /// 读取数据，读已编码的byte数据
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="timeOut"></param>
        public abstract void ReadData(ref byte[,] buf, int timeOut);
        /// <summary>
        /// 获取已采集数据点数
        /// </summary>
        /// <returns></returns>
        public abstract ulong GetAvailableSamples();
        /// <summary>
        /// 获取task采集模式，连续采集、有限采集等
        /// </summary>
        /// <returns></returns>
        public abstract string GetMode();
        /// <summary>
        /// 停止当前采集
        /// </summary>
        public abstract void Stop();
        /// <summary>
        /// Starts acquisition; IsStart should be true afterwards.
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// 获取task启动后采集的点数，有限采集有效，连续采集返回0或者-1
        /// </summary>
        /// <returns></returns>
        public abstract int GetSamplesToAcquire();
    }
}
