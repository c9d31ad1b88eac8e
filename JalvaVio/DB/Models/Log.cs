/*
 * Persists application log entries in a SQLite table named log, using Dapper to run parameterized
 * SQL and to map each row onto a Log instance by matching column names to the properties. Init
 * must run first: it stores the database path in a static field, creates the table when it is
 * missing and deletes entries older than the configured retention period. Every later call opens
 * its own connection from that path and disposes it before returning, so no connection is held
 * between calls. Rows are read by id, by page, by page with time and level filters, or by filters
 * alone. Insert stamps the current time and reads the new row back.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;             // 用于 SQLite 数据库连接
using Dapper;                        // 用于 Dapper 数据库操作
using System.Linq;
using System.Text;

namespace JalvaVio.DB.Models
{
    /// <summary>
    /// 日志数据模型，对应数据库中的日志表结构
    /// </summary>
    public class Log
    {
        /// <summary>
        /// 日志ID（主键，自动递增）
        /// </summary>
        public int log_id { get; set; }

        /// <summary>
        /// 日志记录时间
        /// </summary>
        public DateTime log_time { get; set; }

        /// <summary>
        /// 日志级别（如INFO、ERROR等）
        /// </summary>
        public string log_level { get; set; }

        /// <summary>
        /// 日志具体内容
        /// </summary>
        public string log_content { get; set; }

        // --------------- 类常量定义 -----------
        internal static string LEVEL_INFO = "INFO";
        internal static string LEVEL_ERROR = "ERROR";
        internal static string LEVEL_WARNING = "WARNING";

        // --------------- 类变量定义 ----------------
        private static string dbFilePath = null; // 数据库文件路径

        /// <summary>
        /// 初始化日志数据库（建表并清理过期数据）
        /// </summary>
        /// <param name="dbFilePath">数据库文件完整路径</param>
        internal static void Init(string dbFilePath)
        {
            // Every other method builds its connection string as "Data Source=" plus this field,
            // so Init has to run before any of them.
            Log.dbFilePath = dbFilePath;
            // Table creation and the retention cleanup both run on this one connection, which the
            // using block closes when Init returns.
            using (var conn = new SQLiteConnection("Data Source=" + Log.dbFilePath))
            {
                // The sqlite_master query counts tables named log, and only a count of 0 leads to
                // CREATE TABLE, so calling Init again leaves an existing table and its rows in
                // place.
                conn.Open(); // 显式打开连接（虽然 Dapper 通常会自动管理,但为了保证连接已打开，这里还是显式打开比较好）
                             // 检查并创建日志表（使用 SQLite 的 sqlite_master 内置表查询）
                if (conn.ExecuteScalar<int>("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name='log'") == 0)
                {
                    // 创建日志表（如果不存在）
                    conn.Execute(@"CREATE TABLE log (
                                            log_id INTEGER PRIMARY KEY AUTOINCREMENT,
                                            log_time DATETIME,
                                            log_level TEXT,
                                            log_content TEXT
                                        )");
                }

                // 2、检查表中是否有数据
                int hasData = conn.ExecuteScalar<int>("SELECT COUNT(*) FROM log");

                // 3、根据用户设置的日志保存时间清理过期数据
                int maxDays = Properties.Settings.Default.VAL_MAX_LOG_DAYS; // 从配置读取
                // The retention period is in whole days and comes from the application settings; a
                // value of 0 or less skips the cleanup and keeps every row. With 30, the cutoff is
                // the current moment minus 30 days, so it falls at the current time of day rather
                // than at midnight.
                if (maxDays > 0)
                {
                    // -----------1、计算有效开始时间（当前时间减去指定天数）
                    DateTime time = DateTime.Now.AddDays(-maxDays);
                    // -----------2、使用 Dapper 简单的删除语句
                    conn.Execute("DELETE FROM log WHERE log_time < @log_time", new { log_time = time });
                }
            }
        }

        /// <summary>
        /// 清空日志表（保留表结构）
        /// </summary>
        internal static void Clear()
        {
            // Because of the existence check, Clear on a database without the log table deletes
            // nothing instead of failing on a missing table.
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                // ------ 检查表是否存在
                if (conn.ExecuteScalar<int>("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name='log'") > 0)
                {
                    // A DELETE with no WHERE removes every row but keeps the table. Because log_id
                    // uses AUTOINCREMENT, SQLite keeps its sequence, so new rows get ids above the
                    // highest one ever used instead of restarting at 1.
                    conn.Execute("DELETE FROM log");
                }
            }
        }

        /// <summary>
        /// 根据ID获取单条日志
        /// </summary>
        /// <param name="id">日志ID</param>
        /// <returns>匹配的日志对象，不存在返回null</returns>
        internal static Log Get(int id)
        {
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                // Dapper fills a Log from the row's columns by name. When no row has that id, the
                // result is null.
                return conn.QueryFirstOrDefault<Log>(
                    "SELECT * FROM log WHERE log_id = @log_id",
                    new { log_id = id }
                );
            }
        }

        /// <summary>
        ///  分页获取日志列表
        /// </summary>
        /// <param name="pageIndex">当前页码（从0开始）</param>
        /// <param name="itemsPerPage">每页记录数</param>
        /// <param name="totalPages">输出总页数（按指定每页条目数计算）</param>
        /// <param name="isDesc">true：按“日志ID降序”排列；false：按“日志ID升序”排列</param>
        /// <returns></returns>
        internal static List<Log> Get(int pageIndex, int itemsPerPage, out int totalPages, bool isDesc = true)
        {
            // Runs two queries on one connection: a count for the page total, then the rows of one
            // page. Example: 23 rows at 10 per page give Ceiling(2.3) = 3 pages, and an empty
            // table gives 0.
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();

                /// -- 第一部分，计算总记录数和总页数
                // 1- 构建总数查询SQL
                string totalSql = "SELECT COUNT(*) FROM log";

                // 2- 执行查询并获取总记录数
                int totalCount = conn.ExecuteScalar<int>(totalSql);

                // 3- 计算总页数
                totalPages = (int)Math.Ceiling((double)totalCount / itemsPerPage);

                /// -- 第二部分，读当前页所有的记录
                // 1- 动态构建基础SQL
                var sqlBuilder = new StringBuilder("SELECT * FROM log WHERE 1=1");

                // 2- 按日志ID排序
                if (isDesc)
                {
                    sqlBuilder.Append(" ORDER BY log_id DESC"); // 最新日志在前  
                }
                else
                {
                    sqlBuilder.Append(" ORDER BY log_id ASC"); // 最旧日志在前  
                }

                // 3- 添加分页（兼容SQLite语法）
                sqlBuilder.Append(" LIMIT @Offset, @Limit");

                // SQLite reads "LIMIT a, b" as skip a rows, then return at most b. For example,
                // pageIndex 2 at 10 per page skips 20 rows and returns rows 21 to 30 in the chosen
                // order. A page past the end returns an empty list.
                return conn.Query<Log>(sqlBuilder.ToString(), new
                {
                    Offset = pageIndex * itemsPerPage,
                    Limit = itemsPerPage
                }).ToList();
            }
        }

        /// <summary>
        /// 分页获取日志列表（带筛选条件）
        /// </summary>
        /// <param name="pageIndex">当前页码（从0开始）</param>
        /// <param name="itemsPerPage">每页记录数</param>
        /// <param name="totalPages">输出总页数</param>
        /// <param name="startTime">开始时间筛选（DateTime.MinValue表示不限制）【SQL条件：WHERE log_time >= @startTime】</param>
        /// <param name="endTime">结束时间筛选（DateTime.MaxValue表示不限制）【SQL条件：WHERE log_time <= @endTime】</param>
        /// <param name="levels">日志级别筛选（如 {"ERROR", "INFO"}）【SQL条件示例：WHERE log_level IN ('INFO', 'ERROR')】</param>
        /// <param name="isDesc">true：按日志ID降序排列；false：按日志ID升序排列【SQL排序：ORDER BY log_id DESC/ASC】</param>
        /// <returns>符合条件的日志列表（分页后）</returns>
        internal static List<Log> Get(int pageIndex, int itemsPerPage, out int totalPages,
            DateTime startTime, DateTime endTime, string[] levels, bool isDesc = true)
        {
            // The WHERE clause is assembled once, counted, and only then extended with ORDER BY
            // and LIMIT, so totalPages counts only the rows that match the filters.
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                // Because "1=1" is always true, each filter below can be appended as " AND ..."
                // whether or not an earlier one was added.
                var sqlBuilder = new StringBuilder("SELECT * FROM log WHERE 1=1");

                // 动态添加时间筛选条件（依赖 log_time 字段）
                if (startTime != DateTime.MinValue)
                {
                    // DateTime.MinValue stands for no lower bound, so the clause is left out and
                    // the StartTime value passed later is not referenced.
                    sqlBuilder.Append(" AND log_time >= @StartTime");
                }
                if (endTime != DateTime.MaxValue)
                {
                    // DateTime.MaxValue likewise drops the upper bound. Both bounds are inclusive,
                    // so with 08:00 to 09:00, rows stamped exactly 08:00 or 09:00 are kept.
                    sqlBuilder.Append(" AND log_time <= @EndTime");
                }

                // 动态添加日志级别筛选（IN 操作符）
                if (levels != null && levels.Length > 0)
                {
                    // Dapper expands the array into a parenthesized list with one parameter per
                    // element, so {"INFO","ERROR"} binds two values. The comparison is exact text,
                    // so the case must agree with the stored levels.
                    sqlBuilder.Append(" AND log_level IN @Levels");
                }
                else // 日志级别为空（若用户没有勾选日志级别，则不查找）
                {
                    // With no levels given, the method returns an empty list and zero pages
                    // without running any query.
                    totalPages = 0;
                    return new List<Log>();
                }

                // 计算符合筛选条件的总记录数
                // 1- 构建总数查询SQL（将 SELECT * 替换为 SELECT COUNT(*) 即可，保留筛选条件部分）
                string countSql = sqlBuilder.ToString().Replace("SELECT * FROM", "SELECT COUNT(*) FROM");

                // 2- 执行总数查询（复用原有的筛选参数）
                int totalCount = conn.ExecuteScalar<int>(countSql, new
                {
                    StartTime = startTime,
                    EndTime = endTime,
                    Levels = levels
                });

                // 3- 计算符合筛选条件的总页数
                totalPages = (int)Math.Ceiling((double)totalCount / itemsPerPage);

                // 排序
                if (isDesc)
                {
                    // ORDER BY and LIMIT are appended only after countSql was taken from the
                    // builder, so the count covers every matching row rather than a single page.
                    sqlBuilder.Append(" ORDER BY log_id DESC");
                }
                else
                {
                    sqlBuilder.Append(" ORDER BY log_id ASC");
                }

                // 分页（SQLite兼容写法）
                sqlBuilder.Append(" LIMIT @Offset, @Limit");

                // The same filter values are bound again together with the page offset, which is
                // computed as in the unfiltered overload.
                return conn.Query<Log>(sqlBuilder.ToString(), new
                {
                    StartTime = startTime,
                    EndTime = endTime,
                    Levels = levels,
                    Offset = pageIndex * itemsPerPage,
                    Limit = itemsPerPage
                }).ToList(); // 用ToList()将结果集转换为列表
            }
        }

        /// <summary>
        /// 根据筛选条件获取日志列表
        /// </summary>
        /// <param name="startTime">开始时间（DateTime.MinValue表示不限制）</param>
        /// <param name="endTime">结束时间（DateTime.MaxValue表示不限制）</param>
        /// <param name="levels">日志级别数组（null 或空数组时返回空列表）</param>
        /// <param name="isDesc">true：按“ID降序”排列；false：按“ID升序”排列</param>
        /// <returns>符合条件的日志列表</returns>
        internal static List<Log> Get(DateTime startTime,
            DateTime endTime, string[] levels, bool isDesc = true)
        {
            // Uses the same filter rules as the paged overload, but with no count and no LIMIT, so
            // every matching row is loaded into one list.
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                var sqlBuilder = new StringBuilder("SELECT * FROM log WHERE 1=1");

                // 动态添加时间筛选条件（依赖 log_time 字段）
                if (startTime != DateTime.MinValue)
                {
                    sqlBuilder.Append(" AND log_time >= @StartTime");
                }
                if (endTime != DateTime.MaxValue)
                {
                    sqlBuilder.Append(" AND log_time <= @EndTime");
                }

                // 动态添加日志级别筛选（IN 操作符）
                if (levels != null && levels.Length > 0)
                {
                    sqlBuilder.Append(" AND log_level IN @Levels");
                }
                else // 日志级别为空（若用户没有勾选日志级别，则不查找）
                {
                    // As in the paged form, a null or empty levels array yields an empty list
                    // without any query.
                    return new List<Log>();
                }

                // 执行时按升序或者降序排列
                if (isDesc)
                {
                    sqlBuilder.Append(" ORDER BY log_id DESC");
                }
                else
                {
                    sqlBuilder.Append(" ORDER BY log_id ASC");
                }

                return conn.Query<Log>(sqlBuilder.ToString(), new
                {
                    StartTime = startTime,
                    EndTime = endTime,
                    Levels = levels
                }).ToList(); // 用ToList()将结果集转换为列表
            }
        }

        /// <summary>
        /// 插入日志记录（自动添加当前时间）
        /// </summary>
        /// <param name="level">日志级别</param>
        /// <param name="content">日志内容</param>
        /// <returns>插入成功的日志对象（含自增ID）</returns>
        internal static Log Insert(string level, string content)
        {
            // 获取当前系统时间（DateTime.Now）
            DateTime time = DateTime.Now;
            // The time is read once, so the insert and the lookup below bind the identical value.
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                // Dapper takes the parameter values from the Log object's properties of the same
                // names. Since log_id is not in the column list, SQLite assigns the next id.
                conn.Execute(
                    "INSERT INTO log (log_time, log_level, log_content) VALUES (@log_time, @log_level, @log_content)",
                    new Log { log_time = time, log_level = level, log_content = content }
                );
                // The row just written is found again by matching all three written values, and
                // that row, with its assigned id, is what Insert returns.
                return conn.QueryFirstOrDefault<Log>("SELECT * FROM log WHERE log_time = @log_time AND log_level = @log_level AND log_content = @log_content",
                    new { log_time = time, log_level = level, log_content = content });
            }
        }

        /// <summary>
        /// 根据ID删除单条日志
        /// </summary>
        /// <param name="id">日志ID</param>
        /// <returns>是否删除成功</returns>
        internal static bool Delete(int id)
        {
            // Returns true only when a row with that id existed and was deleted; an unknown id
            // gives false without an error.
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                return conn.Execute("DELETE FROM log WHERE log_id = @log_id", new { log_id = id }) > 0; // Execute方法执行 SQL 命令（如 INSERT、UPDATE、DELETE或调用存储过程等不返回结果集的命令、最终返回受影响的行数（int
            }
        }

        /// <summary>
        /// 批量删除指定ID的日志
        /// </summary>
        /// <param name="ids">日志ID数组</param>
        /// <returns>是否删除成功（至少删除一条）</returns>
        internal static bool Delete(int[] ids)
        {
            // Dapper expands the array into one parameter per id. The result is true when at least
            // one listed id was deleted, even if others did not exist.
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath))
            {
                conn.Open();
                return conn.Execute("DELETE FROM log WHERE log_id IN @Ids", new { Ids = ids }) > 0;
            }
        }
    }
}
