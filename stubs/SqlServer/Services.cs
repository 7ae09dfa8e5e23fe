// Stand-in for SQL Server: EF6 provider services and DbConfiguration that register the SQLite-backed provider as "System.Data.SqlClient".
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using System.IO;
using System.Linq;

namespace Stubs.SqlServer
{
    /// <summary>Named in Web.config: &lt;entityFramework codeConfigurationType="Stubs.SqlServer.StandInConfiguration, Stubs"&gt;.</summary>
    public class StandInConfiguration : DbConfiguration
    {
        public StandInConfiguration()
        {
            SetProviderFactory("System.Data.SqlClient", StandInProviderFactory.Instance);
            SetProviderServices("System.Data.SqlClient", StandInProviderServices.Instance);
        }
    }

    /// <summary>Manifest ("2012") and SQL generation are EF's own SqlProviderServices'; commands run on the stand-in connection.</summary>
    public sealed class StandInProviderServices : DbProviderServices
    {
        public static StandInProviderServices Instance { get; } = new StandInProviderServices();
        static DbProviderServices Sql => SqlProviderServices.Instance;

        /// <summary>
        /// Always returns "2012", whereas SqlProviderServices asks the connected server for its
        /// version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "2012";
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => Sql.GetProviderManifest("2012");
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
            => new Definition(Sql.CreateCommandDefinition(manifest, tree));
        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
            => Sql.SetParameterValue(parameter, parameterType, value);
        protected override string DbCreateDatabaseScript(string manifestToken, StoreItemCollection items) => Sql.CreateDatabaseScript("2012", items);
        /// <summary>
        /// Checks only whether the database file exists, whereas SqlProviderServices asks the
        /// server whether the database exists.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? timeout, StoreItemCollection items)
            => File.Exists(((StandInConnection)connection).DataSource);
        /// <summary>
        /// Creating or deleting a database throws here, whereas SqlProviderServices creates or
        /// drops the database on the server.
        /// </summary>
        protected override void DbCreateDatabase(DbConnection connection, int? timeout, StoreItemCollection items)
            => throw new NotSupportedException("The SQL Server stand-in does not create databases: use scripts/create-db.sh.");
        protected override void DbDeleteDatabase(DbConnection connection, int? timeout, StoreItemCollection items)
            => throw new NotSupportedException("The SQL Server stand-in does not delete databases.");

        /// <summary>Each command takes the prototype's text, type and (copied) SqlParameters.</summary>
        sealed class Definition : DbCommandDefinition
        {
            readonly DbCommandDefinition sql;
            internal Definition(DbCommandDefinition sql) { this.sql = sql; }
            public override DbCommand CreateCommand()
            {
                var prototype = sql.CreateCommand();
                var command = new StandInCommand { CommandText = prototype.CommandText, CommandType = prototype.CommandType };
                var parameters = prototype.Parameters.Cast<DbParameter>().ToList();
                prototype.Parameters.Clear();
                foreach (var p in parameters) command.Parameters.Add(p);
                return command;
            }
        }
    }
}
