/*
 * Simulates a counter output task that records its mode and whether it has been started. Start and
 * Stop only toggle that flag.
 */
namespace RenbeTec.DevicePlugin.DAQSim
{
    public sealed class DAQSimCOTask
	{
        private COMode _applicationType;
        public COMode Mode
        {
            get { return _applicationType; }
            // Any COMode value is accepted and stored as is.
            set
            {
                _applicationType = value;
                switch (value)
                {
                    case COMode.SingleGatedPulseGen:
                    case COMode.SingleTrigPulseGen:
                    case COMode.RetrigSinglePulseGen:
                    case COMode.SingleTrigContPulseGen:
                    case COMode.ContGatedPulseGen:
                    case COMode.SingleTrigContPulseGenPWM:
                    case COMode.ContGatedPulseGenPWM:
                    case COMode.MultipleGatedPulseGen:
                        break;
                    default:
                        break;
                }

            }
        }
        private bool _coStarted = false;

        private int _boardNum;
        private int _counterNum;
        /// <summary>
        /// Board and counter numbers are stored as given, with no range check.
        /// </summary>
        public DAQSimCOTask(int boardNum, int counterNum)
		{
			_boardNum = boardNum;
			_counterNum = counterNum;
		}

        public void Start()
		{
            _coStarted = true;
        }

        public void Stop()
		{
            _coStarted = false;
        }
    }
}
