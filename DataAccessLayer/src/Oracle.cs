using System.Data;
using System.Data.OracleClient;

namespace DORLERIA.Fortis.Data.DAL
{
	/// <summary>
	/// AdoHelper for Oracle (System.Data.OracleClient). Oracle names its parameters with a colon
	/// prefix, so the @ the callers write is changed to : before a command runs.
	/// </summary>
	public class Oracle : AdoHelper
	{
		public override IDbConnection GetConnection(string connectionString)
		{
			return new OracleConnection(connectionString);
		}

		public override IDataParameter GetParameter()
		{
			return new OracleParameter();
		}

		protected override void DeriveParameters(IDbCommand command)
		{
			OracleCommandBuilder.DeriveParameters((OracleCommand)command);
		}

		protected override IDbDataAdapter GetDataAdapter()
		{
			return new OracleDataAdapter();
		}

		protected override void PrepareCommand(IDbCommand command)
		{
			foreach (IDataParameter parameter in command.Parameters)
			{
				if (parameter.ParameterName.StartsWith("@"))
				{
					string name = parameter.ParameterName.Substring(1);
					if (command.CommandType == CommandType.Text)
						command.CommandText = command.CommandText.Replace(parameter.ParameterName, ":" + name);
					parameter.ParameterName = name;
				}
			}
		}
	}
}
