/*
 * Reads a delimited text file of waveform samples into memory. Parse splits lines on one separator
 * character, takes column names from a header row or generates CH0, CH1 … from the first data row,
 * and picks the channel columns. It then walks the data rows, appending one X value and one double
 * per chosen channel. The ParseResult it returns keeps the X axis and the channels as parallel
 * lists of equal length, which its row, point and interleaved-array accessors depend on.
 * PrintSummary writes a console report from a result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace RenbeTec.GUI.WaveformFileViewer
{
    public partial class CustomCSVWaveformFileImportForm
    {
        /// <summary>
        /// Every member is static, so calls share no state and an instance is never needed.
        /// </summary>
        public class CsvReader
        {
            /// <summary>
            /// Uses the default ParseOptions: header on the first line, X in column 0, comma
            /// separator, every other column imported, all rows read.
            /// </summary>
            public static ParseResult Parse(string filePath)
            {
                return Parse(filePath, new ParseOptions());
            }

            public static ParseResult Parse(string filePath, ParseOptions options)
            {
                if (!File.Exists(filePath))
                    throw new FileNotFoundException("File Not Existed: " + filePath);

                // The whole file is held in memory as lines, and the row indices in the options
                // count from zero over these lines, blank ones included.
                string[] lines = File.ReadAllLines(filePath);
                if (lines.Length == 0)
                    throw new InvalidDataException("Empty File");

                ParseResult result = new ParseResult();
                result.HasXAxis = options.HasXAxis;

                List<string> columnNames = null;
                int startRow = 0;
                if (options.HasHeader)
                {
                    if (options.HeaderRow < 0 || options.HeaderRow >= lines.Length)
                        throw new ArgumentException($"标题行 {options.HeaderRow} 超出范围");

                    // Header names are trimmed, so " Volt " and "Volt" give the same channel name.
                    columnNames = lines[options.HeaderRow].Split(options.Separator).Select(h => h.Trim()).ToList();
                    startRow = options.HeaderRow + 1;
                }
                else
                {
                    // Without a header, the generated names follow the field count of the first
                    // data row. For example, "a,b,c" gives CH0, CH1, CH2, and data starts right
                    // after the skipped rows.
                    string[] firstDataRow = lines[options.IgnoreRowCount].Split(options.Separator);
                    columnNames = Enumerable.Range(0, firstDataRow.Length).Select(i => $"CH{i}").ToList();
                    startRow = options.IgnoreRowCount;
                }

                List<int> colIndices;
                // Explicit zero-based ImportColumns are checked only against the field count of
                // the first data row. A later row with fewer fields fails in the row loop instead.
                if (options.ImportColumns != null && options.ImportColumns.Count > 0)
                {
                    colIndices = options.ImportColumns;
                    int columnCount = lines[startRow].Split(options.Separator).Count();
                    if (colIndices.Any(n => n >= columnCount))
                    {
                        throw new Exception("Column index out of range");
                    }
                }
                else
                {
                    // Otherwise every named column except the X column becomes a channel. For
                    // example, header "t,a,b" with XAxisColumn 0 gives colIndices [1, 2].
                    colIndices = new List<int>();
                    for (int i = 0; i < columnNames.Count; i++)
                    {
                        if (options.HasXAxis && i == options.XAxisColumn)
                            continue;
                        colIndices.Add(i);
                    }
                }

                for (int i = 0; i < colIndices.Count; i++)
                {
                    int colIdx = colIndices[i];
                    // A requested column beyond the named ones still gets a CHn name built from
                    // its zero-based index.
                    string name = colIdx < columnNames.Count ? columnNames[colIdx] : $"CH{colIdx}";
                    ChannelData channel = new ChannelData { Name = name, Index = colIdx };
                    result.Channels.Add(channel);
                    // ColumnMap ignores case. If two columns share a name, the later channel
                    // replaces the earlier one in the map, while both stay in Channels.
                    result.ColumnMap[name] = channel;
                }

                // Offset skips rows after the header, and a positive Length caps the row count.
                // For example, startRow 1, Offset 10 and Length 50 in a 40-line file read rows 11
                // to 39.
                int dataStart = startRow + options.Offset;
                int dataEnd = options.Length > 0 ? Math.Min(dataStart + options.Length, lines.Length) : lines.Length;
                // xIndex counts accepted rows only, so skipped blank lines leave no gap in
                // generated X values.
                int xIndex = 0;

                for (int i = dataStart; i < dataEnd; i++)
                {
                    // Blank lines are skipped only when SkipEmptyLines is set; otherwise a blank
                    // line is split and parsed like any other row.
                    if (string.IsNullOrWhiteSpace(lines[i]) && options.SkipEmptyLines)
                        continue;

                    string[] values = lines[i].Split(options.Separator);

                    if (options.HasXAxis)
                    {
                        // A row too short to hold the X column falls back to the row counter
                        // instead of failing, so X can mix file values and indices.
                        if (options.XAxisColumn >= 0 && options.XAxisColumn < values.Length)
                            result.XAxis.Add(ParseDouble(values[options.XAxisColumn]));
                        else
                            result.XAxis.Add(xIndex);
                    }
                    else
                    {
                        result.XAxis.Add(xIndex);
                    }

                    // Each accepted row adds one value to every channel, which keeps all lists the
                    // same length as XAxis. A missing field aborts the whole parse, and the error
                    // reports the column one-based.
                    for (int j = 0; j < colIndices.Count; j++)
                    {
                        int colIdx = colIndices[j];
                        if (colIdx < values.Length)
                        {
                            result.Channels[j].Values.Add(ParseDouble(values[colIdx]));
                        }
                        else
                        {
                            throw new FormatException($"No data at Column {colIdx + 1}");
                        }
                    }

                    xIndex++;
                }

                return result;
            }

            /// <summary>
            /// With AllowThousands and the invariant culture, a comma inside a field is read as a
            /// group separator, for example "1,234.5" gives 1234.5.
            /// </summary>
            private static double ParseDouble(string value)
            {
                // Parsing uses the invariant culture, so an empty or non-numeric field throws.
                if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double result))
                    return result;
                throw new Exception("无效的数据,无法解析为 double: " + value);
            }

            /// <summary>
            /// Row and column indices here are zero-based over the raw file lines and split fields.
            /// HeaderRow is used only when HasHeader is true, and IgnoreRowCount only when it is
            /// false.
            /// </summary>
            public class ParseOptions
            {
                public bool HasHeader { get; set; } = true;
                public int HeaderRow { get; set; } = 0;
                public int IgnoreRowCount { get; set; } = 0;
                public bool HasXAxis { get; set; } = true;
                public int XAxisColumn { get; set; } = 0;
                public List<int> ImportColumns { get; set; } = null;
                public int Offset { get; set; } = 0;
                /// <summary>
                /// A Length of zero or less means read to the end of the file.
                /// </summary>
                public int Length { get; set; } = -1;
                public char Separator { get; set; } = ',';
                public bool SkipEmptyLines { get; set; } = true;
            }

            /// <summary>
            /// The X range shows the first and last X values, not the minimum and maximum.
            /// </summary>
            public static void PrintSummary(ParseResult result)
            {
                Console.WriteLine($"数据点数: {result.Count}");
                Console.WriteLine($"列数: {result.Channels.Count}");
                Console.WriteLine($"包含X轴: {result.HasXAxis}");

                if (result.HasXAxis && result.Count > 0)
                {
                    Console.WriteLine($"X轴范围: {result.XAxis[0]} ~ {result.XAxis[result.Count - 1]}");
                }

                Console.WriteLine();
                Console.WriteLine("列数据:");
                foreach (var column in result.Channels)
                {
                    Console.WriteLine($"  [{column.Index}] {column.Name}: {column.Count} 点, " +
                                    $"Min={column.Min:F6}, Max={column.Max:F6}, Avg={column.Average:F6}");
                }
            }

            /// <summary>
            /// Index is the zero-based source column. Min, Max and Average rescan Values on every
            /// access and return 0 for an empty channel.
            /// </summary>
            public class ChannelData
            {
                public string Name { get; set; }
                public int Index { get; set; }
                public List<double> Values { get; set; } = new List<double>();
                public int Count => Values.Count;
                public double Min => Values.Count > 0 ? Values.Min() : 0;
                public double Max => Values.Count > 0 ? Values.Max() : 0;
                public double Average => Values.Count > 0 ? Values.Average() : 0;
                public double this[int index] => Values[index];
            }

            /// <summary>
            /// Count is the number of accepted rows, and each channel's Values list has that same
            /// length after Parse.
            /// </summary>
            public class ParseResult
            {
                public List<double> XAxis { get; set; } = new List<double>();
                public List<ChannelData> Channels { get; set; } = new List<ChannelData>();
                public Dictionary<string, ChannelData> ColumnMap { get; set; } = new Dictionary<string, ChannelData>(StringComparer.OrdinalIgnoreCase);
                public int Count => XAxis.Count;
                public double[] InterlacedChannelData
                {
                    get
                    {
                        if (Channels.Count == 0)
                            return new double[0];

                        // The array is row-major: for 2 channels and 3 rows it holds
                        // a0,b0,a1,b1,a2,b2. A new array is built on every read.
                        double[] output = new double[XAxis.Count * Channels.Count];
                        for (int i = 0; i < XAxis.Count; i++)
                        {
                            for (int j = 0; j < Channels.Count; j++)
                            {
                                output[i * Channels.Count + j] = Channels[j].Values[i];
                            }
                        }
                        return output;
                    }
                }

                public bool HasXAxis { get; set; }
                /// <summary>
                /// Lookup by name ignores case and returns null for an unknown name, whereas
                /// GetPoint throws.
                /// </summary>
                public ChannelData this[string columnName]
                {
                    get
                    {
                        return ColumnMap.TryGetValue(columnName, out var channel) ? channel : null;
                    }
                }

                /// <summary>
                /// The index is the position in Channels, not the source column index, and an
                /// out-of-range index gives null.
                /// </summary>
                public ChannelData this[int columnIndex]
                {
                    get
                    {
                        if (columnIndex < 0 || columnIndex >= Channels.Count)
                            return null;
                        return Channels[columnIndex];
                    }
                }

                public List<string> GetColumnNames()
                {
                    return Channels.Select(c => c.Name).ToList();
                }

                public Dictionary<string, double> GetRow(int rowIndex)
                {
                    if (rowIndex < 0 || rowIndex >= Count)
                        throw new ArgumentOutOfRangeException(nameof(rowIndex));

                    // The keys are the channel names, plus "X" when HasXAxis is set. This
                    // dictionary compares keys case-sensitively, unlike ColumnMap.
                    var row = new Dictionary<string, double>();
                    if (HasXAxis)
                        row["X"] = XAxis[rowIndex];

                    foreach (var column in Channels)
                    {
                        row[column.Name] = column.Values[rowIndex];
                    }

                    return row;
                }

                public (double x, double y) GetPoint(string columnName, int index)
                {
                    if (!ColumnMap.TryGetValue(columnName, out var channel))
                        throw new ArgumentException($"列 '{columnName}' 不存在");

                    if (index < 0 || index >= Count)
                        throw new ArgumentOutOfRangeException(nameof(index));

                    // The X value is returned even when HasXAxis is false; in that case it is the
                    // row counter.
                    return (XAxis[index], channel.Values[index]);
                }
            }
        }
    }
}
