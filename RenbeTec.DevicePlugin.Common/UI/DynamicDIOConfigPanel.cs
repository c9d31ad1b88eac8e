namespace RenbeTec.DevicePlugin.Common.UI
{
    /// <summary>
    /// Buffered DIO settings: the same port enable and direction grid, raising no events.
    /// </summary>
    public class DynamicDIOConfigPanel : StaticDIOConfigPanel
    {
        public DynamicDIOConfigPanel() : base(null, null, null)
        {
        }
    }
}
