using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    ///   <para>
    ///     This contain basic information about a Type
    ///     and is used in most return codes for Types
    ///   </para></summary>
    /// <example>
    /// Example code for getting Types and using them:
    /// <code>
    ///    SecurityService.Security service = new DORLERIA.FortisBlue.Client.SecurityService.Security();
    ///    ServerInfo srv = service.ServerInfo("http://localhost/ServerService/Security.asmx");
    ///    ServerService.Server service2 = new DORLERIA.FortisBlue.Client.ServerService.Server();
    ///    service2.Url = srv.ServerURL;
    ///	Type[] types = service2.GetTypes(srv.DBIDs[0], targetDBID, new Guid("00000000-0000-0000-0000-000000000000"));
    ///	foreach (Type type in types)
    ///	{
    ///		Console.WriteLine("The type with ID: " + type.ID + " had a name of: " + type.Name);
    ///	}
    ///  </code><para> This example is truncated.  Information not included in this example include: failover, security setting, and GetServerInfo.</para></example>
    [DataContract]
    public class SimpleType
    {
        private Guid _typeID;
        private string _typeName;

        /// <summary>
        /// Only the ID and name are taken from the server type info. There is no parameterless
        /// constructor.
        /// </summary>
        public SimpleType(Server.DataContracts.TypeInfo typeInfo)
        {
            _typeID = typeInfo.ID;
            _typeName = typeInfo.Name;
        }

        [DataMember]
        public Guid TypeID
        {
            set { _typeID = value; }
            get { return _typeID; }
        }

        [DataMember]
        public string TypeName
        {
            set { _typeName = value; }
            get { return _typeName; }
        }
    }
}
