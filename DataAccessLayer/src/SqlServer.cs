using System.Data;
using System.Data.SqlClient;

namespace DORLERIA.Fortis.Data.DAL
{
	/// <summary>
	/// AdoHelper for Microsoft SQL Server (System.Data.SqlClient).
	/// </summary>
	public class SqlServer : AdoHelper
	{
		public override IDbConnection GetConnection(string connectionString)
		{
			return new SqlConnection(connectionString);
		}

		public override IDataParameter GetParameter()
		{
			return new SqlParameter();
		}

		protected override void DeriveParameters(IDbCommand command)
		{
			// The cast throws for any command that is not a SqlCommand, and deriving needs a
			// stored-procedure command on an open connection.
			SqlCommandBuilder.DeriveParameters((SqlCommand)command);
		}

		protected override IDbDataAdapter GetDataAdapter()
		{
			return new SqlDataAdapter();
		}
	}
}
