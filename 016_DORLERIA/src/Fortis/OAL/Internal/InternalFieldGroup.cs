/*
 * Converts a field group definition into an internal group, wrapping each of its fields as an
 * InternalField tagged with the given type id.
 */
using System;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    internal class InternalFieldGroup
    {
        public Guid fieldGroupID;
        public Guid parentTypeID;
        public string name;
        public string viewName;
        public InternalField[] fields;

        public InternalFieldGroup(Guid typeID, FieldGroupDefinition fieldGroup)
        {
            fieldGroupID = fieldGroup.ID;
            // The group's own parentTypeID and viewName start empty; typeID reaches only the
            // fields.
            parentTypeID = Guid.Empty;
            name = fieldGroup.Name;
            viewName = "";

            // Fields must not be null, as its Length is read directly.
            fields = new InternalField[fieldGroup.Fields.Length];
            int i = 0;
            foreach (var field in fieldGroup.Fields)
            {
                fields[i++] = new InternalField(typeID, field);
            }
        }
    }
}
