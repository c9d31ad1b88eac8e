/*
 * Two terminal configuration choices: Diff as 0 and RSE as 1.
 */
namespace RenbeTec.DevicePlugin.Common.UI
{
	public enum TerminalConfigForTesting
	{
		Diff = 0,
		RSE = 1
	}
}
