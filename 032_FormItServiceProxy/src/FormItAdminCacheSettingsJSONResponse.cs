/*
 * Response contract returning an array of DatabaseInfo entries, a type from another namespace,
 * with the inherited ResultInfo.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItAdminCacheSettingsJSONResponse : CBaseResponse
{

    #region Private Members

    private DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] dbiDatabases;

    #endregion

    #region Public Properties

    /// <summary>
    /// Null unless the responder sets it, since nothing here allocates the array.
    /// </summary>
    [DataMember]
    public DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] Databases
    {
        get
        {
            return dbiDatabases;
        }

        set
        {
            dbiDatabases = value;
        }
    }

    #endregion

}
