using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace RenbeTec.GUI.WaveformFileViewer
{
    /// <summary>
    /// EasyChartX 文本文件解析工具
    /// </summary>
    public class EasyChartXCSVWaveformFileParser
    {
        // 静态方法，支持1.X版本
        public static ParsedData ParseCsv(string filePath, CoordinateMode? mode = null)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("文件不存在: " + filePath);
            }
            // 读取所有行，根据换行符分行（自动去掉末尾空行）
            string[] lines = File.ReadAllLines(filePath);
            // At least one data row is required beyond the header.
            if (lines.Length < 2)
                throw new InvalidDataException("CSV 文件数据不足");

            // -------1.X版本解析规则-------
            // --------------------------
            // 头部： <xAxisChannelName>, <YAxisChannelName>,<xAxisChannelName>, <ChannelName>,....
            // --------------------------
            // 数据： <xAxisData>, <YAxisData>, <xAxisData>, <ChannelData>,....
            // --------------------------
            // 处理头行，头行包括各个通道的名字，一个通道为两列，一列X轴数据，一列Y轴数据
            // 去除第一个列，真正的通道名从第二列开始，每两个是一个通道
            string[] headers = lines[0].Split(',');
            var channelNames = new List<string>();
            // 从第二列开始（索引为1），每隔两个列取一次第一个通道
            for (int i = 1; i < headers.Length; i += 2)
            {
                // Channel names come from the odd columns 1, 3, 5 and so on. A trailing comma adds
                // an empty-name channel.
                channelNames.Add(headers[i].Trim());
            }

            // 检测坐标模式
            CoordinateMode detectedMode = mode ?? DetectMode(lines);

            // 初始化结果容器
            ParsedData parsedData = new ParsedData
            {
                Mode = detectedMode,
                OrderedChannelNameList = channelNames
            };

            // Pre-creating every list means a channel with no data rows still appears as an empty
            // list, not as a missing key. Duplicate header names share one list, and that list
            // collects values from each of their columns.
            foreach (string ch in channelNames)
            {
                parsedData.Channels[ch] = new List<double>();
            }

            // 解析数据行
            for (int i = 1; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i])) continue;
                var values = lines[i].Split(',');
                if (values.Length == 0) continue;

                // 1.X格式：第一列为x轴数据，添加到xAxis中
                parsedData.XAxis.Add(ParseDouble(values[0]));

                // 每个通道有一个通道数据+XY轴数据，值在第2*i+1列
                for (int ch = 0; ch < channelNames.Count; ch++)
                {
                    int colIndex = ch * 2 + 1;
                    // 检查是否有足够的列
                    if (colIndex < values.Length)
                    {
                        // A short row fills the missing channels with 0, so each channel list
                        // stays as long as XAxis. Later lookups by row index assume equal lengths.
                        parsedData.Channels[channelNames[ch]].Add(ParseDouble(values[colIndex]));
                    }
                    else
                    {
                        parsedData.Channels[channelNames[ch]].Add(0);
                    }
                }
            }
            return parsedData;
        }

        /// <summary>
        /// 判断x轴数据是索引坐标还是时间坐标
        /// 判决逻辑本身是通过x轴的数据是否和行索引数据相同（0、1、2、3......）
        /// 索引坐标：每一行x轴都是行索引数据（0、1、2、3......）
        /// 时间坐标：每一行x轴都是时间（例如采样率为2M的情况下，1行时间、2行时间......）
        /// </summary>
        /// <param name="lines">文件数据行</param>
        /// <returns></returns>
        private static CoordinateMode DetectMode(string[] lines)
        {
            // 检查前N行数据，一般10行够用，判断x轴是否为索引（当某一行x轴不为索引，则认为是时间坐标）
            // 逐一检查每行的x轴数据是否和行索引相同（0、1、2、3......）
            int checkLine = Math.Min(10, lines.Length - 1);
            // Only the first 10 data rows are checked, so a file that counts 0..9 and then jumps
            // is still treated as Index. A blank row here parses to 0 and usually forces Time.
            for (int i = 1; i <= checkLine; i++)
            {
                var values = lines[i].Split(',');
                if (values.Length == 0) { continue; }
                // Math.Abs取绝对值，比较x轴数据与行索引的差值
                double t0 = ParseDouble(values[0]);
                // Data row i (starting at 1) should hold X = i-1 in index mode. Rows
                // "0,..","1,..","2.5,.." give Time at the third row, because 2.5 differs from 2 by
                // more than 0.001.
                if (Math.Abs(t0 - (i - 1)) > 1e-3) { return CoordinateMode.Time; }
            }
            return CoordinateMode.Index;
        }

        /// <summary>
        /// 将字符串解析为 double 类型
        /// </summary>
        /// <param name="value">要解析的字符串值</param>
        /// <returns>解析后的 double 值，如果解析失败则返回 0</returns>

        private static double ParseDouble(string value)
        {
            double result;
            // TryParse转换，用于检查一个字符串是否可以转换为特定的类型
            // 如果转换成功则返回true，并将转换结果储存到out的result中
            if (!double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result))
            {
                // Unparsable text becomes 0 with no error. It is parsed with the invariant culture,
                // so a dot is always the decimal separator.
                return 0;
            }
            return result;
        }
    }

    /// <summary>
    /// What the first column of a chart-export file holds: the sample index (0, 1, 2, ...) or
    /// the time of each sample.
    /// </summary>
    public enum CoordinateMode
    {
        Index,
        Time,
    }

    /// <summary>
    /// 解析结果数据结构
    /// </summary>
    public class ParsedData
    {
        public CoordinateMode Mode { get; set; }
        // 修改为List<string>，因为通道是有顺序的，转置数据时要重新排序恢复
        public List<string> OrderedChannelNameList { get; set; }

        // x轴数据（第一列）
        public List<double> XAxis { get; set; } = new List<double>();

        // 通道数据字典
        public Dictionary<string, List<double>> Channels { get; set; } = new Dictionary<string, List<double>>();

        // 通道数据行数（sampleNum）
        public int Count => XAxis.Count;

        // 隔行通道数据
        public double[] InterlacedChannelData
        {
            get
            {
                double[] output = new double[this.Count * this.OrderedChannelNameList.Count];
                for (int i = 0; i < this.Count; i++)
                {
                    for (int j = 0; j < this.OrderedChannelNameList.Count; j++)
                    {
                        // Samples are laid out row by row. With 3 channels, row 2 channel 1 goes
                        // to output[2*3+1] = 7, and the total length is Count times the channel
                        // count.
                        output[i * this.OrderedChannelNameList.Count + j] = Channels[OrderedChannelNameList[j]][i];
                    }
                }
                return output;
            }
        }

        // 索引器允许像访问源变量一样访问数据，会自动返回所有行该通道数据
        public List<double> this[string channelName]
        {
            get
            {
                // An unknown channel returns null here, while GetPoints returns an empty list.
                if (!Channels.ContainsKey(channelName)) return null;
                return Channels[channelName];
            }
        }


        // 元组功能：一次性返回 XY 点
        public (double X, double Y) GetPoint(string channelName, int index)
        {
            if (Channels.TryGetValue(channelName, out var yList) && index < yList.Count)
            {
                // A negative index is not checked here and fails inside List. XAxis can also be
                // shorter than the channel list when a row had no columns.
                return (XAxis[index], yList[index]);
            }
            throw new IndexOutOfRangeException();
        }

        // LINQ 查询：转换为 XY 点集
        public List<(double X, double Y)> GetPoints(string channelName)
        {
            if (!Channels.TryGetValue(channelName, out var yList))
                return new List<(double, double)>();

            // Zip是C#中的一个LINQ方法，用于将两个可枚举序列按位置配对合并，返回第三种可枚举值
            // 将X轴和Y轴按照位置合并，返回第三种可枚举值
            return XAxis.Zip(yList, (x, y) => (x, y)).ToList();
        }
    }
}
