/*
 * Abstract data contract that gives each derived response a ResultInfo block, serialized ahead of
 * the derived type's own members.
 */
using System.Runtime.Serialization;

[DataContract]
public abstract class CBaseResponse
{

    #region Private Members

    private ResultInfo riResultInfo;

    #endregion

    #region Public Properties

    [DataMember]
    public ResultInfo ResultInfo
    {
        get
        {
            return riResultInfo;
        }

        set
        {
            riResultInfo = value;
        }
    }

    #endregion

}
