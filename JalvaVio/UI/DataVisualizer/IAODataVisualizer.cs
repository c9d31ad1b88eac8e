using System.Windows.Forms;
using JalvaVio.Data;

namespace JalvaVio.UI.DataVisualizer
{
    /// <summary>
    /// Implemented by panels that draw analog output waveforms; they receive data through the
    /// portal's DataPublished event.
    /// </summary>
    public interface IAODataVisualizer
    {
        /// <summary>
        /// 波形名
        /// </summary>
        string[] Channels { get; set; }
        /// <summary>
        /// 网络门户
        /// </summary>
        AODataPortal DataPortal { get; set; }
        /// <summary>
        /// 获取插件ID
        /// </summary>
        /// <returns></returns>
        string GetID();
        /// <summary>
        /// 创建插件窗体实例
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        Control CreateInstance(object option);
        /// <summary>
        /// 数据接收方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataRecieved(object sender, PublishDataEventArgs e);
        /// <summary>
        /// 设置选项，一般结合PropertyGrid控件使用
        /// </summary>
        /// <param name="option"></param>
        void SetOption(object option);
        /// <summary>
        /// 更新波形
        /// </summary>
        /// <param name="data"></param>
        void UpdateData(object data);

        void Dispose();
    }
}
