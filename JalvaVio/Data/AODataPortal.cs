/*
 * Connects AO visualizers through the base class's DataPublished event rather than a list.
 * SetDataPortal attaches the visualizer's DataRecieved handler and RemoveDataPortal detaches it.
 * Names follow the AI pattern, with "DP-AO-" prefixed to the first two tuple items.
 */
using JalvaVio.UI.DataVisualizer;

namespace JalvaVio.Data
{
    public class AODataPortal : AnalogDataPortal
    {
        /// <summary>
        /// 根据设备类型获取网络门户的名字
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        public static string GetName(System.Tuple<string, string, string> deviceInfo)
        {
            return "DP-AO-" + deviceInfo.Item1 + "-" + deviceInfo.Item2;
        }

        // AO数据事件发布者AODataPortal  <===>  AO数据订阅者——数据可视化器AOdataVisualizer
        public static void SetDataPortal(AODataPortal dataPortal, IAODataVisualizer dataVisualizer)
        {
            // The visualizer's DataPortal is assigned even when dataPortal is null; in that case
            // no handler changes.
            dataVisualizer.DataPortal = dataPortal;    

            // 数据订阅者(先移除再添加，避免重复订阅时DataPublished事件中存在两个DataRecieved方法)
            if (dataPortal != null)
            {
                // Removing a handler that is not attached does nothing, so this pair leaves
                // exactly one copy attached however often SetDataPortal runs.
                dataPortal.DataPublished -= dataVisualizer.DataRecieved;
                dataPortal.DataPublished += dataVisualizer.DataRecieved;
            }
        }

        public static void RemoveDataPortal(AODataPortal dataPortal, IAODataVisualizer dataVisualizer)
        {
            if (dataPortal != null)
            {
                dataPortal.DataPublished -= dataVisualizer.DataRecieved;
            }
        }
    }

}
