using RenbeTec.DspPlugin.ExpressFilter;

namespace JalvaVio.DspPluginFunction
{
    class PreprocessPluginManager
    {
        /// <summary>
        /// The express filter starts enabled, with a fresh plugin per manager.
        /// </summary>
        public PreprocessPluginManager()
        {
            ExpressFilterEnabled = true;
            ExpressFilter = new ExpressFilterPlugin();
        }

        public bool ExpressFilterEnabled { get; set; }
        public ExpressFilterPlugin ExpressFilter { get; set; }
    }

}
