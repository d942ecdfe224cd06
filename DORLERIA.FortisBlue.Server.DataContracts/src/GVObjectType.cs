using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Numbered from 0 in order, so Environment is the default value.
    /// </summary>
    public enum GVObjectType
    {
        Environment,
        ExternalDataSource,
        GlobalVariable,
        Script,
        UserDefined
    }
}
