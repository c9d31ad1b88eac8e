/*
 * Holds the plugin's settings: a list of filter processors plus a flag for keeping unfiltered
 * columns. The settings are written to and read from indented JSON with System.Text.Json. A new
 * processor is enabled, targets expression "0:255" and uses a Classic configuration whose FIR
 * sub-type selects its stored b coefficients. An IIR configuration is also filled in, but it is
 * used only if FilterConfig.Type is switched to IIR.
 */
using System;
using System.IO;
using System.Collections.Generic;

using SeeSharpTools.JY.DSP.Utility.Filter1D;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace RenbeTec.DspPlugin.ExpressFilter
{
    class ExpressFilterPluginParam
    {
        #region 属性
        /// <summary>
        /// Deserialization sets this through the public setter; if the JSON has no Processors key,
        /// the empty list from the constructor stays.
        /// </summary>
        public List<ExpressFilterProcessorParam> Processors { get; set; }

        public bool KeepOriginalData { get; set; }
        #endregion

        public ExpressFilterPluginParam()
        {
            Processors = new List<ExpressFilterProcessorParam>();
        }

        public void SaveToFile(string path)
        {
            string jsonString = JsonSerializer.Serialize(this,new JsonSerializerOptions() { Encoder=JavaScriptEncoder.UnsafeRelaxedJsonEscaping, WriteIndented = true });
            string directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            // StreamWriter overwrites any existing file at the path.
            StreamWriter sw = new StreamWriter(path);
            sw.Write(jsonString);
            sw.Close();
        }

        /// <summary>
        /// Returns null when the file is missing or when any exception occurs while reading or
        /// parsing; callers must check for null.
        /// </summary>
        public static ExpressFilterPluginParam TryLoadFromFile(string path)
        {
            ExpressFilterPluginParam param = null;
            if (File.Exists(path))
            {
                try
                {
                    string jsonString = File.ReadAllText(path);
                    // A JSON document that is just null also yields null here.
                    param = JsonSerializer.Deserialize<ExpressFilterPluginParam>(jsonString);
                }
                catch (JsonException)
                {
                }

                catch (Exception)
                {
                }
            }
            return param;
        }
    }

    /// <summary>
    /// One filter and the channel indexes it applies to; each enabled instance that matches a
    /// channel adds one output column.
    /// </summary>
    class ExpressFilterProcessorParam
    {
        #region 属性
        /// <summary>
        /// 滤波器名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 滤波器使能
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// 滤波器配置
        /// </summary>
        public FilterConfig FilterConfig { get; set; }

        /// <summary>
        /// 滤波器目标数据列名匹配表达式
        /// </summary>
        /// <remarks>
        /// 通配符格式：“0:3,5,6”表示序列通道0，1，2，3，5，6
        /// </remarks>
        public string TargetDataColumnIndexesExpression { get; set; }

        /// <summary>
        /// Only takes effect on IIR paths; for FIR filters it is ignored.
        /// </summary>
        public bool ZeroPhaseEnabled { get; set; }

        #endregion

        /// <summary>
        /// Parameterless constructor needed by JSON deserialization; the name is left empty.
        /// </summary>
        public ExpressFilterProcessorParam(): this(string.Empty)
        {
        }
        public ExpressFilterProcessorParam(string name)
        {
            Name = name;
            Enabled = true;
            FilterConfig = null;
            // With the parser's default limit this covers channels 0 through 255 inclusive.
            TargetDataColumnIndexesExpression = "0:255";
            ZeroPhaseEnabled = false;

            #region 滤波器默认参数（经典滤波器）
            FilterConfig = new FilterConfig();
            // The FIR sub-type means DoFilter uses only b; a is never read on that path.
            FilterConfig.Classic = new ClassicDesignFilterConfig()
            {
                a = null,
                b = new double[] { -2.1649197770926857e-19, -0.00015268606386087673, -6.973059640021636e-05, 0.00027939213966829396, 0.0002472627722948965, -0.00038852170811672846, -0.0005684147184091396, 0.00040085984113940736, 0.001040093433513275, -0.00020927942748926403, -0.0016190263688279868, -0.0003036403673554639, 0.002194816803002181, 0.0012365096768582721, -0.002583486292667915, -0.0026319167162752654, 0.0025366157710962553, 0.004437324350358131, -0.001768520765568467, -0.006471942863934095, 8.242330670469336e-18, 0.008407078094815215, 0.0029871143029574, -0.009764420308737082, -0.007294060671930042, 0.009930481437719369, 0.01285939622261797, -0.008174658642104843, -0.019434524167211482, 0.003638479331207025, 0.026588681243008245, 0.0047843285346221365, -0.03374641444969424, -0.01891519864107652, 0.04025421572808961, 0.043059870847820786, -0.04546677246577715, -0.09304859551668379, 0.04883865266913335, 0.31386673019667455, 0.45004781471104915, 0.31386673019667455, 0.04883865266913335, -0.09304859551668379, -0.04546677246577715, 0.043059870847820786, 0.04025421572808961, -0.01891519864107652, -0.03374641444969424, 0.0047843285346221365, 0.026588681243008245, 0.003638479331207025, -0.019434524167211482, -0.008174658642104843, 0.01285939622261797, 0.009930481437719369, -0.007294060671930042, -0.009764420308737082, 0.0029871143029574, 0.008407078094815215, 8.242330670469336e-18, -0.006471942863934095, -0.001768520765568467, 0.004437324350358131, 0.0025366157710962553, -0.0026319167162752654, -0.002583486292667915, 0.0012365096768582721, 0.002194816803002181, -0.0003036403673554639, -0.0016190263688279868, -0.00020927942748926403, 0.001040093433513275, 0.00040085984113940736, -0.0005684147184091396, -0.00038852170811672846, 0.0002472627722948965, 0.00027939213966829396, -6.973059640021636e-05, -0.00015268606386087673, -2.1649197770926857e-19 },
                BandType = "Lowpass",
                DesignModel = "KaiserWindow",
                HigherPassFrequency = 0.25,
                HigherStopFrequency = 0.33,
                LowerPassFrequency = 0.2,
                LowerStopFrequency = 0.25,
                PassbandRipple = 0.08,
                SampleRate = 1.0,
                StopbandRejection = 65.0,
                Type = AntialiasingFilterType.FIR,
            };
            // FIRWindow must be set before Type is switched to FIR, since DoFilter reads
            // FIRWindow.b on that path.
            FilterConfig.FIRWindow = null;
            // Both coefficient arrays hold Order + 1 = 19 entries.
            FilterConfig.IIR= new IIRConfig()
            {
                a = new double[] { 1, 1.1655482028577901, 4.093617766087862, 4.544757542759075, 7.565344512790961, 7.432046948842293, 8.069154778426634, 6.657425519184411, 5.302604013439028, 3.5439862137453195, 2.152191735180164, 1.1272990000763816, 0.517502589826161, 0.20247387883326673, 0.0665110919192855, 0.017669922833097665, 0.003592544612126867, 0.0005012249067666128, 3.646385319367556e-05 },
                b = new double[] { 0.0060385106684979276, 0.04502219427767127, 0.19035032843741664, 0.5743551137506426, 1.3580821401821934, 2.6385712856555807, 4.330844126237845, 6.1083766952705965, 7.480352853193534, 7.998277454825786, 7.48035285319354, 6.108376695270605, 4.330844126237847, 2.6385712856555785, 1.3580821401821912, 0.5743551137506419, 0.1903503284374166, 0.04502219427767126, 0.006038510668497926 },
                BandType = IIRBandType.Lowpass,
                DesignMethod = "ChebyshevII",
                HighCutoffFrequency = 400.0,
                LowCutoffFrequency = 0.25,
                Order = 18,
                Rp = 1.0,
                Rs = 80.0,
                SampleRate = 1.0,
            };
            // Type is set last, so by default the Classic FIR coefficients above are the ones
            // applied.
            FilterConfig.Type = FilterType.Classic;
            #endregion
        }
    }
}
