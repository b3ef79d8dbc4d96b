// Stand-in for the DataHub SQL Server, which can't be had here. EF6 keeps its own SQL Server
// provider to write the SQL; each command is then run on a local SQLite file instead.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.SqlServer;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace DataHubStandIn
{
    /// <summary>
    /// Registers the stand-in for the invariant name System.Data.SqlClient, so a DataHub
    /// connection string whose data source is a SQLite file runs on that file.
    /// </summary>
    public static class DataHubSqlServerStandIn
    {
        public const string InvariantName = "System.Data.SqlClient";

        private static bool registered;

        /// <summary>
        /// Must be called before the first DataHub context is used in the process.
        /// </summary>
        public static void Register()
        {
            if (registered)
            {
                return;
            }
            registered = true;

            DbConfiguration.Loaded += (sender, args) =>
            {
                args.AddDependencyResolver(new SingletonDependencyResolver<DbProviderFactory>(StandInFactory.Instance, InvariantName), true);
                args.AddDependencyResolver(new SingletonDependencyResolver<DbProviderServices>(StandInProviderServices.Instance, InvariantName), true);
                args.AddDependencyResolver(new SingletonDependencyResolver<IProviderInvariantName>(new StandInInvariantName(), key => key is StandInFactory), true);
            };
        }

        /// <summary>
        /// Creates the tables of the DataHub model in the SQLite file at path.
        /// </summary>
        public static void CreateTables(string path)
        {
            using (var connection = new SqliteConnection("Data Source=" + path))
            using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DataHub.sql")))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = reader.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        private class StandInInvariantName : IProviderInvariantName
        {
            public string Name => InvariantName;
        }
    }

    /// <summary>
    /// Makes the SQLite connections, commands and parameters that EF asks for.
    /// </summary>
    public class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection() => new StandInConnection();

        public override DbCommand CreateCommand() => new SqliteCommand();

        public override DbParameter CreateParameter() => new SqliteParameter();
    }

    /// <summary>
    /// A SQLite connection that takes the data source of a SQL Server connection string as its file.
    /// </summary>
    public class StandInConnection : SqliteConnection
    {
        public override string ConnectionString
        {
            get => base.ConnectionString;
            set
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = value ?? "" };
                base.ConnectionString = builder.TryGetValue("data source", out object file) ? "Data Source=" + file : "";
            }
        }

        protected override DbProviderFactory DbProviderFactory => StandInFactory.Instance;
    }

    /// <summary>
    /// Answers manifests as SQL Server does and turns each SQL Server command into a SQLite one.
    /// </summary>
    public class StandInProviderServices : DbProviderServices
    {
        public static readonly StandInProviderServices Instance = new StandInProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection) => "2012";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => SqlProviderServices.Instance.GetProviderManifest(manifestToken);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sqlServerCommand = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            string[] parameterNames = sqlServerCommand.Parameters.Cast<DbParameter>().Select(p => p.ParameterName).ToArray();
            return new SqliteCommandDefinition(ToSqlite(sqlServerCommand.CommandText), parameterNames);
        }

        /// <summary>
        /// Drops the dbo schema and the N prefix of text literals, and turns each SELECT TOP (n)
        /// into a LIMIT n at the end of its own query or subquery.
        /// </summary>
        public static string ToSqlite(string sql)
        {
            sql = sql.Replace("[dbo].", "");
            sql = Regex.Replace(sql, @"(?<![\w\]])N'", "'");
            Match top;
            while ((top = Regex.Match(sql, @"SELECT TOP \((\d+)\)")).Success)
            {
                int end = EndOfQuery(sql, top.Index + top.Length);
                sql = sql.Substring(0, end) + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
                sql = sql.Remove(top.Index + "SELECT".Length, top.Length - "SELECT".Length);
            }
            return sql;
        }

        /// <summary>
        /// The position of the parenthesis that closes the subquery going on at start, or the end
        /// of the text for the outer query.
        /// </summary>
        private static int EndOfQuery(string sql, int start)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = start; i < sql.Length; i++)
            {
                if (sql[i] == '\'')
                {
                    quoted = !quoted;
                }
                else if (!quoted && sql[i] == '(')
                {
                    depth++;
                }
                else if (!quoted && sql[i] == ')' && depth-- == 0)
                {
                    return i;
                }
            }
            return sql.Length;
        }

        private class SqliteCommandDefinition : DbCommandDefinition
        {
            private readonly string text;
            private readonly string[] parameterNames;

            public SqliteCommandDefinition(string text, string[] parameterNames)
            {
                this.text = text;
                this.parameterNames = parameterNames;
            }

            public override DbCommand CreateCommand()
            {
                var command = new SqliteCommand(this.text);
                foreach (string name in this.parameterNames)
                {
                    command.Parameters.Add(new SqliteParameter { ParameterName = name });
                }
                return command;
            }
        }
    }
}
