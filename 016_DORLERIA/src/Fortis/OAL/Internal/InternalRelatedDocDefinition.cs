/*
 * Holds one related-document link, naming the key field on a type and the target document type and
 * field it points to, copied from the contract definition.
 */
using System;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    internal class InternalRelatedDocDefinition
    {
        public Guid id;
        public string name;
        public Guid typeID;
        public Guid keyFieldID;
        public Guid targetDocumentTypeID;
        public Guid targetFieldID;

        /// <summary>
        /// Leaves every id as Guid.Empty and name null.
        /// </summary>
        public InternalRelatedDocDefinition()
        { 
        }

        public InternalRelatedDocDefinition(RelatedDocumentDefinition rd)
        {
            id = rd.ID;
            name = rd.Name;
            typeID = rd.TypeID;
            keyFieldID = rd.KeyFieldID;
            targetDocumentTypeID = rd.TargetDocumentTypeID;
            targetFieldID = rd.TargetFieldID;
        }
    }
}
