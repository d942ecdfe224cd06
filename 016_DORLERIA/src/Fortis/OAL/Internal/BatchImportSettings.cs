/*
 * Pairs a thread identifier with batch import details so both travel together as one object.
 */
using System;
using DORLERIA.FortisBlue.Server.DataContracts;
using System.Messaging;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class BatchImportSettings
    {
          public Guid threadGuid;
          public BatchImportInfo importInfo;  // BatchImportInfo
    }
}
