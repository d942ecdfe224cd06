using System;
using Server = DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.DataContracts;

/// <summary>
///     TypeInfo (013) carries the server's Field and FieldGroup types, while TypesGetDefinition
///     answers with the contract ones: the FormIt cache copies the definitions into TypeInfo.
/// </summary>
static class ServerFields
{
    /// <summary>
    /// A null array comes back as null, and an empty array comes back empty. Each field is copied
    /// member by member into a new server Field.
    /// </summary>
    public static Server.Field[] From(Field[] fields)
    {
        return fields == null ? null : Array.ConvertAll(fields, f => new Server.Field
        {
            ID = f.ID, PicklistID = f.PicklistID, Name = f.Name, DataType = f.DataType, ReadOnly = f.ReadOnly,
            SetPermission = f.SetPermission, Required = f.Required, Unique = f.Unique, FormatMask = f.FormatMask,
            FormatDescription = f.FormatDescription, InputSource = f.InputSource, Size = f.Size, Precision = f.Precision,
            Scale = f.Scale, UseMinMax = f.UseMinMax, MinSize = f.MinSize, MaxSize = f.MaxSize, MinReal = f.MinReal, MaxReal = f.MaxReal,
            MinDate = string.IsNullOrEmpty(f.MinDate) ? DateTime.MinValue : DateTime.Parse(f.MinDate),
            MaxDate = string.IsNullOrEmpty(f.MaxDate) ? DateTime.MinValue : DateTime.Parse(f.MaxDate)
        });
    }

    public static Server.FieldGroup[] From(DORLERIA.FortisBlue.DataContracts.FieldGroup[] groups)
    {
        // Each group's Fields go through the field overload, so a group with null Fields keeps
        // null.
        return groups == null ? null : Array.ConvertAll(groups, g => new Server.FieldGroup { ID = g.ID, Name = g.Name, Fields = From(g.Fields) });
    }
}
