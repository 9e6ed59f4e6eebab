// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data, which NuGet does not serve here: only
// the members SqlLoggingService calls, handing on to ADO.NET through DbProviderFactories.
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
	public static class DatabaseFactory
	{
		/// <summary>
		/// The default database is the connection string named by defaultDatabase in the config
		/// file's dataConfiguration section.
		/// </summary>
		public static Database CreateDatabase()
		{
			var section = (IDictionary)ConfigurationManager.GetSection("dataConfiguration");
			if (section == null || section["defaultDatabase"] == null)
				throw new ConfigurationErrorsException("No defaultDatabase in the dataConfiguration section");
			var name = (string)section["defaultDatabase"];
			var settings = ConfigurationManager.ConnectionStrings[name];
			if (settings == null)
				throw new ConfigurationErrorsException(string.Format("Connection string '{0}' not found", name));
			return new Database(settings.ConnectionString, DbProviderFactories.GetFactory(settings.ProviderName));
		}
	}

	public class Database
	{
		private readonly string _connectionString;
		private readonly DbProviderFactory _factory;

		public Database(string connectionString, DbProviderFactory factory)
		{
			_connectionString = connectionString;
			_factory = factory;
		}

		public DbCommand GetStoredProcCommand(string storedProcedureName)
		{
			var command = _factory.CreateCommand();
			command.CommandType = CommandType.StoredProcedure;
			command.CommandText = storedProcedureName;
			return command;
		}

		public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
		{
			var parameter = command.CreateParameter();
			parameter.ParameterName = name;
			parameter.DbType = dbType;
			parameter.Direction = ParameterDirection.Input;
			parameter.Value = value ?? DBNull.Value;
			command.Parameters.Add(parameter);
		}

		public int ExecuteNonQuery(DbCommand command)
		{
			using (var connection = OpenConnection())
			{
				command.Connection = connection;
				return command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The connection closes with the reader.
		/// </summary>
		public IDataReader ExecuteReader(DbCommand command)
		{
			var connection = OpenConnection();
			try
			{
				command.Connection = connection;
				return command.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				connection.Dispose();
				throw;
			}
		}

		private DbConnection OpenConnection()
		{
			var connection = _factory.CreateConnection();
			connection.ConnectionString = _connectionString;
			connection.Open();
			return connection;
		}
	}
}
