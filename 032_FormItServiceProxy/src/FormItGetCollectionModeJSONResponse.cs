/*
 * Response contract returning the collection mode as a free-form string, with the inherited
 * ResultInfo.
 */
using System;
using System.Runtime.Serialization;

[DataContract]
public class FormItGetCollectionModeJSONResponse : CBaseResponse
{

    #region Private Members

    private String strCollectionMode;

    #endregion

    #region Public Properties

    /// <summary>
    /// Uses the same member name as FormItSaveCollectionModeJSONRequest.
    /// </summary>
    [DataMember]
    public String CollectionMode
    {
        get
        {
            return strCollectionMode;
        }

        set
        {
            strCollectionMode = value;
        }
    }

    #endregion

}
