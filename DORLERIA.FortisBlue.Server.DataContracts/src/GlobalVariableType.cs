using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Numbered from 0 in order, so Instance is the default value.
    /// </summary>
    public enum GlobalVariableType
    {
        Instance,
        InstanceVariable,
        System,
        User,
        UserDefined
    }
}
