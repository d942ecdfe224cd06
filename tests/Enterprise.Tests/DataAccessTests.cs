using System;
using System.Data;
using System.IO;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Tests in the Database collection share one TestDatabase and never run in parallel with each
    /// other.
    /// </summary>
    [Collection("Database")]
    public class DataAccessTests
    {
        readonly string connectionString;
        /// <summary>
        /// The PostgreSql provider is given T-SQL here: bracketed names, TOP, GETUTCDATE and
        /// DATEDIFF. These tests pin that it runs them.
        /// </summary>
        readonly AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");

        public DataAccessTests(TestDatabase database)
        {
            connectionString = database.ConnectionString;
        }

        [Fact]
        public void ParameterisedInsertIsReadBack()
        {
            string token = Guid.NewGuid().ToString();
            Guid group = Guid.NewGuid();
            // GetParameter(5) only sizes the array; each slot is then replaced.
            IDataParameter[] insert = helper.GetParameter(5);
            insert[0] = helper.GetParameter("@p0", token);
            // The apostrophe checks that values travel as parameters and are not spliced into the
            // SQL text.
            insert[1] = helper.GetParameter("@p1", "O'Neil");
            // @p2 fills both CreationDate and LastActivity from one parameter.
            insert[2] = helper.GetParameter("@p2", DateTime.UtcNow);
            insert[3] = helper.GetParameter("@p3", 1200);
            insert[4] = helper.GetParameter("@p4", group);
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBAuthentication] ([TokenID], [ProductID], [SessionID], [DomainUserName], [CreationDate], [LastActivity], [Expiration], [GroupID]) " +
                "VALUES (@p0, 'Test', 's', @p1, @p2, @p2, @p3, @p4)", insert);

            // Read back into the typed DataSet, as Authentication.SetNewToken reads its rows.
            var ds = new ObjectAccessLayer.AuthenticationDS();
            // The table name maps the single result set to ds.FTBAuthentication.
            helper.FillDataset(connectionString, CommandType.Text,
                "SELECT TOP 1 [TokenID], [DomainUserName], [GroupID] FROM [FTBAuthentication] WHERE [TokenID] = @p0 ORDER BY [TokenID]",
                ds, new[] { "FTBAuthentication" }, helper.GetParameter("@p0", token));

            Assert.Equal(1, ds.FTBAuthentication.Count);
            Assert.Equal("O'Neil", ds.FTBAuthentication[0].DomainUserName);
            Assert.Equal(group, ds.FTBAuthentication[0].GroupID);
        }

        [Fact]
        public void TokenIsValidOnlyForItsSessionAndWhileActive()
        {
            string token = Guid.NewGuid().ToString();
            // groupid is passed as the text of Guid.Empty, not as a Guid.
            helper.ExecuteNonQuery(connectionString, CommandType.StoredProcedure, "fsp_SetNewToken",
                helper.GetParameter("@token", token), helper.GetParameter("@productid", "Test"),
                helper.GetParameter("@sessionid", "s1"), helper.GetParameter("@username", "alice"),
                helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", Guid.Empty.ToString()));

            Assert.Equal(token, Evaluate(token, "s1", 1200));
            // A token asked for from another session gives DBNull in the output, not an error.
            Assert.Equal(DBNull.Value, Evaluate(token, "other session", 1200));

            // Idle for longer than the inactivity timeout: the token is refused, and the
            // statement CleanTokens sends lists it for deletion.
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "UPDATE [FTBAuthentication] SET [LastActivity] = @p0 WHERE [TokenID] = @p1",
                helper.GetParameter("@p0", DateTime.UtcNow.AddSeconds(-1300)), helper.GetParameter("@p1", token));
            // A LastActivity 1300 seconds back is beyond the 1200-second inactivity limit passed
            // to Evaluate.
            Assert.Equal(DBNull.Value, Evaluate(token, "s1", 1200));
            // A token expires when idle longer than its Expiration in seconds, or when older than
            // 1440 minutes since creation. A 0 in either constant turns that check off.
            DataSet expired = helper.ExecuteDataset(connectionString, CommandType.Text,
                "Select [TokenID], [ProductID],[SessionID],[DomainUserName] FROM [FTBAuthentication] WHERE (" +
                "1200 <> 0 AND DATEDIFF(second,[LastActivity],GETUTCDATE()) > [Expiration]) OR (" +
                "1440 <> 0 AND DATEDIFF(minute,[CreationDate],GETUTCDATE()) > 1440)");
            Assert.Contains(expired.Tables[0].Select(), r => (string)r["TokenID"] == token);
        }

        [Fact]
        public void StoredProcedureTakesPlainValuesInDeclaredOrder()
        {
            // As DataAccessBase.GetIDs(storedProcedureName, Guid) calls it: the value is matched to
            // the parameter that fsp_GetLatestVersionIDs declares.
            Guid folder = Guid.NewGuid(), document = Guid.NewGuid(), master = Guid.NewGuid(), old = Guid.NewGuid();
            // Two versions of one document; only the Master row may come back.
            helper.ExecuteNonQuery(connectionString, CommandType.Text, "INSERT INTO [FTBDocument] ([DocumentID], [FolderID]) VALUES (@p0, @p1)",
                helper.GetParameter("@p0", document), helper.GetParameter("@p1", folder));
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBDocumentVersion] ([VersionID], [DocumentID], [Master], [MarkedAsDeleted]) VALUES (@p0, @p1, @p2, @p3), (@p4, @p1, @p5, @p3)",
                helper.GetParameter("@p0", master), helper.GetParameter("@p1", document), helper.GetParameter("@p2", true),
                helper.GetParameter("@p3", false), helper.GetParameter("@p4", old), helper.GetParameter("@p5", false));

            using (IDbConnection connection = helper.GetConnection(connectionString))
            {
                connection.Open();
                // This overload takes the procedure name and bare values, so the values must
                // follow the order in which the procedure declares its parameters.
                using (IDataReader reader = helper.ExecuteReader(connection, "fsp_GetLatestVersionIDs", folder))
                {
                    Assert.True(reader.Read());
                    Assert.Equal(master, reader.GetGuid(0));
                    // Exactly one row: the non-master version must be left out.
                    Assert.False(reader.Read());
                }
            }
        }

        [Fact]
        public void ProcedureResultSetsFillTheirTablesInOrder()
        {
            // As FortisType.EstablishObject loads a type: fsp_GetTypeInfo gives the type, its
            // fields, field groups and related documents, one table each.
            Guid type = Guid.NewGuid();
            helper.ExecuteNonQuery(connectionString, CommandType.Text, "INSERT INTO [FTBType] ([TypeID], [Name]) VALUES (@p0, 'Invoice')",
                helper.GetParameter("@p0", type));
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBField] ([FieldID], [TypeID], [Position]) VALUES (@p0, @p2, 2), (@p1, @p2, 1)",
                helper.GetParameter("@p0", Guid.NewGuid()), helper.GetParameter("@p1", Guid.NewGuid()), helper.GetParameter("@p2", type));

            var ds = new ObjectAccessLayer.TypeDS();
            // With EnforceConstraints false, the fill does not check the typed DataSet's keys and
            // relations.
            ds.EnforceConstraints = false;
            try
            {
                // Names are given in result-set order: the nth result set fills the nth table.
                helper.FillDataset(connectionString, CommandType.StoredProcedure, "fsp_GetTypeInfo", ds,
                    new[] { ds.FTBType.TableName, ds.FTBField.TableName, ds.FTBFieldGroup.TableName, ds.FTBRelatedDocuments.TableName },
                    helper.GetParameter("@typeID", type));
            }
            finally
            {
                // The system database is shared: a type left there would make later databases copy it.
                helper.ExecuteNonQuery(connectionString, CommandType.Text, "DELETE FROM [FTBField] WHERE [TypeID] = @p0; DELETE FROM [FTBType] WHERE [TypeID] = @p0",
                    helper.GetParameter("@p0", type));
            }

            Assert.Equal("Invoice", ds.FTBType[0].Name);
            // Fields were inserted with Position 2, then 1; the procedure must return them sorted
            // by Position.
            Assert.Equal(new[] { 1, 2 }, new[] { ds.FTBField[0].Position, ds.FTBField[1].Position });
            // A type with no related documents still leaves the fourth table empty, without an
            // error.
            Assert.Equal(0, ds.FTBRelatedDocuments.Count);
        }

        [Fact]
        public void DocumentDatabaseScriptRunsThroughTheProvider()
        {
            // As RWDatabase.CreateDocumentDatabase does: a new database, then the script batch by
            // batch (a batch ends at a line GO), each batch through the provider.
            string name = "fbdoc" + Guid.NewGuid().ToString("N");
            // The N format gives only hex digits after the fbdoc prefix, so the name needs no
            // quoting.
            helper.ExecuteNonQuery(connectionString, CommandType.Text, "CREATE DATABASE " + name);
            // Same server and credentials, pointed at the new database.
            var builder = new Npgsql.NpgsqlConnectionStringBuilder(connectionString) { Database = name };
            try
            {
                var batch = new StringBuilder();
                foreach (string line in File.ReadAllLines(Path.Combine(TestDatabase.SourceRoot(), "016_DORLERIA", "Sql", "DOCUMENTDBSCRIPT.SQL")))
                {
                    // Only a line that is exactly GO ends a batch; a GO with spaces or in
                    // lowercase stays in the text.
                    if (line == "GO")
                    {
                        // Lines after the last GO are never run, so the script must end with GO.
                        helper.ExecuteNonQuery(builder.ConnectionString, CommandType.Text, batch.ToString());
                        batch.Clear();
                    }
                    else
                        batch.AppendLine(line);
                }

                // A folder row gets its rowversion from the database, a bit column answers
                // the T-SQL comparison with 1, and an apostrophe in a comment opens no string.
                Guid folder = Guid.NewGuid();
                helper.ExecuteNonQuery(builder.ConnectionString, CommandType.Text,
                    "INSERT INTO [FTBContainer] ([ContainerID], [Name], [MarkedAsDeleted]) VALUES (@p0, 'Root', @p1)",
                    helper.GetParameter("@p0", folder), helper.GetParameter("@p1", true));
                DataSet ds = helper.ExecuteDataset(builder.ConnectionString, CommandType.Text,
                    "-- the folder's row\nSELECT [ContainerID], [Timestamp] FROM [FTBContainer] WHERE [MarkedAsDeleted] = 1");
                Assert.Equal(folder, ds.Tables[0].Rows[0]["ContainerID"]);
                // No Timestamp is inserted: the database fills the 8-byte rowversion itself.
                Assert.Equal(8, ((byte[])ds.Tables[0].Rows[0]["Timestamp"]).Length);
            }
            finally
            {
                // Pooled connections to the new database would block DROP DATABASE; clearing the
                // pools closes them first.
                Npgsql.NpgsqlConnection.ClearAllPools();
                helper.ExecuteNonQuery(connectionString, CommandType.Text, "DROP DATABASE " + name);
            }
        }

        object Evaluate(string token, string sessionid, int inactivity)
        {
            IDataParameter[] parameters = helper.GetParameter(7);
            parameters[0] = helper.GetParameter("@token", token);
            parameters[1] = helper.GetParameter("@productid", "Test");
            parameters[2] = helper.GetParameter("@sessionid", sessionid);
            parameters[3] = helper.GetParameter("@username", "alice");
            parameters[4] = helper.GetParameter("@inactivity", inactivity);
            parameters[5] = helper.GetParameter("@session", 1440);
            // The output parameter must be in the array so that its Value can be read after the
            // call.
            parameters[6] = helper.GetParameter("@tokenID", DbType.String, 128, ParameterDirection.Output);
            helper.ExecuteNonQuery(connectionString, CommandType.StoredProcedure, "fsp_EvaluateToken", parameters);
            return parameters[6].Value;
        }
    }
}
