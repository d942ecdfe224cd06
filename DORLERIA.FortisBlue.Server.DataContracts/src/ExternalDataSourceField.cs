using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ExternalDataSourceField
    {
        public int AuthenticationType { get; set; }
        public string DataSourceLocation { get; set; }
        public string DataSourceName { get; set; }
        public string DataSourceProvider { get; set; }
        public int DataSourceType { get; set; }
        public string DateCreated { get; set; }
        public string DateModified { get; set; }
        public int EDSConnectionType { get; set; }
        public Guid ID { get; set; }
        public int IsEnabled { get; set; }
        public int IsIP { get; set; }
        public int IsStatic { get; set; }
        public string RefreshRate { get; set; }
        public string Request { get; set; }
        public string ResponseSchema { get; set; }
        public string SourceName { get; set; }
        public string XSLTemplate { get; set; }
        public string Description { get; set; }
        public Guid OwnerID { get; set; }
        public ExternalDataSourceWebMethodParameters[] WebMethodParameters { get; set; }
    }
}
