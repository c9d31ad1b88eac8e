/*
 * Defines the contract an analog-input acquisition task must implement, a per-device holder of
 * shared acquisition state, and static helpers for channel lists, scaling and queuing.
 * AITaskGlobalInfo.GetInstance returns one holder per device name, so every caller using that name
 * shares the same task, channel settings, flags, barrier and view data. Its sample-rate,
 * calibration and sample-count properties pass through to the assigned task and fall back to 0 or
 * false while AITask is null. AIUtil turns channel expressions into index arrays and back, applies
 * per-channel gain and offset, and adds blocks to a queue with an optional cap.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RenbeTec.DevicePlugin.Common
{
	public abstract class SPAITaskBase
	{
		public abstract void Start();

		public abstract void Stop();

		public abstract void ReadData(ref double[] buf, int timeOut);

		public abstract void ReadData(ref double[] buf, int samplesPerChannel, int timeOut);

		public abstract void ReadData(ref double[,] buf, int timeOut);
		public abstract void ReadData(ref double[,] buf, int samplesPerChannel, int timeOut);


		public abstract void ReadSinglePoint(ref double[] buffer);

		public abstract bool WaitUntilDone(int timeout = -1);

		public abstract double GetSampleRate();

		public abstract int GetSamplesToAcquire();

		public abstract bool GetDisableCalibration();

		public abstract string GetMode();

		public abstract int GetAvailableSamples();

		public abstract void Commit();

		public abstract void GetRecordStatus(out double recordedLength, out bool recordDone);

		public abstract void GetRecordPreviewData(ref double[,] buf, int timeout = -1);

	}

	public class AITaskGlobalInfo
	{
		/// <summary>
		/// Registry of shared holders keyed by device name; an entry is created on first request
		/// and stays for the life of the process.
		/// </summary>
		private static ConcurrentDictionary<string, AITaskGlobalInfo> _instance = new ConcurrentDictionary<string, AITaskGlobalInfo>();

		public SPAITaskBase AITask { get; set; }

		public int[] Channels { get; set; }

		public string RecordDescription { get; set; } = "";

		public string[] Units { get; set; }

		public double[] Gains { get; set; }

		public double[] Offsets { get; set; }

		/// <summary>
		/// Starts at double.MinValue rather than zero.
		/// </summary>
		public double MaxRange { get; set; } = double.MinValue;

		private double a = 1;
		private double b = 0;

		private bool isDaqRunning;
		private bool isDaqReady;
		private bool isDaqExit;
		private bool isFrame;
		private string _deviceName;

		public AITaskGlobalInfo(string deviceName)
		{
			AITask = null;
			// The barrier starts with zero participants, so participants must be added before
			// anyone calls SignalAndWait on it.
			Rendezvous = new Barrier(0);
			// Starts unsignalled, so a thread waiting on it blocks until another thread sets it.
			ViewDataSetEvent = new ManualResetEventSlim(false);
			_deviceName = deviceName;
		}

		public static AITaskGlobalInfo GetInstance(string deviceName)
		{
			// The lock makes the check and the insert one step, so two threads asking for the same
			// new name get the same instance.
			lock (_instance)
			{
				if (!_instance.ContainsKey(deviceName))
				{
					_instance[deviceName] = new AITaskGlobalInfo(deviceName);
				}
				return _instance[deviceName];
			}
		}

		public Barrier Rendezvous { get; }

		public double[,] ViewData { get; set; }

		public ManualResetEventSlim ViewDataSetEvent { get; set; }

		/// <summary>
		/// The task's double rate is truncated toward zero, e.g. 2560.9 becomes 2560.
		/// </summary>
		public int SampleRate => (int)(AITask?.GetSampleRate() ?? 0);

		public bool DisableCalibration => AITask?.GetDisableCalibration() ?? false;

		public int AvailableSamples => AITask?.GetAvailableSamples() ?? 0;

		public int SampleToAcquire => AITask?.GetSamplesToAcquire() ?? 0;

		public bool IsDaqRunning
		{
			get { return isDaqRunning; }
			set
			{
				isDaqRunning = value;
			}
		}

		public bool IsDaqReady
		{
			get { return isDaqReady; }
			set
			{
				isDaqReady = value;
			}
		}

		public bool IsDaqExit
		{
			get { return isDaqExit; }
			set
			{
				isDaqExit = value;
			}
		}

		public bool IsFrame
		{
			get { return isFrame; }
			set
			{
				isFrame = value;
			}
		}

		public double A
		{
			get { return a; }
			set
			{
				a = value;
			}
		}

		public double B
		{
			get { return b; }
			set
			{
				b = value;
			}
		}
	}

	public class AIUtil
	{

		/// <summary>
		/// 将形式为1:5,7的字符串解析为相应的int数组，空格也参与运算
		/// </summary>
		public static int[] ChannelParsing(string expression, int maxChannelCount)
		{
			// Each comma-separated item is either one index or "start:end", and both ends must lie
			// in [0, maxChannelCount). For example, "1:3,5" with a maximum of 8 gives [1,2,3,5].
			// Duplicates are kept, so "1:2,2" gives [1,2,2]. An empty expression fails because
			// int.Parse("") throws.
			try
			{
				List<int> channelList = new List<int>();
				var items = expression.Split(',');
				foreach (var item in items)
				{
					var more = item.Split(':');
					// Items with more than one colon are rejected.
					if (more.Length > 2)
					{
						throw new Exception("无效字符串");
					}

					if (more.Length == 2)
					{
						try
						{
							var buf = int.Parse(more[0]);
							var buf2 = int.Parse(more[1]);
							if (buf >= 0 & buf < maxChannelCount & buf2 >= 0 & buf2 < maxChannelCount)
							{
								// A reversed range such as "5:3" passes the bounds check but adds
								// no channels.
								for (var i = int.Parse(more[0]); i <= int.Parse(more[1]); i++)
								{
									channelList.Add(i);
								}
							}
							else
							{
								throw new Exception("无效字符串");
							}
						}
						catch (Exception)
						{
							// Any parse or range failure in this branch is reported with the same
							// message.
							throw new Exception("无效字符串");
						}
						continue;
					}

					try
					{
						var buf = int.Parse(more[0]);

						if (buf >= 0 & buf < maxChannelCount)
						{
							channelList.Add(buf);
						}
						else
						{
							throw new Exception("无效字符串");
						}
					}
					catch (Exception)
					{
						throw new Exception("无效字符串");
					}
				}
				return channelList.ToArray();
			}
			catch (Exception er)
			{
				// Only the message is carried over into the new exception.
				throw new Exception(er.Message);
			}
		}

		/// <summary>
		/// Builds the reverse of ChannelParsing. Runs of true entries become "start:end" and single
		/// true entries become the bare index, joined by commas. For example, [F,T,T,T,F,T] gives
		/// "1:3,5". An array that is empty or all false gives "".
		/// </summary>
		public static string GetChannelExpression(bool[] selections)
		{
			StringBuilder sb = new StringBuilder();

			var start = -1;
			var end = -1;
			for (var i = 0; i < selections.Length; i++)
			{
				if (selections[i])
				{
					if (start == -1)
					{
						start = i;
						end = i;
					}
					else
					{
						end = i;
					}
				}
				else
				{
					if (start != -1)
					{
						if (start == end)
						{
							sb.Append(start.ToString() + ",");
						}
						else
						{
							sb.Append(start.ToString() + ":" + end.ToString() + ",");
						}
						start = -1;
						end = -1;
					}
				}
			}
			// Closes a run that reaches the end of the array.
			if (start != -1)
			{
				if (start == end)
				{
					sb.Append(start.ToString() + ",");
				}
				else
				{
					sb.Append(start.ToString() + ":" + end.ToString() + ",");
				}
			}
			if (sb.Length > 0)
			{
				// Drops the trailing comma left after the last item.
				sb.Remove(sb.Length - 1, 1);
			}
			return sb.ToString();
		}

		/// <summary>
		/// 进行线性缩放
		/// </summary>
		public static double[,] LinearScaleData(double[,] originalData, double[] gainArray, double[] offsetArray)
		{
			// When gains or offsets are missing, the input array itself is returned, not a copy.
			if (gainArray == null || gainArray.Length == 0)
			{
				return originalData;
			}

			if (offsetArray == null || offsetArray.Length == 0)
			{
				return originalData;
			}

			int samplesPerChannel = originalData.GetLength(0);
			int channelCount = originalData.GetLength(1);

			if (channelCount == 0 || samplesPerChannel == 0)
			{
				return originalData;
			}

			double[,] scaledData = new double[samplesPerChannel, channelCount];

			// Rows are scaled in parallel. Each value becomes value*gain+offset for its column,
			// e.g. 3 with gain 2 and offset 1 gives 7. Both arrays need at least channelCount
			// entries.
			Parallel.For(0, samplesPerChannel, (iSample) =>
			{
				for (int iChannel = 0; iChannel < channelCount; iChannel++)
				{
					scaledData[iSample, iChannel] = originalData[iSample, iChannel] * gainArray[iChannel] + offsetArray[iChannel];
				}
			});

			return scaledData;
		}

		/// <summary>
		/// 构建带单位的通道名
		/// </summary>
		public static string BuildChnNameWithUnit(string channelName, string unit)
		{
			// Joins the name and the unit with "@@" between them.
			return channelName + "@@" + unit;
		}

		/// <summary>
		/// 安全入队
		/// </summary>
		/// <param name="dataQueue">目标数据队列</param>
		/// <param name="data">待添加的数据</param>
		/// <param name="maxLimit">队列数量最大值，当小于0时不判断</param>
		public static void EnqueueData(ConcurrentQueue<double[,]> dataQueue, double[,] data, int maxLimit = -1)
		{
			if (dataQueue == null)
			{
				return;
			}

			if (maxLimit < 0)
			{
				dataQueue.Enqueue(data);
				return;
			}

			// When the queue already holds maxLimit or more items, the data is dropped without
			// notice, e.g. a limit of 10 with 10 queued.
			if (dataQueue.Count < maxLimit)
			{
				dataQueue.Enqueue(data);
				return;
			}
		}
	}
}
