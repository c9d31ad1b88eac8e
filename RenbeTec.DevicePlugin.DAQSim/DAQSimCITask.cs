/*
 * Simulates a counter input task: a counter that advances on each read while started, and a
 * measurement read that needs no start.
 */
namespace RenbeTec.DevicePlugin.DAQSim
{
    public sealed class DAQSimCITask
	{
		public CIMode Mode { get; internal set; }

        private uint _counterValue = 0;
		public void ReadCounter(ref uint buf)
		{
			// While stopped, buf keeps its incoming value.
			if (!_ciStarted) { return; }

			_counterValue++;
			buf = _counterValue;
		}

        private int _boardNum;
        private int _counterNum;
        public DAQSimCITask(int boardNum, int counterNum)
		{
			_boardNum = boardNum;
			_counterNum = counterNum;
		}

        private bool _ciStarted = false;

        public void Start()
		{
			_ciStarted = true;
		}

		internal void ReadMeasure(ref double buf)
		{
			var random = new System.Random();
			// Uniform in [1.49, 1.51), since NextDouble returns values in [0, 1).
			buf = 1.49 + 0.02 * random.NextDouble();
		}
        internal void Stop()
		{
			_ciStarted = false;
		}
    }
}
