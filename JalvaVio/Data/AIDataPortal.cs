/*
 * Adds AI-specific delivery to the shared publishing loop: instead of using the DataPublished
 * event, it keeps its own list of AI visualizers. SetDataPortal links a visualizer to the portal
 * in both directions and adds it to the list once, while RemoveDataPortal takes it out of the
 * list. After each publish, the base class calls OnAfterPublishData, which passes the same event
 * args to every listed visualizer in parallel.
 */
using JalvaVio.UI.DataVisualizer;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JalvaVio.Data
{
    public class AIDataPortal : AnalogDataPortal
	{
		public List<IAIDataVisualizer> AllAIDataVisualizers = new List<IAIDataVisualizer>();
        /// <summary>
        /// 根据设备类型获取网络门户的名字
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        public static string GetName(System.Tuple<string,string,string> deviceInfo)
		{
			// Only the first two tuple items form the name, so ("X","Y","Z") gives "DP-AI-X-Y".
			return "DP-AI-" + deviceInfo.Item1 + "-" + deviceInfo.Item2;
		}


        /// <summary>
        /// // AI数据事件发布者AIDataPortal  <===>  AI数据订阅者——数据可视化器AIDataVisualizer
        /// </summary>
        /// <param name="dataPortal">数据发布者——AI数据端口</param>
        /// <param name="dataVisualizer">数据订阅者——AI数据可视化器</param>
        public static void SetDataPortal(AIDataPortal dataPortal, IAIDataVisualizer dataVisualizer)
		{
            // The visualizer's DataPortal is set before the duplicate check, so linking again
            // still updates it without adding a second list entry.
            dataVisualizer.DataPortal = dataPortal;     //  给数据订阅者填充门户数据
            // 将订阅者填入集合中
            if (dataPortal.AllAIDataVisualizers.Contains(dataVisualizer))
                return;
            dataPortal.AllAIDataVisualizers.Add(dataVisualizer);
        }


        /// <summary>
        /// 从门户中移除数据订阅者
        /// </summary>
        /// <param name="dataPortal"></param>
        ///  <param name="dataVisualizer">数据订阅者——AI数据可视化器</param>
        public static void RemoveDataPortal(AIDataPortal dataPortal, IAIDataVisualizer dataVisualizer)
		{
            // RemoveDataPortal leaves the visualizer's DataPortal property as it was.
            if (!dataPortal.AllAIDataVisualizers.Contains(dataVisualizer))
				return;
			dataPortal.AllAIDataVisualizers.Remove(dataVisualizer);
        }

        protected override void OnAfterPublishData(object sender, PublishDataEventArgs args)
        {
            List<string> tempSubscribers = Subscribers;
            // Parallel.ForEach runs the DataRecieved calls concurrently on worker threads and
            // returns only after all of them finish. Null entries are skipped.
            Parallel.ForEach(AllAIDataVisualizers, visualizer =>
            {
                if (visualizer == null)
                    return;
                visualizer?.DataRecieved(sender, args);
            });
        }
    }

}
