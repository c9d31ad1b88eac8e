/*
 * Declares an abstract analog output task: channels added by id and voltage range and removed by
 * id, a mode, an update rate and samples per update, start, stop and waiting, and data written as
 * flat or two-dimensional double buffers or as a single point.
 */
namespace RenbeTec.DevicePlugin.Common
{
    /// <summary>
    /// Analog output task contract, the sibling of SPAITaskBase.
    /// </summary>
    public abstract class SPAOTaskBase
    {
        public abstract void AddChannel(int chnId, double rangeLow, double rangeHigh);

        public abstract void RemoveChannel(int chnId);

        public abstract string GetMode();

        public abstract void SetMode(string mode);

        public abstract int GetSamplesToUpdate();

        public abstract void SetSamplesToUpdate(int sampleToUpdate);

        public abstract double GetUpdateRate();

        public abstract void SetUpdateRate(double updateRate);

        public abstract void Start();

        public abstract void Stop();

        public abstract bool WaitUntilDone(int timeout = -1);

        public abstract void WriteData(double[] buf, int timeOut);

        public abstract void WriteData(double[] buf, int samplesPerChannel, int timeOut);

        public abstract void WriteData(double[,] buf, int timeOut);

        public abstract void WriteData(double[,] buf, int samplesPerChannel, int timeOut);

        /// <summary>
        /// There are two single-point overloads: one takes double values, the other an object array
        /// of DDS configurations.
        /// </summary>
        public abstract void WriteSinglePoint(double[] readValue);

        public abstract void WriteSinglePoint(object[] ddsConfigs);
    }
}
