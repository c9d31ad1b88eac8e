/*
 * Holds a static language tag that stays "en-US" until SetLang replaces it.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RenbeTec.DevicePlugin.DAQSim
{
	public class UI
	{
		public static string Lang { get; set; } = "en-US";

		public static void SetLang(string lang)
		{
			UI.Lang = lang;
		}
	}
}
