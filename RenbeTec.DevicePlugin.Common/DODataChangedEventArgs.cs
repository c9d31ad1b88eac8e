using System;

namespace RenbeTec.DevicePlugin.Common
{
    /// <summary>
    /// 数字信号发生器数据修改时，抛出事件
    /// </summary>
    public class DODataChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 修改的通道的索引
        /// </summary>
        public int[] Indice { get; set; }
        /// <summary>
        /// 数据通道的新设定值
        /// </summary>
        public bool NewVal { get; set; }
    }
}
