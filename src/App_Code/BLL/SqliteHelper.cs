/*
 * Provides the data access used by the BLL classes. It opens connections from the "NorriTo"
 * connection string through the configured provider factory and builds commands with positional
 * parameters. Commands run as a list query, a first-row query, a scalar or a non-query. Query,
 * Scalar and Execute each open and dispose their own connection per call, while First delegates to
 * Query.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace NorriTo.BLL
{
    /// <summary>
    /// 访问 web.config 中 "NorriTo" 连接字符串所指的 SQLite 数据库，参数依次为 @p0, @p1 ...
    /// </summary>
    internal static class SqliteHelper
    {
        /// <summary>
        /// Read once when the type initializes. If the entry is missing, setting is null and the
        /// first use of the class fails in its type initializer.
        /// </summary>
        private static readonly ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["NorriTo"];
        private static readonly DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);

        public static DbConnection Open()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = setting.ConnectionString;
            connection.Open();
            // Returned already open; the caller owns it and must dispose it.
            return connection;
        }

        public static DbCommand Command(DbConnection connection, string sql, params object[] args)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                // Names follow argument position: the third argument becomes @p2, so the SQL text
                // must use these names.
                parameter.ParameterName = "@p" + i;
                // A null argument is sent as DBNull.Value, that is, SQL NULL.
                parameter.Value = args[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        public static IList<T> Query<T>(string sql, Func<IDataRecord, T> read, params object[] args)
        {
            List<T> list = new List<T>();
            using (DbConnection connection = Open())
            using (IDataReader reader = Command(connection, sql, args).ExecuteReader())
            {
                while (reader.Read())
                {
                    // read receives the live reader, so it must copy its values out before the
                    // next Read call.
                    list.Add(read(reader));
                }
            }
            return list;
        }

        public static T First<T>(string sql, Func<IDataRecord, T> read, params object[] args)
        {
            IList<T> list = Query(sql, read, args);
            // An empty result gives default(T), which is null for reference types such as ItemInfo
            // and ShopInfo.
            return list.Count > 0 ? list[0] : default(T);
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (DbConnection connection = Open())
            {
                // Returns the first column of the first row: DBNull for SQL NULL, and null when
                // there are no rows.
                return Command(connection, sql, args).ExecuteScalar();
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            using (DbConnection connection = Open())
            {
                return Command(connection, sql, args).ExecuteNonQuery();
            }
        }
    }
}
