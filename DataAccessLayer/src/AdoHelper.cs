using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace DORLERIA.Fortis.Data.DAL
{
	/// <summary>
	/// Provider-neutral ADO.NET helper. A provider (SqlServer, Oracle) supplies the connection,
	/// parameter and adapter objects; commands are built, run and cleaned up here.
	/// </summary>
	public abstract class AdoHelper
	{
		private bool isSQLServer;
		private bool isOracle;
		private int timeout = 30;

		/// <summary>
		/// Loads the provider assembly and creates the named provider class.
		/// </summary>
		public static AdoHelper CreateHelper(string providerAssembly, string providerType)
		{
			Assembly assembly = Assembly.Load(providerAssembly);
			object provider = assembly.CreateInstance(providerType);
			if (provider is AdoHelper)
				return (AdoHelper)provider;
			throw new InvalidOperationException("The provider " + providerType + " does not extend the AdoHelper class.");
		}

		public bool IsSQLServer
		{
			get { return isSQLServer; }
			set { isSQLServer = value; }
		}

		public bool IsOracle
		{
			get { return isOracle; }
			set { isOracle = value; }
		}

		/// <summary>
		/// Command timeout in seconds.
		/// </summary>
		public int Timeout
		{
			get { return timeout; }
			set { timeout = value; }
		}

		#region Provider objects
		public abstract IDbConnection GetConnection(string connectionString);

		public abstract IDataParameter GetParameter();

		protected abstract IDbDataAdapter GetDataAdapter();

		/// <summary>
		/// Fills the command's parameters from the stored procedure it names.
		/// </summary>
		protected abstract void DeriveParameters(IDbCommand command);

		public IDataParameter GetParameter(string name, object value)
		{
			IDataParameter parameter = GetParameter();
			parameter.ParameterName = name;
			parameter.Value = value;
			return parameter;
		}

		public IDataParameter GetParameter(string name, DbType dbType, int size, ParameterDirection direction)
		{
			IDataParameter parameter = GetParameter();
			parameter.ParameterName = name;
			parameter.DbType = dbType;
			((IDbDataParameter)parameter).Size = size;
			parameter.Direction = direction;
			return parameter;
		}

		/// <summary>
		/// An empty array for the caller to fill; slots left null are not sent.
		/// </summary>
		public IDataParameter[] GetParameter(int count)
		{
			return new IDataParameter[count];
		}

		/// <summary>
		/// Called on every command before it runs; a provider may rewrite it here.
		/// </summary>
		protected virtual void PrepareCommand(IDbCommand command)
		{
		}

		protected virtual int ExecuteCommand(IDbCommand command)
		{
			return command.ExecuteNonQuery();
		}

		protected virtual void Fill(IDbDataAdapter adapter, DataSet dataSet)
		{
			adapter.Fill(dataSet);
		}
		#endregion

		#region ExecuteNonQuery
		public int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params IDataParameter[] commandParameters)
		{
			using (IDbConnection connection = GetConnection(connectionString))
			{
				connection.Open();
				return ExecuteNonQuery(connection, commandType, commandText, commandParameters);
			}
		}

		public int ExecuteNonQuery(IDbConnection connection, CommandType commandType, string commandText, params IDataParameter[] commandParameters)
		{
			bool mustCloseConnection = openConnection(connection);
			try
			{
				return execute(createCommand(connection, null, commandType, commandText, commandParameters));
			}
			finally
			{
				if (mustCloseConnection)
					connection.Close();
			}
		}

		public int ExecuteNonQuery(IDbTransaction transaction, CommandType commandType, string commandText, params IDataParameter[] commandParameters)
		{
			return execute(createCommand(transaction.Connection, transaction, commandType, commandText, commandParameters));
		}

		private int execute(IDbCommand command)
		{
			int rowsAffected = ExecuteCommand(command);
			// Detach the parameters so that the caller can use them again.
			command.Parameters.Clear();
			return rowsAffected;
		}
		#endregion

		#region ExecuteReader
		/// <summary>
		/// A connection opened here is closed with the reader.
		/// </summary>
		public IDataReader ExecuteReader(IDbConnection connection, CommandType commandType, string commandText, params IDataParameter[] commandParameters)
		{
			bool mustCloseConnection = openConnection(connection);
			try
			{
				IDbCommand command = createCommand(connection, null, commandType, commandText, commandParameters);
				IDataReader reader = command.ExecuteReader(mustCloseConnection ? CommandBehavior.CloseConnection : CommandBehavior.Default);
				// Output parameters are read after the reader closes, so they stay attached.
				bool canClear = true;
				foreach (IDataParameter parameter in command.Parameters)
				{
					if (parameter.Direction != ParameterDirection.Input)
						canClear = false;
				}
				if (canClear)
					command.Parameters.Clear();
				return reader;
			}
			catch
			{
				if (mustCloseConnection)
					connection.Close();
				throw;
			}
		}

		/// <summary>
		/// Runs a stored procedure. The values are either its parameters, or plain values that are
		/// given, in order, to the parameters the procedure declares.
		/// </summary>
		public IDataReader ExecuteReader(IDbConnection connection, string spName, params object[] parameterValues)
		{
			IDataParameter[] commandParameters = null;
			if (parameterValues != null && parameterValues.Length > 0)
			{
				if (parameterValues[0] is IDataParameter)
					commandParameters = Array.ConvertAll(parameterValues, value => (IDataParameter)value);
				else
				{
					commandParameters = getSpParameterSet(connection, spName);
					for (int i = 0; i < parameterValues.Length; i++)
						commandParameters[i].Value = parameterValues[i];
				}
			}
			return ExecuteReader(connection, CommandType.StoredProcedure, spName, commandParameters);
		}

		private IDataParameter[] getSpParameterSet(IDbConnection connection, string spName)
		{
			bool mustCloseConnection = openConnection(connection);
			try
			{
				IDbCommand command = connection.CreateCommand();
				command.CommandText = spName;
				command.CommandType = CommandType.StoredProcedure;
				DeriveParameters(command);
				List<IDataParameter> parameters = new List<IDataParameter>();
				foreach (IDataParameter parameter in command.Parameters)
				{
					if (parameter.Direction != ParameterDirection.ReturnValue)
						parameters.Add(parameter);
				}
				command.Parameters.Clear();
				return parameters.ToArray();
			}
			finally
			{
				if (mustCloseConnection)
					connection.Close();
			}
		}
		#endregion

		#region ExecuteDataset / FillDataset
		public DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params IDataParameter[] commandParameters)
		{
			DataSet dataSet = new DataSet();
			FillDataset(connectionString, commandType, commandText, dataSet, null, commandParameters);
			return dataSet;
		}

		/// <summary>
		/// The result sets fill the tables named in tableNames, in order; without names they go
		/// to Table, Table1, ...
		/// </summary>
		public void FillDataset(string connectionString, CommandType commandType, string commandText, DataSet dataSet, string[] tableNames, params IDataParameter[] commandParameters)
		{
			using (IDbConnection connection = GetConnection(connectionString))
			{
				connection.Open();
				IDbDataAdapter adapter = GetDataAdapter();
				adapter.SelectCommand = createCommand(connection, null, commandType, commandText, commandParameters);
				if (tableNames != null)
				{
					for (int i = 0; i < tableNames.Length; i++)
						adapter.TableMappings.Add(i == 0 ? "Table" : "Table" + i, tableNames[i]);
				}
				Fill(adapter, dataSet);
				adapter.SelectCommand.Parameters.Clear();
				if (adapter is IDisposable)
					((IDisposable)adapter).Dispose();
			}
		}
		#endregion

		private static bool openConnection(IDbConnection connection)
		{
			if (connection.State == ConnectionState.Open)
				return false;
			connection.Open();
			return true;
		}

		private IDbCommand createCommand(IDbConnection connection, IDbTransaction transaction, CommandType commandType, string commandText, IDataParameter[] commandParameters)
		{
			IDbCommand command = connection.CreateCommand();
			command.CommandText = commandText;
			command.CommandType = commandType;
			command.CommandTimeout = timeout;
			if (transaction != null)
				command.Transaction = transaction;
			if (commandParameters != null)
			{
				foreach (IDataParameter parameter in commandParameters)
				{
					if (parameter == null)
						continue;
					// A null input value is sent as a database null.
					if ((parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput) && parameter.Value == null)
						parameter.Value = DBNull.Value;
					command.Parameters.Add(parameter);
				}
			}
			PrepareCommand(command);
			return command;
		}
	}
}
