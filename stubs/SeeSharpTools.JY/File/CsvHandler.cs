// Stand-in (stubs/): replaces the outside CSV helper of this namespace, not served by any registry.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SeeSharpTools.JY.File
{
    /// <summary>
    /// NewFileUnlessExist creates the file, or adds to it when it exists; OverLap replaces the file;
    /// Append adds rows at its end.
    /// </summary>
    public enum WriteMode
    {
        NewFileUnlessExist,
        OverLap,
        Append,
    }

    public static class CsvHandler
    {
        public static void WriteData<T>(string filePath, T[,] data, WriteMode writeMode)
        {
            var text = new StringBuilder();
            for (int r = 0; r < data.GetLength(0); r++)
            {
                for (int c = 0; c < data.GetLength(1); c++)
                {
                    if (c > 0)
                    {
                        text.Append(',');
                    }
                    text.Append(Convert.ToString(data[r, c], CultureInfo.InvariantCulture));
                }
                text.AppendLine();
            }
            var mode = writeMode == WriteMode.OverLap ? FileMode.Create : FileMode.Append;
            using (var writer = new StreamWriter(new FileStream(filePath, mode, FileAccess.Write)))
            {
                writer.Write(text.ToString());
            }
        }

        /// <summary>Asks the user for the file, then writes the values as one column.</summary>
        public static void WriteData<T>(T[] data, WriteMode writeMode)
        {
            using (var dialog = new SaveFileDialog { Filter = "CSV file (*.csv)|*.csv", OverwritePrompt = writeMode == WriteMode.OverLap })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                var column = new T[data.Length, 1];
                for (int i = 0; i < data.Length; i++)
                {
                    column[i, 0] = data[i];
                }
                WriteData(dialog.FileName, column, writeMode);
            }
        }

        /// <summary>Asks the user for a CSV file and reads it; returns null when the user cancels.</summary>
        public static T[,] Read<T>()
        {
            using (var dialog = new OpenFileDialog { Filter = "CSV file (*.csv)|*.csv|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                var rows = System.IO.File.ReadAllLines(dialog.FileName).Where(l => l.Trim().Length > 0).Select(l => l.Split(',')).ToArray();
                var data = new T[rows.Length, rows.Length == 0 ? 0 : rows.Max(r => r.Length)];
                for (int r = 0; r < rows.Length; r++)
                {
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        data[r, c] = (T)Convert.ChangeType(rows[r][c].Trim(), typeof(T), CultureInfo.InvariantCulture);
                    }
                }
                return data;
            }
        }
    }
}
