/*
 * Adapts a DAQSimAITask to the SPAITaskBase contract. The start, stop, read and status overrides
 * pass their arguments, including ref and out buffers, unchanged to one inner task created in the
 * constructor and return its results, so all acquisition state lives in that inner task.
 */
using RenbeTec.DevicePlugin.Common;
using System.Drawing.Design;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public class SPDAQSimAITask : SPAITaskBase
    {
        public SPDAQSimAITask(object boardNum)
        {
            AIRawTask = new DAQSimAITask();
        }

        /// <summary>
        /// Get-only and set once in the constructor; being public, it also lets callers reach inner
        /// members the base class does not expose.
        /// </summary>
        public DAQSimAITask AIRawTask { get; }

        public override void Commit()
        {
        }

        public override int GetAvailableSamples()
        {
            // The cast turns the inner count into the int the base signature requires.
            return (int)AIRawTask.AvailableSamples;
        }

        public override bool GetDisableCalibration()
        {
            return AIRawTask.DisableCalibration;
        }

        public override string GetMode()
        {
            // Callers get Mode's string form, not the value itself.
            return AIRawTask.Mode.ToString();
        }

        public override void GetRecordPreviewData(ref double[,] buf, int timeout = -1)
        {
            AIRawTask.GetRecordPreviewData(ref buf, timeout);
        }

        public override void GetRecordStatus(out double recordedLength, out bool recordDone)
        {
            AIRawTask.GetRecordStatus(out recordedLength, out recordDone);
        }

        public override double GetSampleRate()
        {
            return AIRawTask.SampleRate;
        }

        public override int GetSamplesToAcquire()
        {
            return AIRawTask.SamplesToAcquire;
        }

        /// <summary>
        /// Each ReadData overload maps onto the inner overload with the same parameters.
        /// </summary>
        public override void ReadData(ref double[] buf, int timeOut)
        {
            AIRawTask.ReadData(ref buf, timeOut);
        }

        public override void ReadData(ref double[] buf, int samplesPerChannel, int timeOut)
        {
            AIRawTask.ReadData(ref buf, samplesPerChannel, timeOut);
        }

        public override void ReadData(ref double[,] buf, int timeOut)
        {
            AIRawTask.ReadData(ref buf, timeOut);
        }

        public override void ReadData(ref double[,] buf, int samplesPerChannel, int timeOut)
        {
            AIRawTask.ReadData(ref buf, samplesPerChannel, timeOut);
        }

        public override void ReadSinglePoint(ref double[] buffer)
        {
            AIRawTask.ReadSinglePoint(ref buffer);
        }

        public override void Start()
        {
            AIRawTask.Start();
        }

        public override void Stop()
        {
            AIRawTask.Stop();
        }

        public override bool WaitUntilDone(int timeout = -1)
        {
            // Returns the inner result directly; a timeout of -1 is passed on as given, its
            // meaning left to the inner task.
            return AIRawTask.WaitUntilDone(timeout);
        }
    }
}
