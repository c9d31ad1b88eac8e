/*
 * Stores named layout strings in a single-table SQLite key-value store. Init must run first: it
 * records the database path in a static field and creates the table. Every other method then opens
 * its own connection to that path, runs one statement and closes the connection.
 */
using System.Data.SQLite;

namespace JalvaVio.DB.Models
{
    public class Layout
    {
        public string layout_key { get; set; }
        public string layout_value { get; set; }

        /// <summary>
        /// Set only by Init and read by every other method to build its connection string.
        /// </summary>
        private static string dbFilePath;

        /// <summary>
        /// CREATE TABLE IF NOT EXISTS makes repeated calls harmless; existing rows are kept.
        /// </summary>
        internal static void Init(string dbFilePath)
        {
            Layout.dbFilePath = dbFilePath;
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS layout (layout_key TEXT PRIMARY KEY, layout_value TEXT)", conn))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// INSERT OR REPLACE makes this an upsert: layout_key is the primary key, so saving an
        /// existing key overwrites its value instead of failing.
        /// </summary>
        internal static void Save(string layoutKey, string strLayout)
        {
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("INSERT OR REPLACE INTO layout (layout_key, layout_value) VALUES (@layout_key, @layout_value)", conn))
                {
                    cmd.Parameters.AddWithValue("@layout_key", layoutKey);
                    cmd.Parameters.AddWithValue("@layout_value", strLayout);
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Deleting a key that is not stored affects no rows and raises no error.
        /// </summary>
        internal static void Delete(string layoutKey)
        {
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("DELETE FROM layout WHERE layout_key = @layout_key", conn))
                {
                    cmd.Parameters.AddWithValue("@layout_key", layoutKey);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Reads only the first matching row, and the primary key allows at most one; a missing key
        /// falls through to the null return below.
        /// </summary>
        internal static string GetValue(string layoutKey)
        {
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("SELECT layout_value FROM layout WHERE layout_key = @layout_key", conn))
                {
                    cmd.Parameters.AddWithValue("@layout_key", layoutKey);
                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            return rdr.GetString(0);
                        }
                    }
                }
            }
            return null; // Return null if the key doesn't exist
        }


        /// <summary>
        /// Empties the table but keeps it, so Save works again without another Init.
        /// </summary>
        internal static void DeleteAll()
        {
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("DELETE FROM layout", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
