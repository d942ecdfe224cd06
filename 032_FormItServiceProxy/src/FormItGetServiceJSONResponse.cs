/*
 * Response contract returning a ServiceSettings object with the inherited ResultInfo.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItGetServiceJSONResponse : CBaseResponse
{

    #region Private Members

    private ServiceSettings ssSettings;
    
    #endregion

    #region Public Properties

    /// <summary>
    /// Serialized under the property name SSSettings, and null unless set.
    /// </summary>
    [DataMember]
    public ServiceSettings SSSettings
    {
        get
        {
            return ssSettings;
        }

        set
        {
            ssSettings = value;
        }
    }
    #endregion

}
