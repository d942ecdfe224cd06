/*
 * Plain data record for one imported file: where it came from and its original name, its capture
 * source, temporary storage location, copied paths, per-page file details and a type identifier.
 */
using System;
using System.ServiceModel;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;

namespace DORLERIA.Fortis.OAL.Internal
{
       public class FileImportInfo
       {
           public Guid token;
           public String fullPathname;
           public String originalFilename;
           public CaptureSource captureSource;
           public String tempStorageLocation;
           public String[] copiedFullPathnames;
           public PageFileInfo[] pageFileInfoArray;
           public Guid typeID;
       }
}
