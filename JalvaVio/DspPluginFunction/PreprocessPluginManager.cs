using RenbeTec.DspPlugin.ExpressFilter;

namespace JalvaVio.DspPluginFunction
{
    class PreprocessPluginManager
    {
        /// <summary>
        /// The express filter starts enabled, with a fresh plugin per manager; AIFormPlus loads the
        /// saved file itself, so a damaged one is logged there and the form still opens.
        /// </summary>
        public PreprocessPluginManager()
        {
            ExpressFilterEnabled = true;
            ExpressFilter = new ExpressFilterPlugin(false);
        }

        public bool ExpressFilterEnabled { get; set; }
        public ExpressFilterPlugin ExpressFilter { get; set; }
    }

}
