/*
 * Defines the serialized request and response messages for document operations: annotation update,
 * delete, check-out, undo check-out and check-in, version history, related documents, setting and
 * reading master and working versions, copy and move, type change, full-text indexing, OCR, MICR
 * and barcode reading, and duplication. Every request derives from RequestBase, and every response
 * derives from RespondBase except one that extends DocumentUpdateResponse. Each exchanged value is
 * a public property marked DataMember over a private field, so the types hold data only and
 * contain no logic. No DataMember sets Name or Order, so the wire name of each member is its
 * property name. Within a type, members are written in alphabetical order, not in source order.
 */
namespace DORLERIA.FortisBlue.DataContracts
{
	#region DocumentUpdateAll

	/// <summary>
	/// Extends DocumentUpdateResponse with an array of PageAnnotations. A client receives whatever
	/// the base update response carries plus this array. A null array is written as nil, not as an
	/// empty list, so readers must handle null.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentUpdateAllResponse : DocumentUpdateResponse
	{
		/// <summary>
		/// Only the property below is serialized, because this field carries no DataMember.
		/// Renaming the field leaves the wire format alone, but renaming the property changes the
		/// element name that clients expect.
		/// </summary>
		private PageAnnotations[] annotations;

		/// <summary>
		/// Leaves the annotations null. DataContractSerializer does not run constructors when it
		/// deserializes, so any setup added to a constructor here would not apply to received
		/// messages.
		/// </summary>
		public DocumentUpdateAllResponse()
		{}
		public DocumentUpdateAllResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		/// <summary>
		/// Hands both values straight to the base constructor; this class does nothing further with
		/// them.
		/// </summary>
		public DocumentUpdateAllResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		/// <summary>
		/// The property has the same name as its element type. C# reads PageAnnotations in the
		/// array type position as the class and elsewhere as this member, and the wire element is
		/// named PageAnnotations.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public PageAnnotations[] PageAnnotations
		{
			get	{ return annotations; }
			set { annotations = value; }
		}

	}

	#endregion

	#region DocumentDelete

	/// <summary>
	/// One entry of a delete batch, pairing a DatabaseID with a DocumentID. Each entry carries its
	/// own DatabaseID next to the one on DocumentDeleteRequest, and nothing here requires the two
	/// to match.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentDeleteList
	{
		private System.Guid databaseId;
		private System.Guid documentId;

		public DocumentDeleteList()
		{}

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid DocumentID
		{
			get	{ return documentId; }
			set { documentId = value; }
		}
	}

	/// <summary>
	/// Carries a single DatabaseID and VersionID together with a list of DocumentDeleteList
	/// entries. No code here ties the single ids to the list, or checks that the list is non-null,
	/// non-empty or free of duplicates.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentDeleteRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private DocumentDeleteList[] documentDeleteList;

		/// <summary>
		/// This explicit constructor does the same as the implicit one. It matters only to code
		/// that builds requests with new, because deserialization bypasses it.
		/// </summary>
		public DocumentDeleteRequest()
		{}

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		/// <summary>
		/// The property shares the name DocumentDeleteList with its element class, and the array
		/// type here resolves to that class. A null array is serialized as nil.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public DocumentDeleteList[] DocumentDeleteList
		{
			get	{ return documentDeleteList; }
			set { documentDeleteList = value; }
		}
	}

	/// <summary>
	/// Adds no members of its own. The outcome of the delete travels only in the UserInfo and
	/// ResultInfo handed to the base constructor.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentDeleteResponse : RespondBase
	{
		public DocumentDeleteResponse()
		{}
		public DocumentDeleteResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentDeleteResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}
	}

	#endregion

	#region DocumentCheckInCheckOut

	/// <summary>
	/// Names the version by DatabaseID and VersionID. Unlike the response types, it declares no
	/// constructors, so only the implicit parameterless one exists.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentCheckOutRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

	}

	/// <summary>
	/// Returns a WorkingVersionID. DocumentCheckInRequest takes a member of the same name and type,
	/// so a client can carry this value into a later check-in.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentCheckOutResponse : RespondBase
	{
		private System.Guid workingVersionId;

		public DocumentCheckOutResponse()
		{}
		public DocumentCheckOutResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentCheckOutResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public System.Guid WorkingVersionID
		{
			get	{ return workingVersionId; }
			set { workingVersionId = value; }
		}

	}

	/// <summary>
	/// Has the same two members as DocumentCheckOutRequest but is a separate data contract. Its
	/// contract name comes from the class name, so the two types are distinct on the wire.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentUndoCheckOutRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

	}



	/// <summary>
	/// Returns a single OriginalVersionID besides the base response data.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentUndoCheckOutResponse : RespondBase
	{
		private System.Guid originalVersionId;

		public DocumentUndoCheckOutResponse()
		{}
		public DocumentUndoCheckOutResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentUndoCheckOutResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public System.Guid OriginalVersionID
		{
			get	{ return originalVersionId; }
			set { originalVersionId = value; }
		}

	}

	/// <summary>
	/// Sends a WorkingVersionID and free-text Comments. Comments may be null, which is written as
	/// nil, and no length limit or other check is applied here.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentCheckInRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid workingVersionId;
		private string comments;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid WorkingVersionID
		{
			get	{ return workingVersionId; }
			set { workingVersionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public string Comments
		{
			get	{ return comments; }
			set { comments = value; }
		}
	}

	/// <summary>
	/// Returns a MasterVersionID, the same member that DocumentGetMasterVersionIdResponse reports
	/// for a document.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentCheckInResponse : RespondBase
	{
		private System.Guid masterVersionId;

		public DocumentCheckInResponse()
		{}
		public DocumentCheckInResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentCheckInResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public System.Guid MasterVersionID
		{
			get	{ return masterVersionId; }
			set { masterVersionId = value; }
		}
	}

	#endregion

	#region DocumentVersionHistory

	/// <summary>
	/// Carries DatabaseID, VersionID and DocumentID together, and the contract does not mark any of
	/// them as required. Guid is a value type, so none of the three can be null; an unset one keeps
	/// its default value.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentGetVersionHistoryRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private System.Guid documentId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid DocumentID
		{
			get	{ return documentId; }
			set { documentId = value; }
		}

	}

	/// <summary>
	/// Returns the history as an array of CheckInHistory records. The array stays null until it is
	/// set, and is written as nil in that case.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentGetVersionHistoryResponse : RespondBase
	{
		/// <summary>
		/// CheckInHistory belongs to DORLERIA.Fortis, not this namespace, so this contract depends
		/// on that type staying serializable.
		/// </summary>
		private DORLERIA.Fortis.CheckInHistory[] versionHistory;

		public DocumentGetVersionHistoryResponse()
		{}
		public DocumentGetVersionHistoryResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentGetVersionHistoryResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public DORLERIA.Fortis.CheckInHistory[] VersionHistory
		{
			get	{ return versionHistory; }
			set { versionHistory = value; }
		}

	}

	#endregion

	#region DocumentRelatedDocs
	/// <summary>
	/// Has the same three identifiers as DocumentGetVersionHistoryRequest, under its own contract
	/// name.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentGetRelatedDocsRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private System.Guid documentId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid DocumentID
		{
			get	{ return documentId; }
			set { documentId = value; }
		}
	}

	/// <summary>
	/// Returns RelatedDocument entries under the wire name RelatedDocuments, which comes from the
	/// property. The field name relDocs never appears on the wire.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentGetRelatedDocsResponse : RespondBase
	{
		private RelatedDocument[] relDocs;

		public DocumentGetRelatedDocsResponse()
		{}
		public DocumentGetRelatedDocsResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentGetRelatedDocsResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public RelatedDocument[] RelatedDocuments
		{
			get	{ return relDocs; }
			set { relDocs = value; }
		}
	}

	#endregion

	#region SetMasterVersion

	/// <summary>
	/// Names a version by DatabaseID and VersionID. The matching response adds no member, so no
	/// version id comes back from this call. DocumentCheckInResponse and
	/// DocumentGetMasterVersionIdResponse are the contracts here that carry a MasterVersionID.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentSetMasterVersionRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}
	}

	[System.Runtime.Serialization.DataContract]
	public class DocumentSetMasterVersionResponse : RespondBase
	{
		public DocumentSetMasterVersionResponse()
		{}
		public DocumentSetMasterVersionResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentSetMasterVersionResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}
	}

	#endregion

	#region GetWorkingVersionId

	/// <summary>
	/// Looks up by DatabaseID and DocumentID, not by a version id as the check-out contracts do.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentGetWorkingVersionIdRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid documentId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid DocumentID
		{
			get	{ return documentId; }
			set { documentId = value; }
		}
	}

	/// <summary>
	/// Returns the same WorkingVersionID member that DocumentCheckOutResponse returns.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentGetWorkingVersionIdResponse : RespondBase
	{
		private System.Guid workingVersionId;

		public DocumentGetWorkingVersionIdResponse()
		{}
		public DocumentGetWorkingVersionIdResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentGetWorkingVersionIdResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public System.Guid WorkingVersionID
		{
			get	{ return workingVersionId; }
			set { workingVersionId = value; }
		}
	}

	#endregion

	#region GetMasterVersionId

	[System.Runtime.Serialization.DataContract]
	public class DocumentGetMasterVersionIdRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid documentId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid DocumentID
		{
			get	{ return documentId; }
			set { documentId = value; }
		}
	}

	/// <summary>
	/// Returns the master version id together with MajorVersion, MinorVersion and a Version string.
	/// The four setters are independent, and nothing here keeps Version consistent with the two
	/// integers. For example, Version can stay null while MajorVersion is 2 and MinorVersion is 1,
	/// so readers should not assume one value is derived from the others.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentGetMasterVersionIdResponse : RespondBase
	{
		private System.Guid masterVersionId;
		/// <summary>
		/// Integer members default to 0 when they are never set. A received 0 therefore looks the
		/// same as a value that was left unset.
		/// </summary>
		private int majorVersion;
		private int minorVersion;
		private string version;

		public DocumentGetMasterVersionIdResponse()
		{}
		public DocumentGetMasterVersionIdResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentGetMasterVersionIdResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public System.Guid MasterVersionID
		{
			get	{ return masterVersionId; }
			set	{ masterVersionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int MajorVersion
		{
			get	{ return majorVersion; }
			set	{ majorVersion = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int MinorVersion
		{
			get	{ return minorVersion; }
			set	{ minorVersion = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public string Version
		{
			get	{ return version; }
			set	{ version = value; }
		}

	}

	#endregion

	#region Copy, Cut, and Paste
	/// <summary>
	/// Carries a DatabaseID, an array of VersionIDs, a NewDatabaseID and a NewParentFolderID.
	/// DocumentMoveRequest has exactly these four members, but it is a separate contract.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentCopyRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid[] versionIds;
		private System.Guid newDatabaseId;
		private System.Guid newParentFolderId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		/// <summary>
		/// The array can be null, empty or hold duplicates; nothing here checks for any of these
		/// cases.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public System.Guid[] VersionIDs
		{
			get	{ return versionIds; }
			set { versionIds = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid NewDatabaseID
		{
			get	{ return newDatabaseId; }
			set { newDatabaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid NewParentFolderID
		{
			get	{ return newParentFolderId; }
			set { newParentFolderId = value; }
		}
	}

	/// <summary>
	/// Returns no ids for the copies; only the base response data comes back.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentCopyResponse : RespondBase
	{
		public DocumentCopyResponse()
		{}
		public DocumentCopyResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentCopyResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}
	}

	/// <summary>
	/// Has the same members as DocumentCopyRequest. Changing one of the two does not change the
	/// other, so keep them aligned by hand if both should match.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentMoveRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid[] versionIds;
		private System.Guid newDatabaseId;
		private System.Guid newParentFolderId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid[] VersionIDs
		{
			get	{ return versionIds; }
			set { versionIds = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid NewDatabaseID
		{
			get	{ return newDatabaseId; }
			set { newDatabaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid NewParentFolderID
		{
			get	{ return newParentFolderId; }
			set { newParentFolderId = value; }
		}
	}

	[System.Runtime.Serialization.DataContract]
	public class DocumentMoveResponse : RespondBase
	{
		public DocumentMoveResponse()
		{}
		public DocumentMoveResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentMoveResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}
	}
	#endregion

	#region Change type

	/// <summary>
	/// Bundles everything the type change sends in one message: the version, NewTypeID,
	/// NewLocation, field values, grouped field values, annotations and redactions. Redactions
	/// reuse the PageAnnotations type, so the two arrays differ on the wire only by member name.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentChangeTypeRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private System.Guid newTypeId;
		/// <summary>
		/// Elements are typed object, so the serializer writes each one with its runtime type. Any
		/// element type the serializer does not already know must be registered as a known type, or
		/// serialization fails. Nothing here links positions in this array to the fields of
		/// NewTypeID.
		/// </summary>
		private object[] fieldData;
		private FieldGroupData[] fieldGroupData;
		private Location newLocation;
		private PageAnnotations[] annotations;
		private PageAnnotations[] redactions;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid NewTypeID
		{
			get	{ return newTypeId; }
			set { newTypeId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public Location NewLocation
		{
			get	{ return newLocation; }
			set { newLocation = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public object[] FieldData
		{
			get	{ return fieldData; }
			set { fieldData = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public FieldGroupData[] FieldGroupData
		{
			get	{ return fieldGroupData; }
			set { fieldGroupData = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public PageAnnotations[] PageAnnotations
		{
			get	{ return annotations; }
			set { annotations = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public PageAnnotations[] Redactions
		{
			get	{ return redactions; }
			set { redactions = value; }
		}

	}

	/// <summary>
	/// Returns a NewVersionID, a member separate from the VersionID that the request sent.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentChangeTypeResponse : RespondBase
	{
		private System.Guid newVersionId;
		public DocumentChangeTypeResponse()
		{}
		public DocumentChangeTypeResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentChangeTypeResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public System.Guid NewVersionID
		{
			get	{ return newVersionId; }
			set { newVersionId = value; }
		}
	}

	#endregion

	#region	Full-Text Indexing

	/// <summary>
	/// Names the version by DatabaseID and VersionID. The matching response carries only base data.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentFullTextIndexRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

	}

	[System.Runtime.Serialization.DataContract]
	public class DocumentFullTextIndexResponse : RespondBase
	{
		public DocumentFullTextIndexResponse()
		{}
		public DocumentFullTextIndexResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentFullTextIndexResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

	}

	#endregion

	#region OCR Zone

	/// <summary>
	/// Describes a rectangle on one page by four integer edges and PageNum, plus a FieldID and a
	/// destination database and type. Nothing here checks that Left is less than Right or Top less
	/// than Bottom. Nothing checks that the values are non-negative, or fixes their unit or the
	/// page numbering base.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentOCRZoneRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private System.Guid destinationDatabaseID;
		private System.Guid destinationTypeID;
		private System.Guid fieldId;
		/// <summary>
		/// No range is enforced, so 0 or a negative page number passes through unchanged.
		/// </summary>
		private int pageNum;
		private int top;
		private int left;
		private int right;
		private int bottom;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid DestinationDatabaseID
		{
			get	{ return destinationDatabaseID; }
			set { destinationDatabaseID = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid DestinationTypeID
		{
			get	{ return destinationTypeID; }
			set { destinationTypeID = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid FieldID
		{
			get	{ return fieldId; }
			set { fieldId = value; }
		}

		/// <summary>
		/// Members are written alphabetically, so the wire order is Bottom, DatabaseID,
		/// DestinationDatabaseID, DestinationTypeID, FieldID, Left, PageNum, Right, Top, VersionID.
		/// That order holds even though Top comes before PageNum in the source. Reordering these
		/// properties has no effect on the message, but renaming one does.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public int Top
		{
			get	{ return top; }
			set { top = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int PageNum
		{
			get	{ return pageNum; }
			set { pageNum = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int Left
		{
			get	{ return left; }
			set { left = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int Right
		{
			get	{ return right; }
			set { right = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int Bottom
		{
			get	{ return bottom; }
			set { bottom = value; }
		}

	}

	/// <summary>
	/// Returns a single ZoneText string. No coordinates or other per-zone data come back.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentOCRZoneResponse : RespondBase
	{
		private string zoneText;

		public DocumentOCRZoneResponse()
		{}
		public DocumentOCRZoneResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentOCRZoneResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public string ZoneText
		{
			get	{ return zoneText; }
			set	{ zoneText = value; }
		}

	}

	#endregion

	#region OCR Full Page

	/// <summary>
	/// Sends only the version and PageNum, without the rectangle, FieldID or destination ids of the
	/// zone request.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentFullPageOCRRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private int pageNum;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int PageNum
		{
			get	{ return pageNum; }
			set { pageNum = value; }
		}

	}

	/// <summary>
	/// Uses the member name ZoneText even for a whole page. Code that reads any of the zone or
	/// full-page responses in this file finds the text under the same element name.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentFullPageOCRResponse : RespondBase
	{
		private string zoneText;

		public DocumentFullPageOCRResponse()
		{}
		public DocumentFullPageOCRResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentFullPageOCRResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public string ZoneText
		{
			get	{ return zoneText; }
			set	{ zoneText = value; }
		}

	}

	#endregion

	#region MICR Zone

	/// <summary>
	/// Has the rectangle and PageNum of the OCR zone request, with a free-form Type string in place
	/// of FieldID and the destination ids. No values for Type are defined or checked here.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentMICRZoneRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private string type;
		private int pageNum;
		private int top;
		private int left;
		private int right;
		private int bottom;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public string Type
		{
			get	{ return type; }
			set { type = value; }
		}


		/// <summary>
		/// The alphabetical wire order for this type is Bottom, DatabaseID, Left, PageNum, Right,
		/// Top, Type, VersionID; Top sorts before Type because o precedes y.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public int Top
		{
			get	{ return top; }
			set { top = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int PageNum
		{
			get	{ return pageNum; }
			set { pageNum = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int Left
		{
			get	{ return left; }
			set { left = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int Right
		{
			get	{ return right; }
			set { right = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int Bottom
		{
			get	{ return bottom; }
			set { bottom = value; }
		}

	}

	/// <summary>
	/// Returns the MICR result as a single ZoneText string.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentMICRZoneResponse : RespondBase
	{
		private string zoneText;

		public DocumentMICRZoneResponse()
		{}
		public DocumentMICRZoneResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentMICRZoneResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public string ZoneText
		{
			get	{ return zoneText; }
			set	{ zoneText = value; }
		}

	}

	#endregion

	#region MICR Full Page

	/// <summary>
	/// Like DocumentMICRZoneRequest without the rectangle: version, Type and PageNum only.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentFullPageMICRRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private string type;
		private int pageNum;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public string Type
		{
			get	{ return type; }
			set { type = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int PageNum
		{
			get	{ return pageNum; }
			set { pageNum = value; }
		}

	}

	/// <summary>
	/// Returns a single ZoneText string for the whole page.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentFullPageMICRResponse : RespondBase
	{
		private string zoneText;

		public DocumentFullPageMICRResponse()
		{}
		public DocumentFullPageMICRResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentFullPageMICRResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public string ZoneText
		{
			get	{ return zoneText; }
			set	{ zoneText = value; }
		}

	}

	#endregion

	#region Barcode Zone

	/// <summary>
	/// Has the same members as DocumentMICRZoneRequest, including a free-form Type string. Only the
	/// contract name, taken from the class name, differs.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentBarcodeZoneRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private string type;
		private int pageNum;
		private int top;
		private int left;
		private int right;
		private int bottom;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public string Type
		{
			get	{ return type; }
			set { type = value; }
		}


		[System.Runtime.Serialization.DataMember]
		public int Top
		{
			get	{ return top; }
			set { top = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int PageNum
		{
			get	{ return pageNum; }
			set { pageNum = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int Left
		{
			get	{ return left; }
			set { left = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int Right
		{
			get	{ return right; }
			set { right = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int Bottom
		{
			get	{ return bottom; }
			set { bottom = value; }
		}

	}

	/// <summary>
	/// Returns the barcode result as a single ZoneText string.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentBarcodeZoneResponse : RespondBase
	{
		private string zoneText;

		public DocumentBarcodeZoneResponse()
		{}
		public DocumentBarcodeZoneResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentBarcodeZoneResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public string ZoneText
		{
			get	{ return zoneText; }
			set	{ zoneText = value; }
		}

	}

	#endregion

	#region Barcode Full Page

	/// <summary>
	/// Like DocumentBarcodeZoneRequest without the rectangle: version, Type and PageNum only.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentFullPageBarcodeRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid versionId;
		private string type;
		private int pageNum;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public System.Guid VersionID
		{
			get	{ return versionId; }
			set { versionId = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public string Type
		{
			get	{ return type; }
			set { type = value; }
		}

		[System.Runtime.Serialization.DataMember]
		public int PageNum
		{
			get	{ return pageNum; }
			set { pageNum = value; }
		}

	}

	/// <summary>
	/// Returns a single ZoneText string for the whole page.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentFullPageBarcodeResponse : RespondBase
	{
		private string zoneText;

		public DocumentFullPageBarcodeResponse()
		{}
		public DocumentFullPageBarcodeResponse(UserInfo userInfo)
			: base(userInfo)
		{}
		public DocumentFullPageBarcodeResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{}

		[System.Runtime.Serialization.DataMember]
		public string ZoneText
		{
			get	{ return zoneText; }
			set	{ zoneText = value; }
		}

	}

	#endregion

	#region Duplicate

	/// <summary>
	/// Lists VersionIDs within one DatabaseID. Unlike the copy and move requests, it has no target
	/// database or folder members.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class DocumentDuplicateRequest : RequestBase
	{
		private System.Guid databaseId;
		private System.Guid[] versionIds;

		[System.Runtime.Serialization.DataMember]
		public System.Guid DatabaseID
		{
			get	{ return databaseId; }
			set { databaseId = value; }
		}

		/// <summary>
		/// A null or empty array, or one with repeated ids, is passed on as is; nothing here checks
		/// for any of these cases.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public System.Guid[] VersionIDs
		{
			get	{ return versionIds; }
			set { versionIds = value; }
		}

	}


	#endregion
}
