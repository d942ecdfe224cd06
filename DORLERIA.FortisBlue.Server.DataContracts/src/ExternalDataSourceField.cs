using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ExternalDataSourceField
    {
        /// <summary>
        /// A parameterless constructor, so serializers and callers can build an empty instance and
        /// then set properties.
        /// </summary>
        public ExternalDataSourceField()
        {
        }

        /// <summary>
        /// Takes an FTBExternalDataSource row in column order.
        /// </summary>
        public ExternalDataSourceField(Guid id, string dataSourceName, int edsConnectionType, int dataSourceType, string dataSourceProvider, string dataSourceLocation, int authenticationType, string sourceName, string refreshRate, string request, string responseSchema, int isEnabled, string xslTemplate, int isIP, int isStatic, ExternalDataSourceWebMethodParameters[] webMethodParameters, DORLERIA.Fortis.Rowver timestamp, string description, string dateCreated, string dateModified, Guid ownerID)
        {
            // Callers must pass all twenty-one parameters in the column order given. Adjacent
            // strings such as dateCreated and dateModified are not checked against a swap.
            ID = id;
            DataSourceName = dataSourceName;
            EDSConnectionType = edsConnectionType;
            DataSourceType = dataSourceType;
            DataSourceProvider = dataSourceProvider;
            DataSourceLocation = dataSourceLocation;
            AuthenticationType = authenticationType;
            SourceName = sourceName;
            RefreshRate = refreshRate;
            Request = request;
            ResponseSchema = responseSchema;
            IsEnabled = isEnabled;
            XSLTemplate = xslTemplate;
            IsIP = isIP;
            IsStatic = isStatic;
            // The array reference is stored as given, not copied.
            WebMethodParameters = webMethodParameters;
            Timestamp = timestamp;
            Description = description;
            DateCreated = dateCreated;
            DateModified = dateModified;
            OwnerID = ownerID;
        }

        public int AuthenticationType { get; set; }
        public string DataSourceLocation { get; set; }
        public string DataSourceName { get; set; }
        public string DataSourceProvider { get; set; }
        public int DataSourceType { get; set; }
        /// <summary>
        /// Dates are strings, so no parsing or format check happens here.
        /// </summary>
        public string DateCreated { get; set; }
        public string DateModified { get; set; }
        public int EDSConnectionType { get; set; }
        public Guid ID { get; set; }
        /// <summary>
        /// IsEnabled, IsIP and IsStatic are ints, not bools, so values other than zero and one are
        /// kept.
        /// </summary>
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
        public DORLERIA.Fortis.Rowver Timestamp { get; set; }
    }
}
