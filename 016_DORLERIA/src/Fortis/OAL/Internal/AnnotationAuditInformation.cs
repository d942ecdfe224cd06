/*
 * Writes one audit record for an annotation action on a document: once eventType, annType and page
 * are set, audit sends localized labels with the type and page number, plus the document's
 * identity, ACL name and container path, to Auditing.AuditEvent.
 */
using System.Collections;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Summary description for AnnotationAuditInformation.
	/// </summary>
	public class AnnotationAuditInformation:ObjectBase
	{
		public AuditEvent	eventType;
		public string		annType;
		public int			page; 
	
		public AnnotationAuditInformation(Database db):base(db)
		{
		}


		public void audit(Document doc)
		{
			// The two lists stay index-aligned, so each label lines up with the value added right
			// after it.
			ArrayList nameList = new ArrayList(),
					  valueList= new ArrayList();

			nameList.Add(rsMgr.GetText("AnnotationType"));
			valueList.Add(annType);
			nameList.Add(rsMgr.GetText("PageNumber"));
			valueList.Add(page.ToString());
			
			Auditing.AuditEvent(
				DB.User,
				DB, 
				doc.ID, 
				doc.ACLName, 
				ObjectTypes.Document, 
				doc.Name, 
				doc.Container.GetPath(), 
				this.convertArrayListToStringArray (nameList),
				this.convertArrayListToStringArray(valueList),
				null, 
				eventType,
				doc.DocumentID.ToString(),
				true,
				doc.getAuditFieldData()
				);

		}
	}
}
