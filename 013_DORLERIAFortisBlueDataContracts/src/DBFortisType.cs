using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Represents basic information that is used in returned codes for FortisType additions.
    /// </summary>
    /// <example>
    /// Example code for getting Type definition and using it:
    /// <code>
    ///    SecurityService.Security service = new DORLERIA.FortisBlue.Client.SecurityService.Security();
    ///    ServerInfo srv = service.ServerInfo("http://localhost/ServerWS/Security.asmx");
    ///    ServerWS.Server service2 = new DORLERIA.FortisBlue.Client.ServerService.Server();
    ///    service2.Url = srv.ServerURL;
    ///	DBFortisType type = service2.GetType(targetDBID, new Guid("ABC"));
    ///		Console.WriteLine("The Field Count is:  " + type.Types.Length);
    /// 	Console.WriteLine("The Type with ID: " + type.Types[0].TypeID + " had DBID: " + type.TypeDatabaseID);
    ///  </code><para> This example is truncated.  Information not included in this example include: failover, security setting, and GetServerInfo.</para></example>
    [DataContract]
    public class DBFortisType
    {
        /// <summary>
        /// Pairs a database ID with the types it returns; both are filled by callers.
        /// </summary>
        private Guid databaseID;
        private FortisType[] types;

        /// <summary>
        /// Gets and sets the Guid for the databaseID.
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            set { databaseID = value; }
            get { return databaseID; }
        }

        /// <summary>
        /// Gets and sets the array of types.
        /// </summary>
        [DataMember]
        public FortisType[] Types
        {
            set { types = value; }
            get { return types; }
        }

        public DBFortisType()
        {
        }
    }
}
