-- FortisBlue document database script, in SQL that PostgreSQL runs. RWDatabase.CreateDocumentDatabase
-- runs it batch by batch (a batch ends at a line GO) through the database provider; run/db.sh
-- also loads it into the system database. Names are unquoted, so PostgreSQL keeps them in lower
-- case; the PostgreSql provider lower-cases the quoted names the code sends, so they match.
-- Tables and columns follow the typed DataSets in 016_DORLERIA/DataSets.

-- T-SQL forms the code sends: DATEDIFF(unit, start, end) (the provider quotes the unit),
-- comparisons of bit columns with 1 and 0, and 1 and 0 set into them (the integer to boolean cast,
-- explicit in PostgreSQL, is made an assignment cast in this database).
CREATE OR REPLACE FUNCTION datediff(unit text, startdate timestamp, enddate timestamp) RETURNS bigint
LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE unit
    WHEN 'second' THEN (extract(epoch FROM date_trunc('second', enddate)) - extract(epoch FROM date_trunc('second', startdate)))::bigint
    WHEN 'minute' THEN (extract(epoch FROM date_trunc('minute', enddate)) - extract(epoch FROM date_trunc('minute', startdate)))::bigint / 60
    WHEN 'hour' THEN (extract(epoch FROM date_trunc('hour', enddate)) - extract(epoch FROM date_trunc('hour', startdate)))::bigint / 3600
    WHEN 'day' THEN (enddate::date - startdate::date)::bigint
    WHEN 'month' THEN ((extract(year FROM enddate) - extract(year FROM startdate)) * 12 + extract(month FROM enddate) - extract(month FROM startdate))::bigint
    WHEN 'year' THEN (extract(year FROM enddate) - extract(year FROM startdate))::bigint
  END
$$;
GO
CREATE OR REPLACE FUNCTION bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = ($2 <> 0) $$;
GO
CREATE OR REPLACE FUNCTION bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> ($2 <> 0) $$;
GO
CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_eq_int);
GO
CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_ne_int);
GO
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
GO
-- Timestamp columns stand for SQL Server rowversion: set from one sequence on insert and update,
-- as 8 bytes; the DataSets mark them read-only, so the code never writes them.
CREATE SEQUENCE rowver;
GO
CREATE OR REPLACE FUNCTION next_rowver() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
  NEW.timestamp := int8send(nextval('rowver'));
  RETURN NEW;
END
$$;
GO
CREATE TABLE FTBACL (
  Name varchar,
  ListID uuid NOT NULL,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  OwnerID uuid,
  DateCreated timestamp,
  DateModified timestamp,
  Description varchar,
  PRIMARY KEY (ListID)
);
GO
CREATE TRIGGER FTBACL_rowver BEFORE UPDATE ON FTBACL FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBACLPermissions (
  ListID uuid NOT NULL,
  UserID uuid NOT NULL,
  FolderView boolean,
  MasterDocumentView boolean,
  OldDocumentView boolean,
  QueryView boolean,
  TypeView boolean,
  TypeAdd boolean,
  InboxView boolean,
  Permissions bytea,
  PRIMARY KEY (ListID, UserID)
);
GO
CREATE TABLE FTBActivity (
  ActivityID uuid NOT NULL,
  Name varchar,
  TimeStamp bytea DEFAULT int8send(nextval('rowver')),
  DatabaseID uuid,
  ActivityType integer,
  ActivityCompleted timestamp,
  TotalItems integer,
  ItemsComplete integer,
  LastModified timestamp,
  ActivityState integer,
  DateCreated timestamp,
  PRIMARY KEY (ActivityID)
);
GO
CREATE TRIGGER FTBActivity_rowver BEFORE UPDATE ON FTBActivity FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBPageAnnotation (
  AnnotationID uuid NOT NULL,
  VersionID uuid,
  FileID uuid,
  PageOffset integer,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  AnnotationData bytea,
  PRIMARY KEY (AnnotationID)
);
GO
CREATE TRIGGER FTBPageAnnotation_rowver BEFORE UPDATE ON FTBPageAnnotation FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBAttributeEvent (
  -- in the order Auditing.addEventRecord fills its row: position of the attribute, then its event
  Position integer,
  EventID uuid,
  Name varchar,
  Value varchar,
  PreviousValue varchar
);
GO
CREATE TABLE FTBDBEvent (
  EventID uuid,
  DatabaseID uuid
);
GO
CREATE TABLE FTBDatabaseNames (
  DatabaseID uuid,
  DatabaseName varchar
);
GO
CREATE TABLE FTBEvent (
  EventID uuid NOT NULL,
  -- the rest of an audit record, in the order Auditing.addEventRecord fills its row
  UserID uuid,
  ObjectID uuid,
  ObjectType smallint,
  EventTime timestamp,
  EventGroupName varchar,
  EventName varchar,
  Path varchar,
  Name varchar,
  SecurityPolicy varchar,
  ReasonCode varchar,
  DocumentID varchar,
  FieldData varchar,
  PRIMARY KEY (EventID)
);
GO
CREATE TABLE FTBEventName (
  DatabaseSpecific boolean,
  EventGroupName varchar,
  EventName varchar,
  EventPosition integer,
  EventNameID integer NOT NULL,
  MayBeDisabled boolean,
  ReasonCodeSettingAvailable boolean,
  PRIMARY KEY (EventNameID)
);
GO
CREATE TABLE FTBEventSetting (
  DatabaseID uuid,
  EventNameID integer,
  ReasonCodeList varchar
);
GO
CREATE TABLE FTBReasonCodeList (
  ID uuid NOT NULL,
  Name varchar,
  DateCreated timestamp,
  DateModified timestamp,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Description varchar,
  PRIMARY KEY (ID)
);
GO
CREATE TRIGGER FTBReasonCodeList_rowver BEFORE UPDATE ON FTBReasonCodeList FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBReasonCodeListItem (
  ID uuid NOT NULL,
  Code varchar,
  PRIMARY KEY (ID, Code)
);
GO
CREATE TABLE FTBTimestamps (
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Setting integer
);
GO
CREATE TRIGGER FTBTimestamps_rowver BEFORE UPDATE ON FTBTimestamps FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
-- Setting 1: the audit settings, whose timestamp Auditing compares with the one it cached.
INSERT INTO FTBTimestamps (Setting) VALUES (1);
GO
-- User names compare as SQL Server's default collation compares them: without regard to case.
CREATE COLLATION IF NOT EXISTS nocase (provider = icu, locale = 'und-u-ks-level2', deterministic = false);
GO
CREATE TABLE FTBUser (
  UserID uuid NOT NULL,
  DistinguishedName varchar COLLATE nocase,
  FriendlyName varchar,
  DomainUserName varchar COLLATE nocase,
  UserType varchar,
  ObjectGuid varchar,
  Description varchar,
  EMail varchar,
  DateCreated timestamp,
  DateModified timestamp,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Password varchar,
  AccountType smallint,
  Salt varchar,
  PRIMARY KEY (UserID)
);
GO
CREATE TRIGGER FTBUser_rowver BEFORE UPDATE ON FTBUser FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBBatchImportTask (
  TaskID uuid NOT NULL,
  Name varchar,
  Description varchar,
  IsPath boolean,
  PathOrDataFile varchar,
  SearchPattern varchar,
  DeleteFilesOnImport boolean,
  ImportInfo varchar,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  DateCreated timestamp,
  DateModified timestamp,
  DatabaseID uuid,
  DocumentTypeID uuid,
  IsPlanetPress boolean,
  BackupPath varchar,
  DeleteDataFileOnImport boolean,
  IsDataFolder boolean,
  PRIMARY KEY (TaskID)
);
GO
CREATE TRIGGER FTBBatchImportTask_rowver BEFORE UPDATE ON FTBBatchImportTask FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBCaptureTemplatePages (
  TemplatePageID uuid NOT NULL,
  CaptureTemplateID uuid,
  PageNumber integer,
  PRIMARY KEY (TemplatePageID)
);
GO
CREATE TABLE FTBCaptureTemplateZones (
  ZoneID uuid NOT NULL,
  TemplatePageID uuid,
  SequenceNumber integer,
  XPos integer,
  YPos integer,
  Width integer,
  Height integer,
  FieldID uuid,
  ZoneType integer,
  TextType integer,
  ReadInDir integer,
  Attributes smallint,
  BarCodeType integer,
  HandWritingStyle integer,
  PRIMARY KEY (ZoneID)
);
GO
CREATE TABLE FTBCaptureTemplates (
  ItemID uuid NOT NULL,
  TypeID uuid,
  DisplayName varchar,
  Description varchar,
  PRIMARY KEY (ItemID)
);
GO
CREATE TABLE FTBContainer (
  ContainerID uuid NOT NULL,
  TypeID uuid,
  ParentID uuid,
  OwnerID uuid,
  Attributes integer,
  MarkedAsDeleted boolean,
  Name varchar,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  InitialStorageLocation varchar,
  StorageID uuid,
  DateCreated timestamp,
  DateModified timestamp,
  DateDeleted timestamp,
  Description varchar,
  GlobalVariableID uuid,
  ActiveProcessID uuid,
  ActiveProcess boolean,
  PRIMARY KEY (ContainerID)
);
GO
CREATE TRIGGER FTBContainer_rowver BEFORE UPDATE ON FTBContainer FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBDDAttribute (
  DDFieldID uuid NOT NULL,
  MinSize integer,
  MaxSize integer,
  MinReal double precision,
  MaxReal double precision,
  MinDate timestamp,
  MaxDate timestamp,
  InputFormatID uuid,
  OutputFormatID uuid,
  PicklistID uuid,
  AutoNumberID uuid,
  InputSource varchar,
  Attributes integer,
  PRIMARY KEY (DDFieldID)
);
GO
CREATE TABLE FTBDataDictionary (
  DDFieldID uuid NOT NULL,
  FieldName varchar,
  ColumnName varchar,
  Name varchar,
  DataType varchar,
  Size integer,
  Precision integer,
  Scale integer,
  FieldType integer,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  DateCreated timestamp,
  DateModified timestamp,
  Description varchar,
  PRIMARY KEY (DDFieldID)
);
GO
CREATE TRIGGER FTBDataDictionary_rowver BEFORE UPDATE ON FTBDataDictionary FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBDatabase (
  DbID uuid NOT NULL,
  Name varchar,
  Version varchar,
  Flags integer,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  PRIMARY KEY (DbID)
);
GO
CREATE TRIGGER FTBDatabase_rowver BEFORE UPDATE ON FTBDatabase FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBSysDatabase (
  DbID uuid NOT NULL,
  DBMSName varchar,
  Version varchar,
  Name varchar,
  DBUser uuid,
  DBAdmin uuid,
  DateCreated timestamp,
  DateModified timestamp,
  SvrName varchar,
  Provider varchar,
  Owner varchar,
  ConnectionOptions varchar,
  Description varchar,
  UserDB integer,
  Online integer,
  SingleUserID uuid,
  PRIMARY KEY (DbID)
);
GO
CREATE TABLE FTBAuxFile (
  AuxFileID uuid NOT NULL,
  StorageID uuid,
  FileID uuid,
  FileName varchar,
  CaptureFileName varchar,
  RelativeFolder varchar,
  PRIMARY KEY (AuxFileID)
);
GO
CREATE TABLE FTBCheckinHistory (
  DocumentID uuid,
  UserID uuid,
  CheckedInTime timestamp,
  MajorVersion integer,
  MinorVersion integer,
  Action varchar,
  Comment varchar
);
GO
CREATE TABLE FTBCheckinPages (
  FileID uuid,
  VersionID uuid,
  FileNameGuid uuid,
  NewFileName varchar,
  StorageID uuid
);
GO
CREATE TABLE FTBCheckout (
  DocumentID uuid,
  VersionID uuid NOT NULL,
  UserID uuid,
  CheckedOutTime timestamp,
  CheckedOutLocation varchar,
  CheckedOutVersionID uuid,
  CheckOutDocInfo bytea,
  TimeStamp bytea DEFAULT int8send(nextval('rowver')),
  PRIMARY KEY (VersionID)
);
GO
CREATE TRIGGER FTBCheckout_rowver BEFORE UPDATE ON FTBCheckout FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBDelayedImport (
  VersionID uuid,
  FileOrder integer,
  CaptureSource smallint,
  FilePath varchar,
  Attributes integer,
  RelativeFolder varchar
);
GO
CREATE TABLE FTBDocument (
  DocumentID uuid NOT NULL,
  TypeID uuid,
  VersionID uuid,
  OriginalOwner uuid,
  CaptureTemplateID uuid,
  FolderID uuid,
  Name varchar,
  PRIMARY KEY (DocumentID)
);
GO
CREATE TABLE FTBDocumentNonElectronic (
  PrimaryKey serial NOT NULL,
  VersionID uuid NOT NULL,
  MediaType varchar,
  CheckedOutBy uuid,
  DateCheckedout timestamp,
  RecordLocation varchar,
  Custody varchar,
  MediaDescription varchar,
  PRIMARY KEY (PrimaryKey)
);
GO
CREATE TABLE FTBDocumentRecordSeries (
  VersionID uuid NOT NULL,
  Attributes integer,
  Disposition integer,
  Superseded boolean,
  DispositionChangeApproval boolean,
  DispositionChanged varchar,
  NextDispositionChange varchar,
  DispositionChangeApprovalRequired boolean,
  PRIMARY KEY (VersionID)
);
GO
CREATE TABLE FTBDocumentVersion (
  VersionID uuid NOT NULL,
  DocumentID uuid,
  MajorVersion integer,
  MinorVersion integer,
  Master boolean,
  MarkedAsDeleted boolean,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  PageCount integer,
  DateCreated timestamp,
  DateModified timestamp,
  DateDeleted timestamp,
  Description varchar,
  ArchiveID uuid,
  PRIMARY KEY (VersionID)
);
GO
CREATE TRIGGER FTBDocumentVersion_rowver BEFORE UPDATE ON FTBDocumentVersion FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBFileToken (
  FileToken uuid NOT NULL,
  SequenceNumber integer,
  CaptureSource integer,
  FullPathName varchar,
  OriginalFileName varchar,
  DateCreated timestamp,
  PRIMARY KEY (FileToken)
);
GO
CREATE TABLE FTBPageDetails (
  VersionID uuid,
  FileID uuid,
  FilePageNumber integer,
  RotationDegree smallint
);
GO
CREATE TABLE FTBPageInfo (
  FileID uuid NOT NULL,
  StorageID uuid,
  VersionID uuid,
  FileName varchar,
  SeqPageNumber integer,
  NumberOfPages integer,
  StorageType integer,
  CaptureSource smallint,
  CaptureFileName varchar,
  FileType varchar,
  RenderedFileType boolean,
  PRIMARY KEY (FileID)
);
GO
CREATE TABLE FTBQuery (
  ParentFolderID uuid,
  QueryID uuid NOT NULL,
  MarkedAsDeleted boolean,
  Name varchar,
  DateDeleted timestamp,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  DateCreated timestamp,
  DateModified timestamp,
  Description varchar,
  StopOnError boolean,
  IsValid boolean,
  OwnerID uuid,
  PRIMARY KEY (QueryID)
);
GO
CREATE TRIGGER FTBQuery_rowver BEFORE UPDATE ON FTBQuery FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBQueryCriteriaFields (
  QueryID uuid,
  HasPrompt boolean,
  Prompt varchar,
  QueryResultTypeID uuid,
  IsFieldGroupField boolean,
  FieldID uuid,
  SystemFieldColumnName varchar,
  Ascending boolean,
  Criteria varchar,
  Operator integer,
  LeftBracket varchar,
  RightBracket varchar,
  Continuation integer,
  Position integer,
  PRIMARY KEY (QueryResultTypeID, Position)
);
GO
CREATE TABLE FTBQuerySortFields (
  QueryResultTypeID uuid,
  FieldID uuid,
  IsFieldGroupField boolean,
  SystemFieldColumnName varchar,
  Ascending boolean,
  Position integer,
  QueryID uuid,
  PRIMARY KEY (QueryResultTypeID, Position)
);
GO
CREATE TABLE FTBDocumentOCRRecognition (
  ItemID uuid,
  VersionID uuid
);
GO
CREATE TABLE FTBPageOCRBarCodes (
  ItemID uuid,
  OCRID uuid,
  FileID uuid,
  DocPageNumber integer,
  Text varchar,
  XPos integer,
  YPos integer,
  Width integer,
  Height integer,
  LastModified timestamp
);
GO
CREATE TABLE FTBPageOCRHandwriting (
  ItemID uuid,
  OCRID uuid,
  FileID uuid,
  DocPageNumber integer,
  Text varchar,
  XPos integer,
  YPos integer,
  Width integer,
  Height integer,
  LastModified timestamp
);
GO
CREATE TABLE FTBPageOCRMICR (
  ItemID uuid,
  OCRID uuid,
  FileID uuid,
  DocPageNumber integer,
  Text varchar,
  XPos integer,
  YPos integer,
  Width integer,
  Height integer,
  LastModified timestamp
);
GO
CREATE TABLE FTBPageOCRPlainText (
  ItemID uuid,
  OCRID uuid,
  FileID uuid,
  DocPageNumber integer,
  PlainText varchar,
  LastModified timestamp
);
GO
CREATE TABLE FTBPageOCRWordBlocks (
  ItemID uuid,
  OCRID uuid,
  FileID uuid,
  DocPageNumber integer,
  Text varchar,
  OriginalText varchar,
  XPos integer,
  YPos integer,
  Width integer,
  Height integer,
  LastModified timestamp,
  SequenceNumber integer
);
GO
CREATE TABLE FTBPageOCRZone (
  OCRID uuid,
  DocPageNumber integer,
  XPos integer,
  YPos integer,
  Width integer,
  Height integer,
  SequenceNumber integer,
  Text varchar,
  ItemID uuid,
  FileID uuid,
  LastModified timestamp
);
GO
CREATE TABLE FTBEmailInboxMonitor (
  PrimaryKey serial NOT NULL,
  EmailInboxData bytea,
  LastChecked timestamp,
  LastCompleted timestamp,
  CheckInterval integer,
  CheckEnabled boolean,
  PRIMARY KEY (PrimaryKey)
);
GO
CREATE TABLE FTBEmailInboxMonitorFieldMapping (
  EmailInboxMonitorID integer,
  FieldID uuid,
  MappingID integer,
  PrimaryKey serial,
  LastChecked timestamp,
  LastCompleted timestamp
);
GO
CREATE TABLE FTBEmailInboxMonitorLookup (
  Processed boolean,
  MessageId varchar,
  ProcessedNotImported boolean,
  EmailInboxMonitorID integer
);
GO
CREATE TABLE FTBExternalDataSource (
  ID uuid NOT NULL,
  DataSourceName varchar,
  Type integer,
  DataSourceType integer,
  DataSourceProvider varchar,
  DataSourceLocation varchar,
  AutheticationType integer,
  SourceName varchar,
  RefreshRate varchar,
  Request varchar,
  ResponseSchema varchar,
  IsEnabled integer,
  XSLTTEmplate varchar,
  IsIP integer,
  IsStatic integer,
  WebMethodParameters bytea,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Description varchar,
  DateCreated timestamp,
  DateModified timestamp,
  OwnerID uuid,
  PRIMARY KEY (ID)
);
GO
CREATE TRIGGER FTBExternalDataSource_rowver BEFORE UPDATE ON FTBExternalDataSource FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBGlobalVariable (
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  ID uuid NOT NULL,
  GlobalVarType integer,
  Name varchar,
  InputFormatID uuid,
  DateModified timestamp,
  SourceId uuid,
  Type integer,
  Description varchar,
  DataType integer,
  OutputFormatID uuid,
  SourceValue varchar,
  Scale integer,
  Precision integer,
  Size integer,
  DatabaseID uuid,
  DateCreated timestamp,
  OwnerID uuid,
  ScriptIndexString varchar,
  PRIMARY KEY (ID)
);
GO
CREATE TRIGGER FTBGlobalVariable_rowver BEFORE UPDATE ON FTBGlobalVariable FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBAccessPermissions (
  RoleID uuid,
  Category varchar,
  Permission varchar,
  AllowPermission boolean,
  DenyPermission boolean
);
GO
CREATE TABLE FTBAccessRoles (
  RoleID uuid NOT NULL,
  Type smallint,
  Name varchar,
  OwnerID uuid,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  DateCreated timestamp,
  DateModified timestamp,
  Description varchar,
  PRIMARY KEY (RoleID)
);
GO
CREATE TRIGGER FTBAccessRoles_rowver BEFORE UPDATE ON FTBAccessRoles FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBUserDBRoles (
  UserID uuid NOT NULL,
  RoleID uuid NOT NULL,
  DatabaseID uuid NOT NULL,
  PRIMARY KEY (UserID, RoleID, DatabaseID)
);
GO
CREATE TABLE FTBUserRoles (
  UserID uuid NOT NULL,
  RoleID uuid NOT NULL,
  PRIMARY KEY (RoleID, UserID)
);
GO
CREATE TABLE FTBFormats (
  FormatID uuid NOT NULL,
  Name varchar,
  Mask varchar,
  Type integer,
  Attributes integer,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Description varchar,
  DateCreated timestamp,
  DateModified timestamp,
  PRIMARY KEY (FormatID)
);
GO
CREATE TRIGGER FTBFormats_rowver BEFORE UPDATE ON FTBFormats FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBFullTextIndexTask (
  TaskID uuid NOT NULL,
  Name varchar,
  TimeStamp bytea DEFAULT int8send(nextval('rowver')),
  DateCreated timestamp,
  DateModified timestamp,
  DatabaseID uuid,
  DocumentTypeID uuid,
  DeleteExistingIndex boolean,
  IncrementalCrawl boolean,
  DateLastPerformed timestamp,
  PRIMARY KEY (TaskID)
);
GO
CREATE TRIGGER FTBFullTextIndexTask_rowver BEFORE UPDATE ON FTBFullTextIndexTask FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBLog (
  Category varchar,
  Source varchar,
  Message varchar,
  CreatedDateTime timestamp,
  LogId uuid NOT NULL,
  PRIMARY KEY (LogId)
);
GO
CREATE TABLE FTBNestedPickListItem (
  NestedPLItemID uuid,
  NestedID uuid,
  ParentPicklistID uuid,
  ParentItemID uuid,
  ChildPicklistID uuid,
  ChildItemID uuid,
  "order" integer
);
GO
CREATE TABLE FTBNestedPicklist (
  NestedID uuid NOT NULL,
  Name varchar,
  TimeStamp bytea DEFAULT int8send(nextval('rowver')),
  Description varchar,
  DateCreated timestamp,
  DateModified timestamp,
  PRIMARY KEY (NestedID)
);
GO
CREATE TRIGGER FTBNestedPicklist_rowver BEFORE UPDATE ON FTBNestedPicklist FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBNestedPicklistAssociation (
  NestedID uuid,
  NestedPicklistID uuid,
  PicklistAssociationID uuid
);
GO
CREATE TABLE FTBImageEnhancementSettings (

);
GO
CREATE TABLE FTBOCRSettings (

);
GO
CREATE TABLE FTBFieldAttribute (
  FieldID uuid NOT NULL,
  TypeID uuid,
  MinSize integer,
  MaxSize integer,
  MinReal double precision,
  MaxReal double precision,
  MinDate timestamp,
  MaxDate timestamp,
  InputFormatID uuid,
  OutputFormatID uuid,
  PicklistID uuid,
  AutoNumberID uuid,
  InputSource varchar,
  Attributes integer,
  PRIMARY KEY (FieldID)
);
GO
CREATE TABLE FTBObjectSecurity (
  ObjectID uuid NOT NULL,
  ListID uuid,
  OwnerID uuid,
  ObjectType integer,
  PRIMARY KEY (ObjectID)
);
GO
CREATE TABLE FTBPathNames (
  ObjectID uuid NOT NULL,
  ObjectType integer,
  ObjectName varchar,
  ContainerID uuid,
  PRIMARY KEY (ObjectID)
);
GO
CREATE TABLE FTBUniqueNameCounter (
  ContainerID uuid NOT NULL,
  NamePattern varchar NOT NULL,
  counter integer,
  PRIMARY KEY (ContainerID, NamePattern)
);
GO
CREATE TABLE FTBPicklist (
  PicklistID uuid NOT NULL,
  Name varchar,
  PicklistType integer,
  QueryID uuid,
  ValueField varchar,
  Alias1Field varchar,
  Alias2Field varchar,
  Alias3Field varchar,
  Alias4Field varchar,
  Alias5Field varchar,
  TimeStamp bytea DEFAULT int8send(nextval('rowver')),
  Description varchar,
  DateCreated timestamp,
  DateModified timestamp,
  DatabaseID uuid,
  PRIMARY KEY (PicklistID)
);
GO
CREATE TRIGGER FTBPicklist_rowver BEFORE UPDATE ON FTBPicklist FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBPicklistItem (
  ItemID uuid NOT NULL,
  PicklistID uuid,
  ItemDescription varchar,
  Alias1 varchar,
  Alias2 varchar,
  Alias3 varchar,
  Alias4 varchar,
  Alias5 varchar,
  "order" integer,
  Inactive boolean,
  PRIMARY KEY (ItemID)
);
GO
CREATE TABLE FTBProfile (
  ProfileID uuid NOT NULL,
  Name varchar,
  DatabaseID uuid,
  QueryID uuid,
  TimeStamp bytea DEFAULT int8send(nextval('rowver')),
  PRIMARY KEY (ProfileID)
);
GO
CREATE TRIGGER FTBProfile_rowver BEFORE UPDATE ON FTBProfile FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBUsersProfile (
  UserID uuid NOT NULL,
  ProfileID uuid NOT NULL,
  PRIMARY KEY (UserID, ProfileID)
);
GO
CREATE TABLE FTBQueryActions (
  Position integer,
  QueryResultTypeID uuid,
  ActionType smallint,
  Action varchar,
  QueryID uuid,
  PRIMARY KEY (QueryResultTypeID, Position)
);
GO
CREATE TABLE FTBQueryResultType (
  QueryResultTypeID uuid NOT NULL,
  Position integer,
  QueryID uuid,
  DataBaseID uuid,
  TypeID uuid,
  QueryFolderID uuid,
  Stemming boolean,
  SearchSubFolders boolean,
  Synonym boolean,
  Phonic boolean,
  UseFuzzy boolean,
  FuzzyLevel smallint,
  Operator integer,
  SearchText varchar,
  ShowPrompt boolean,
  SystemFieldsOrder varchar,
  PRIMARY KEY (QueryResultTypeID)
);
GO
CREATE TABLE FTBQuerySearchLocations (
  QueryID uuid,
  DatabaseID uuid,
  FolderID uuid,
  PRIMARY KEY (QueryID, DatabaseID, FolderID)
);
GO
CREATE TABLE FTBQuerySelectFields (
  Position integer,
  FieldID uuid,
  QueryResultTypeID uuid,
  QueryID uuid,
  IsFieldGroupField boolean,
  SystemFieldColumnName varchar,
  PRIMARY KEY (QueryResultTypeID, Position)
);
GO
CREATE TABLE FTBQueueError (
  QueueErrorID uuid NOT NULL,
  Name varchar,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  DatabaseID uuid,
  ObjectID uuid,
  ErrorText varchar,
  ItemXML varchar,
  ActivityType smallint,
  DateCreated timestamp,
  LastModified timestamp,
  PRIMARY KEY (QueueErrorID)
);
GO
CREATE TRIGGER FTBQueueError_rowver BEFORE UPDATE ON FTBQueueError FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBReasonCode (
  ID uuid NOT NULL,
  ReasonCode varchar,
  Description varchar,
  PRIMARY KEY (ID)
);
GO
CREATE TABLE FTBRecordSeries (
  SeriesID uuid NOT NULL,
  Name varchar,
  Code varchar,
  DateCreated timestamp,
  DateModified timestamp,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Description varchar,
  PRIMARY KEY (SeriesID)
);
GO
CREATE TRIGGER FTBRecordSeries_rowver BEFORE UPDATE ON FTBRecordSeries FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBRecordSeriesRetention (
  SeriesID uuid,
  RetentionPolicy varchar,
  PolicyDurationBasis integer,
  PolicyDuration integer,
  PolicyDurationPeriod integer,
  Attributes integer
);
GO
CREATE TABLE FTBResultListViewState (
  ContainerID uuid,
  ColumnOrder integer
);
GO
CREATE TABLE FTBSchedule (
  ID uuid NOT NULL,
  SettingId uuid,
  ScheduleObject bytea,
  NextDateTime timestamp,
  RunAs uuid,
  Status integer,
  Occurence integer,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Description varchar,
  DateCreated timestamp,
  DateModified timestamp,
  PRIMARY KEY (ID)
);
GO
CREATE TRIGGER FTBSchedule_rowver BEFORE UPDATE ON FTBSchedule FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBSetting (
  ID uuid NOT NULL,
  OwnerID uuid,
  Description varchar,
  SettingType integer,
  SettingSubType integer,
  SettingObject bytea,
  DateCreated timestamp,
  DateModified timestamp,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Name varchar,
  PRIMARY KEY (ID)
);
GO
CREATE TRIGGER FTBSetting_rowver BEFORE UPDATE ON FTBSetting FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBSchedulerLog (
  ID uuid NOT NULL,
  ScheduleID uuid,
  SettingID uuid,
  DateCreated timestamp,
  MessageType varchar,
  LogMessage varchar,
  Comments varchar,
  PRIMARY KEY (ID)
);
GO
CREATE TABLE FTBExternalRepositorySharePoint (
  SPID uuid NOT NULL,
  Name varchar,
  Description varchar,
  SPAddress varchar,
  SPIntegrationEPAddress varchar,
  SPVersion varchar,
  SPSharedFolder varchar,
  TimeStamp bytea DEFAULT int8send(nextval('rowver')),
  DateCreated timestamp,
  DateModified timestamp,
  SPServerID uuid,
  SPAdminName varchar,
  SPAdminPassword varchar,
  PortNumber varchar,
  PRIMARY KEY (SPID)
);
GO
CREATE TRIGGER FTBExternalRepositorySharePoint_rowver BEFORE UPDATE ON FTBExternalRepositorySharePoint FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBSharepointFieldMapping (
  SharepointTypeMappingID uuid,
  FbFieldID uuid,
  FbFieldName varchar,
  SpFieldID uuid,
  SpFieldName varchar,
  SpFieldType varchar
);
GO
CREATE TABLE FTBSharepointTypeMapping (
  SharepointTypeMappingID uuid NOT NULL,
  SharepointSiteID uuid,
  ContentTypeID varchar,
  ContentTypeName varchar,
  TypeID uuid,
  TypeName varchar,
  PRIMARY KEY (SharepointTypeMappingID)
);
GO
CREATE TABLE FTBSharePointServer (
  ServerName varchar,
  MachineID integer,
  Authorized boolean,
  TimeStamp bytea DEFAULT int8send(nextval('rowver')),
  DateCreated timestamp,
  DateModified timestamp,
  Description varchar,
  ServerID uuid NOT NULL,
  PRIMARY KEY (ServerID)
);
GO
CREATE TRIGGER FTBSharePointServer_rowver BEFORE UPDATE ON FTBSharePointServer FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBSimpleList (
  ListID uuid NOT NULL,
  Name varchar,
  DateCreated timestamp,
  DateModified timestamp,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Description varchar,
  PRIMARY KEY (ListID)
);
GO
CREATE TRIGGER FTBSimpleList_rowver BEFORE UPDATE ON FTBSimpleList FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBSimpleListItems (
  ListID uuid,
  ListItem varchar
);
GO
CREATE TABLE FTBStorage (
  StorageID uuid NOT NULL,
  VolumeLabel varchar,
  StoragePath varchar,
  PRIMARY KEY (StorageID)
);
GO
CREATE TABLE FTBDatabaseLookup (
  TypeID uuid,
  ConnectionString varchar,
  TableName varchar,
  SchemaName varchar,
  Options integer,
  DatabaseLookupID serial NOT NULL,
  PRIMARY KEY (DatabaseLookupID)
);
GO
CREATE TABLE FTBDatabaseLookupFieldMapping (
  DatabaseLookupID integer,
  DDID uuid,
  ForeignDatabaseColumnName varchar,
  ForeignDatabaseColumnType varchar
);
GO
CREATE TABLE FTBField (
  FieldID uuid NOT NULL,
  TypeID uuid,
  DDFieldID uuid,
  Position integer,
  FieldGroupID uuid,
  Attributes integer,
  PRIMARY KEY (FieldID)
);
GO
CREATE TABLE FTBFieldGroup (
  FieldGroupID uuid NOT NULL,
  TypeID uuid,
  FieldGroupName varchar,
  TableName varchar,
  ViewName varchar,
  PRIMARY KEY (FieldGroupID)
);
GO
CREATE TABLE FTBFileScrubSetting (
  TypeID uuid NOT NULL,
  FileScrubMode integer,
  Attributes integer,
  PRIMARY KEY (TypeID)
);
GO
CREATE TABLE FTBRelatedDocuments (
  RelatedDocumentID uuid NOT NULL,
  RelatedDocumentName varchar,
  KeyFieldID uuid,
  TargetDocumentTypeID uuid,
  TargetFieldID uuid,
  TypeID uuid,
  PRIMARY KEY (RelatedDocumentID)
);
GO
CREATE TABLE FTBType (
  TypeID uuid NOT NULL,
  ParentTypeID uuid,
  Name varchar,
  TableName varchar,
  ViewName varchar,
  Attributes integer,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  DateCreated timestamp,
  DateModified timestamp,
  Description varchar,
  AutoCreateFolder varchar,
  PrimaryFieldID uuid,
  IconID uuid,
  SeriesID uuid,
  OfficeOfRecord varchar,
  SpecialHandling varchar,
  Citations varchar,
  AuditFieldID uuid,
  PRIMARY KEY (TypeID)
);
GO
CREATE TRIGGER FTBType_rowver BEFORE UPDATE ON FTBType FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBIcon (
  ID uuid NOT NULL,
  Name varchar,
  Path varchar,
  LargeIcon boolean,
  LargeImageData bytea,
  ImageData bytea,
  Timestamp bytea DEFAULT int8send(nextval('rowver')),
  Description varchar,
  DateCreated timestamp,
  DateModified timestamp,
  PRIMARY KEY (ID)
);
GO
CREATE TRIGGER FTBIcon_rowver BEFORE UPDATE ON FTBIcon FOR EACH ROW EXECUTE FUNCTION next_rowver();
GO
CREATE TABLE FTBFlatGroupMembership (
  GroupID uuid NOT NULL,
  UserID uuid NOT NULL,
  PRIMARY KEY (GroupID, UserID)
);
GO
CREATE TABLE FTBGroupMembership (
  GroupID uuid NOT NULL,
  UserID uuid NOT NULL,
  PRIMARY KEY (GroupID, UserID)
);
GO
CREATE TABLE FTBReservedLicenses (
  GroupID uuid NOT NULL,
  LicenseCount integer,
  PRIMARY KEY (GroupID)
);
GO
CREATE TABLE FTBUserPreferences (
  UserID uuid NOT NULL,
  Attributes integer,
  InterfaceLimitSearchTimeValue integer,
  InterfaceHomeLocation varchar,
  InterfaceResultPaneCount integer,
  ViewDocumentEdit integer,
  ViewDocumentInitialSize integer,
  ViewDocumentThumbnailSize integer,
  EmailContains integer,
  EmailFormat integer,
  EmailNamingConvention integer,
  EmailIndexDataFormat integer,
  OCRLanguage integer,
  OCRResultFormat integer,
  OCRZoneType integer,
  BarZoneType integer,
  PrintFormat integer,
  MoveErrorOption integer,
  UndoErrorOption integer,
  WorkingFolder varchar,
  DatabaseID uuid,
  QueryID uuid,
  DefaultQuery integer,
  ScanBlankPageThreshold integer,
  ScanAutoAcceptValue integer,
  ScanBarcodeReadOption integer,
  FolderVersion integer,
  PRIMARY KEY (UserID)
);
GO
CREATE TABLE FTBUsersPreferences (
  UserID uuid NOT NULL,
  PreferenceID uuid NOT NULL,
  Value varchar,
  PRIMARY KEY (UserID, PreferenceID)
);
GO
CREATE TABLE FTBViewState (
  UserId uuid NOT NULL,
  ID uuid,
  ObjectName varchar NOT NULL,
  Object bytea,
  PRIMARY KEY (UserId, ObjectName)
);
GO
CREATE TABLE FTBWorkflowRunHistory (
  GUID uuid NOT NULL,
  ProcessName varchar,
  MSMQName varchar,
  RunType varchar,
  ManualRunUserName varchar,
  ScheduleName varchar,
  ScheduleGUID varchar,
  StartDateTime bigint,
  FinishDateTime bigint,
  VerboseLogFile varchar,
  PRIMARY KEY (GUID)
);
GO

-- Views the DataSets read.
CREATE VIEW fvw_Documents AS
  SELECT v.VersionID, d.DocumentID, d.FolderID, v.Master, v.MajorVersion, v.MinorVersion, v.MarkedAsDeleted, v.DateCreated
  FROM FTBDocument d JOIN FTBDocumentVersion v ON v.DocumentID = d.DocumentID;
GO
CREATE VIEW fvw_DocumentSysColumns AS
  SELECT v.VersionID, v.Timestamp, v.DateCreated, v.DateModified, d.Name, v.Description, d.DocumentID, d.FolderID,
    v.MajorVersion, v.MinorVersion, v.Master, v.MarkedAsDeleted, v.PageCount, d.OriginalOwner, d.CaptureTemplateID,
    v.DateDeleted, v.ArchiveID, r.Disposition, r.NextDispositionChange, r.DispositionChangeApprovalRequired, r.Attributes,
    r.Superseded, r.DispositionChangeApproval, r.DispositionChanged, d.TypeID
  FROM FTBDocument d JOIN FTBDocumentVersion v ON v.DocumentID = d.DocumentID
  LEFT JOIN FTBDocumentRecordSeries r ON r.VersionID = v.VersionID;
GO
-- The audit report (Auditing.GetReport): each event with its user, database and object; the
-- archive view (a report with SearchArchive) adds the archived events.
CREATE VIEW fvw_Report AS
  SELECT e.EventID, n.DatabaseName, u.DistinguishedName, e.FieldData, e.EventGroupName, e.EventName, e.EventTime,
    e.DocumentID, e.Name, e.ObjectID, e.ObjectType, e.SecurityPolicy, e.Path, e.ReasonCode, d.DatabaseID
  FROM FTBEvent e LEFT JOIN FTBDBEvent d ON d.EventID = e.EventID
  LEFT JOIN FTBDatabaseNames n ON n.DatabaseID = d.DatabaseID
  LEFT JOIN FTBUser u ON u.UserID = e.UserID;
GO
-- The archived events (fsp_ArchiveAuditRecords), in the form of their live tables.
CREATE TABLE FTBEventArchive (LIKE FTBEvent INCLUDING ALL);
GO
CREATE TABLE FTBDBEventArchive (LIKE FTBDBEvent);
GO
CREATE VIEW fvw_ReportAll AS
  SELECT * FROM fvw_Report
  UNION ALL
  SELECT e.EventID, n.DatabaseName, u.DistinguishedName, e.FieldData, e.EventGroupName, e.EventName, e.EventTime,
    e.DocumentID, e.Name, e.ObjectID, e.ObjectType, e.SecurityPolicy, e.Path, e.ReasonCode, d.DatabaseID
  FROM FTBEventArchive e LEFT JOIN FTBDBEventArchive d ON d.EventID = e.EventID
  LEFT JOIN FTBDatabaseNames n ON n.DatabaseID = d.DatabaseID
  LEFT JOIN FTBUser u ON u.UserID = e.UserID;
GO
-- The audit archive (Auditing.Archive): the events before datetokeep move with their database rows
-- into the archive tables, out of the report and of what a delete by report filter removes;
-- their attribute rows stay, where the attributes of an event are read.
CREATE FUNCTION fsp_ArchiveAuditRecords(datetokeep timestamp)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO FTBDBEventArchive SELECT d.* FROM FTBDBEvent d JOIN FTBEvent e ON e.EventID = d.EventID WHERE e.EventTime < $1;
  DELETE FROM FTBDBEvent d USING FTBEvent e WHERE e.EventID = d.EventID AND e.EventTime < $1;
  INSERT INTO FTBEventArchive SELECT * FROM FTBEvent WHERE EventTime < $1;
  DELETE FROM FTBEvent WHERE EventTime < $1;
$$;
GO
CREATE VIEW fvw_FolderTypes AS
  SELECT DISTINCT d.FolderID, d.TypeID FROM FTBDocument d;
GO
CREATE VIEW fvw_GroupMembership AS
  SELECT m.GroupID, m.UserID, g.DistinguishedName FROM FTBGroupMembership m JOIN FTBUser g ON g.UserID = m.GroupID;
GO
CREATE VIEW fvw_ReservedLicenses AS
  SELECT r.GroupID, g.DistinguishedName, r.LicenseCount FROM FTBReservedLicenses r JOIN FTBUser g ON g.UserID = r.GroupID;
GO
CREATE VIEW fvw_DataDictionary AS
  SELECT d.DDFieldID, d.FieldName, d.Description, d.DateCreated, d.DateModified, d.ColumnName, d.DataType, d.Size, d.Precision, d.Scale,
    a.InputSource, a.MinSize, a.MaxSize, a.MinDate, a.MaxDate, a.MinReal, a.MaxReal, a.InputFormatID, a.OutputFormatID,
    a.PicklistID, a.AutoNumberID
  FROM FTBDataDictionary d LEFT JOIN FTBDDAttribute a ON a.DDFieldID = d.DDFieldID;
GO
CREATE VIEW fvw_ACL AS
  SELECT l.ListID, l.Name, l.DateCreated, l.DateModified, l.Description, l.OwnerID, l.Timestamp, u.DistinguishedName AS OwnerName, u.UserType AS OwnerType
  FROM FTBACL l LEFT JOIN FTBUser u ON u.UserID = l.OwnerID;
GO
CREATE VIEW fvw_ACLPermissions AS
  -- The OAL reads each right from the Permissions bits (ACL.Has...); the named right columns are
  -- only the shape the DataSet selects.
  SELECT p.ListID, p.UserID, p.FolderView, p.MasterDocumentView, p.OldDocumentView, p.QueryView, p.TypeAdd, p.TypeView,
    p.InboxView, p.Permissions, u.DistinguishedName AS UserName, u.UserType,
    NULL::boolean AS Folder_Create_Folder, NULL::boolean AS Folder_Add, NULL::boolean AS Folder_Modify,
    NULL::boolean AS Folder_Delete, NULL::boolean AS Folder_Delete_Contents, NULL::boolean AS Folder_View,
    NULL::boolean AS Folder_Manage_Permissions, NULL::boolean AS Query_Run, NULL::boolean AS Query_Modify,
    NULL::boolean AS Query_Delete, NULL::boolean AS Query_View, NULL::boolean AS Query_Manage_Permissions,
    NULL::boolean AS Type_Add, NULL::boolean AS Type_View, NULL::boolean AS Type_Manage,
    NULL::boolean AS Type_Manage_Permissions, NULL::boolean AS Field_Set, NULL::boolean AS Field_Modify,
    NULL::boolean AS Field_View, NULL::boolean AS Master_Document_View,
    NULL::boolean AS Master_Document_Modify, NULL::boolean AS Master_Document_Output,
    NULL::boolean AS Master_Document_Purge, NULL::boolean AS Master_Document_Move,
    NULL::boolean AS Master_Document_Manage_Permissions, NULL::boolean AS Master_Document_Annotate,
    NULL::boolean AS Master_Document_and_Data_Delete, NULL::boolean AS Master_Data_View,
    NULL::boolean AS Master_Data_Modify, NULL::boolean AS Master_Data_Output,
    NULL::boolean AS Master_Data_Purge, NULL::boolean AS Master_Manage_Versions,
    NULL::boolean AS Other_Document_View, NULL::boolean AS Other_Document_Modify,
    NULL::boolean AS Other_Document_Output, NULL::boolean AS Other_Document_Purge,
    NULL::boolean AS Other_Document_Move, NULL::boolean AS Other_Document_Manage_Permissions,
    NULL::boolean AS Other_Document_Annotate, NULL::boolean AS Other_Document_and_Data_Delete,
    NULL::boolean AS Other_Data_View, NULL::boolean AS Other_Data_Modify, NULL::boolean AS Other_Data_Output,
    NULL::boolean AS Other_Data_Purge, NULL::boolean AS Other_Manage_Versions,
    NULL::boolean AS Annotation_View, NULL::boolean AS Annotation_Add, NULL::boolean AS Annotation_Modify,
    NULL::boolean AS Annotation_Delete, NULL::boolean AS Document_Data_Modify,
    NULL::boolean AS Document_History, NULL::boolean AS Inbox_Add, NULL::boolean AS Inbox_Modify,
    NULL::boolean AS Inbox_Delete, NULL::boolean AS Inbox_Manage_Permissions, NULL::boolean AS Inbox_View,
    NULL::boolean AS Inbox_Create_Inbox, NULL::boolean AS Inbox_Delete_Contents,
    NULL::boolean AS Type_RM_Set, NULL::boolean AS Type_RM_Modify, NULL::boolean AS Type_RM_Approve,
    NULL::boolean AS Type_RM_Manage_Media, NULL::boolean AS Type_RM_Checkout_Media
  FROM FTBACLPermissions p LEFT JOIN FTBUser u ON u.UserID = p.UserID;
GO
-- ACL.Set saves a grantee's rights through this view, matched on ListID and UserID, as SQL Server
-- updates a view over one table; PostgreSQL does not, so a trigger writes them to that grantee's row.
CREATE FUNCTION ffn_UpdateACLPermissions() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
  UPDATE FTBACLPermissions SET FolderView = NEW.FolderView, MasterDocumentView = NEW.MasterDocumentView, OldDocumentView = NEW.OldDocumentView,
    QueryView = NEW.QueryView, TypeAdd = NEW.TypeAdd, TypeView = NEW.TypeView, InboxView = NEW.InboxView, Permissions = NEW.Permissions
  WHERE ListID = OLD.ListID AND UserID = OLD.UserID;
  RETURN NEW;
END
$$;
GO
CREATE TRIGGER updatethroughview INSTEAD OF UPDATE ON fvw_ACLPermissions FOR EACH ROW EXECUTE FUNCTION ffn_UpdateACLPermissions();
GO

-- Access lists are kept in the system database, FortisSystem as the SQL Server procedures named it
-- (fortissystem here), and read through dblink on the port of this server: the rows of one list, or
-- those of the lists that name the user, a group of the user, or the owner (the system owner id).
CREATE EXTENSION IF NOT EXISTS dblink;
GO
CREATE FUNCTION system_acl_permissions(condition text)
RETURNS TABLE (ListID uuid, UserID uuid, Permissions bytea, FolderView boolean, MasterDocumentView boolean, QueryView boolean,
  TypeView boolean, TypeAdd boolean)
LANGUAGE sql STABLE AS $$
  SELECT * FROM dblink('host=127.0.0.1 port=' || current_setting('port') || ' dbname=fortissystem user=' || current_user,
    'SELECT ListID, UserID, Permissions, FolderView, MasterDocumentView, QueryView, TypeView, TypeAdd FROM FTBACLPermissions WHERE ' || $1)
    AS t(ListID uuid, UserID uuid, Permissions bytea, FolderView boolean, MasterDocumentView boolean, QueryView boolean,
      TypeView boolean, TypeAdd boolean)
$$;
GO
-- The catalog of tables and views that SQL Server keeps in sysobjects, as ObjectExists asks it: by name,
-- without regard to case.
CREATE EXTENSION IF NOT EXISTS citext;
GO
CREATE VIEW sysobjects AS
  SELECT c.relname::citext AS name FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE n.nspname = current_schema() AND c.relkind IN ('r', 'v');
GO
-- The catalog of columns that SQL Server keeps in sys.columns, and its Object_ID of a table or view, as
-- ColumnExists asks them: by name, without regard to case.
CREATE SCHEMA IF NOT EXISTS sys;
GO
CREATE VIEW sys.columns AS
  SELECT a.attname::citext AS name, a.attrelid AS object_id FROM pg_attribute a WHERE a.attnum > 0 AND NOT a.attisdropped;
GO
CREATE FUNCTION object_id(name citext) RETURNS oid LANGUAGE sql STABLE AS $$
  SELECT c.oid FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE n.nspname = current_schema() AND c.relname::citext = name AND c.relkind IN ('r', 'v')
$$;
GO
-- The users of the system database, as the views of document types join them (the checked-out-by
-- name), and its document types, as FortisType.GetViewableTypes reads them: the provider reads a
-- table of another database from the schema of that name.
CREATE SCHEMA IF NOT EXISTS fortissystem;
GO
CREATE VIEW fortissystem.FTBUser AS
  SELECT * FROM dblink('host=127.0.0.1 port=' || current_setting('port') || ' dbname=fortissystem user=' || current_user,
    'SELECT UserID, DistinguishedName FROM FTBUser') AS t(UserID uuid, DistinguishedName varchar);
GO
CREATE VIEW fortissystem.FTBType AS
  SELECT * FROM dblink('host=127.0.0.1 port=' || current_setting('port') || ' dbname=fortissystem user=' || current_user,
    'SELECT TypeID, ParentTypeID, Name, TableName, ViewName, Attributes, Timestamp, DateCreated, DateModified, Description,
      AutoCreateFolder, PrimaryFieldID, IconID, SeriesID, OfficeOfRecord, SpecialHandling, Citations, AuditFieldID FROM FTBType')
    AS t(TypeID uuid, ParentTypeID uuid, Name varchar, TableName varchar, ViewName varchar, Attributes integer, Timestamp bytea,
      DateCreated timestamp, DateModified timestamp, Description varchar, AutoCreateFolder varchar, PrimaryFieldID uuid, IconID uuid,
      SeriesID uuid, OfficeOfRecord varchar, SpecialHandling varchar, Citations varchar, AuditFieldID uuid);
GO
-- The permissions of each user and group on the access list of an object (ObjectSecurity.GetPermissions).
CREATE FUNCTION fsp_GetACLPermissions(objectid uuid) RETURNS TABLE (UserID uuid, Permissions bytea)
LANGUAGE sql STABLE AS $$
  SELECT p.UserID, p.Permissions FROM FTBObjectSecurity s
  JOIN system_acl_permissions(format('ListID = %L',
    (SELECT s2.ListID FROM FTBObjectSecurity s2 WHERE s2.ObjectID = $1))) p ON p.ListID = s.ListID
  WHERE s.ObjectID = $1
$$;
GO
-- The permission sets that apply to a user on an object: those of the user, of its groups, and of
-- the owner entry when the user owns the object. The caller ORs them together.
CREATE FUNCTION fsp_GetUsersACLPermissions(objectid uuid, userid uuid, systemowner uuid) RETURNS TABLE (Permissions bytea)
LANGUAGE sql STABLE AS $$
  SELECT p.Permissions FROM FTBObjectSecurity s
  JOIN system_acl_permissions(format('UserID = %L OR UserID = %L'
    || ' OR UserID IN (SELECT GroupID FROM FTBFlatGroupMembership WHERE UserID = %L)', $2, $3, $2)) p ON p.ListID = s.ListID
  WHERE s.ObjectID = $1 AND (p.UserID <> $3 OR s.OwnerID = $2)
$$;
GO

-- Objects of one type that a user may view (or, for types, add): the object is owned by the user,
-- or its access list grants the right to the user or to a group the user belongs to.
CREATE FUNCTION ffn_ViewableFolderIDs(objecttype integer, userid uuid, systemownerid uuid) RETURNS SETOF uuid
LANGUAGE sql STABLE AS $$
  SELECT s.ObjectID FROM FTBObjectSecurity s
  WHERE s.ObjectType = $1 AND (s.OwnerID = $2 OR s.ListID IN (SELECT p.ListID FROM system_acl_permissions(format(
    'UserID = %L OR UserID IN (SELECT GroupID FROM FTBFlatGroupMembership WHERE UserID = %L)', $2, $2)) p WHERE p.FolderView))
$$;
GO
CREATE FUNCTION ffn_ViewableDocumentIDs(objecttype integer, userid uuid, systemownerid uuid) RETURNS SETOF uuid
LANGUAGE sql STABLE AS $$
  SELECT s.ObjectID FROM FTBObjectSecurity s
  WHERE s.ObjectType = $1 AND (s.OwnerID = $2 OR s.ListID IN (SELECT p.ListID FROM system_acl_permissions(format(
    'UserID = %L OR UserID IN (SELECT GroupID FROM FTBFlatGroupMembership WHERE UserID = %L)', $2, $2)) p WHERE p.MasterDocumentView))
$$;
GO
CREATE FUNCTION ffn_ViewableQueryIDs(objecttype integer, userid uuid, systemownerid uuid) RETURNS SETOF uuid
LANGUAGE sql STABLE AS $$
  SELECT s.ObjectID FROM FTBObjectSecurity s
  WHERE s.ObjectType = $1 AND (s.OwnerID = $2 OR s.ListID IN (SELECT p.ListID FROM system_acl_permissions(format(
    'UserID = %L OR UserID IN (SELECT GroupID FROM FTBFlatGroupMembership WHERE UserID = %L)', $2, $2)) p WHERE p.QueryView))
$$;
GO
CREATE FUNCTION ffn_ViewableTypeIDs(objecttype integer, userid uuid, systemownerid uuid) RETURNS SETOF uuid
LANGUAGE sql STABLE AS $$
  SELECT s.ObjectID FROM FTBObjectSecurity s
  WHERE s.ObjectType = $1 AND (s.OwnerID = $2 OR s.ListID IN (SELECT p.ListID FROM system_acl_permissions(format(
    'UserID = %L OR UserID IN (SELECT GroupID FROM FTBFlatGroupMembership WHERE UserID = %L)', $2, $2)) p WHERE p.TypeView))
$$;
GO
CREATE FUNCTION ffn_AddableTypeIDs(objecttype integer, userid uuid, systemownerid uuid) RETURNS SETOF uuid
LANGUAGE sql STABLE AS $$
  SELECT s.ObjectID FROM FTBObjectSecurity s
  WHERE s.ObjectType = $1 AND (s.OwnerID = $2 OR s.ListID IN (SELECT p.ListID FROM system_acl_permissions(format(
    'UserID = %L OR UserID IN (SELECT GroupID FROM FTBFlatGroupMembership WHERE UserID = %L)', $2, $2)) p WHERE p.TypeAdd))
$$;
GO
-- Check-out (CheckOut.cs): who holds a document and since when, with the version checked out, its
-- working version (read by position: column 4) and its number; who holds a version or its working
-- version; what a user holds (every user, for the empty id), with the number of the version checked
-- out. The names are those of the system database's users.
CREATE FUNCTION ffn_GetCheckedOutInfo(documentid uuid) RETURNS TABLE (DistinguishedName varchar, CheckedOutTime timestamp,
  UserID uuid, VersionID uuid, CheckedOutVersionID uuid, MajorVersion integer, MinorVersion integer)
LANGUAGE sql STABLE AS $$
  SELECT u.DistinguishedName, c.CheckedOutTime, c.UserID, c.VersionID, c.CheckedOutVersionID, v.MajorVersion, v.MinorVersion
  FROM FTBCheckout c LEFT JOIN fortissystem.FTBUser u ON u.UserID = c.UserID LEFT JOIN FTBDocumentVersion v ON v.VersionID = c.VersionID
  WHERE c.DocumentID = $1
$$;
GO
CREATE FUNCTION ffn_GetCheckedOutUserName(versionid uuid) RETURNS SETOF varchar
LANGUAGE sql STABLE AS $$
  SELECT u.DistinguishedName FROM FTBCheckout c JOIN fortissystem.FTBUser u ON u.UserID = c.UserID WHERE $1 IN (c.VersionID, c.CheckedOutVersionID)
$$;
GO
CREATE FUNCTION fsp_GetCheckedOutData(userid uuid)
RETURNS TABLE (DocumentID uuid, VersionID uuid, Name varchar, TypeID uuid, FolderID uuid, CheckedOutTime timestamp, CheckedOutLocation varchar,
  CheckedOutVersionID uuid, MajorVersion integer, MinorVersion integer, Master boolean, DistinguishedName varchar)
LANGUAGE sql STABLE AS $$
  SELECT d.DocumentID, c.VersionID, d.Name, d.TypeID, d.FolderID, c.CheckedOutTime, c.CheckedOutLocation,
    c.CheckedOutVersionID, v.MajorVersion, v.MinorVersion, v.Master, u.DistinguishedName
  FROM FTBCheckout c JOIN FTBDocument d ON d.DocumentID = c.DocumentID LEFT JOIN FTBDocumentVersion v ON v.VersionID = c.VersionID
  LEFT JOIN fortissystem.FTBUser u ON u.UserID = c.UserID
  WHERE c.UserID = $1 OR $1 = '00000000-0000-0000-0000-000000000000'
$$;
GO
-- Documents (Document.8.cs): the master versions in a folder, the type of a version, the number
-- of documents of a type.
CREATE FUNCTION fsp_GetLatestVersionIDs(containerid uuid) RETURNS SETOF uuid
LANGUAGE sql STABLE AS $$
  SELECT v.VersionID FROM FTBDocument d JOIN FTBDocumentVersion v ON v.DocumentID = d.DocumentID
  WHERE d.FolderID = $1 AND v.Master AND NOT coalesce(v.MarkedAsDeleted, false)
$$;
GO
CREATE FUNCTION fsp_GetDocumentTypeInfo(versionid uuid, OUT typeid uuid)
LANGUAGE sql STABLE AS $$
  SELECT d.TypeID FROM FTBDocumentVersion v JOIN FTBDocument d ON d.DocumentID = v.DocumentID WHERE v.VersionID = $1
$$;
GO
CREATE FUNCTION fsp_GetDocumentTypeCount(typeid uuid) RETURNS integer
LANGUAGE sql STABLE AS $$
  SELECT count(*)::integer FROM FTBDocument d WHERE d.TypeID = $1
$$;
GO
-- Users (SysUserglclassObjectAccess.cs): user id from a user name or directory object guid, and
-- user name from id; null when there is none. Names match without regard to case.
CREATE FUNCTION fsp_GetUserIDFromName(username varchar, OUT userid uuid)
LANGUAGE sql STABLE AS $$
  SELECT u.UserID FROM FTBUser u WHERE lower(u.DomainUserName) = lower($1) LIMIT 1
$$;
GO
CREATE FUNCTION fsp_GetUserIDFromObjectGuid(objectguid varchar, OUT userid uuid)
LANGUAGE sql STABLE AS $$
  SELECT u.UserID FROM FTBUser u WHERE lower(u.ObjectGuid) = lower($1) LIMIT 1
$$;
GO
CREATE FUNCTION fsp_GetUserNameFromID(userid uuid, OUT username varchar)
LANGUAGE sql STABLE AS $$
  SELECT u.DomainUserName FROM FTBUser u WHERE u.UserID = $1
$$;
GO
-- Types (FortisType.cs): four result sets, in this order: the type, its fields, their field
-- groups, its related documents. Each is returned as a cursor, which the provider fetches.
CREATE FUNCTION fsp_GetTypeInfo(typeid uuid) RETURNS SETOF refcursor
LANGUAGE plpgsql AS $$
DECLARE
  c1 refcursor; c2 refcursor; c3 refcursor; c4 refcursor;
BEGIN
  OPEN c1 FOR SELECT * FROM FTBType t WHERE t.TypeID = $1;
  RETURN NEXT c1;
  OPEN c2 FOR SELECT * FROM FTBField f WHERE f.TypeID = $1 ORDER BY f.Position;
  RETURN NEXT c2;
  OPEN c3 FOR SELECT * FROM FTBFieldGroup g WHERE g.FieldGroupID IN (SELECT f.FieldGroupID FROM FTBField f WHERE f.TypeID = $1);
  RETURN NEXT c3;
  OPEN c4 FOR SELECT * FROM FTBRelatedDocuments r WHERE r.TypeID = $1;
  RETURN NEXT c4;
END
$$;
GO

-- The preferences a user may set (UsersPreferences): the id, name and default value of each and, for
-- those the client bounds, the lowest and highest value.
CREATE TABLE FTBPreference (
  PreferenceID uuid NOT NULL,
  Name varchar,
  DefaultValue varchar,
  MinValue varchar,
  MaxValue varchar,
  PRIMARY KEY (PreferenceID)
);
GO
INSERT INTO FTBPreference (PreferenceID, Name, DefaultValue, MinValue, MaxValue) VALUES
  ('ae92312a-f4be-4d65-aa33-50619184e773', 'homeLocation', '', NULL, NULL),
  ('506309d0-a08a-4ae1-8039-1bbea2a71262', 'resultPaneCount', '25', '1', '500'),
  ('8f884fbb-4bc3-47d7-9346-624945d21cc2', 'showToolTips', 'False', NULL, NULL),
  ('7b1df5c4-ce3f-4f39-b5dd-b96165955db5', 'documentInitialSize', '0', '0', '3'),
  ('f628c4a9-3ba3-423d-9f52-bd59a93074e6', 'documentThumbnailSize', '1', '0', '3'),
  ('09b868d6-992a-4692-ba01-d22f3ddf01f5', 'pageDocumentBy', '0', '0', '1'),
  ('6e8f4440-70e2-41f3-a210-30c48e7d6c37', 'theme', '', NULL, NULL),
  ('dd07e91c-1c64-4a08-b5aa-74291755402c', 'highlightHits', 'False', NULL, NULL),
  ('1054df2f-6594-41ec-be84-1c49f0afcf8e', 'ocrLanguage', 'English', NULL, NULL),
  ('faf17ec5-841a-4ab4-91f3-60c81d57fe9e', 'mailDocsAsLinks', 'False', NULL, NULL),
  ('af052e5a-e20a-4d61-b7e6-9b9bbb5ae6e0', 'mailFormat', '0', NULL, NULL),
  ('5a7fe9ea-6a40-4bec-976a-3e12cc571f6f', 'queryMultipleValues', 'False', NULL, NULL),
  ('0aefdc92-e239-4b4a-b063-663f047f8e8e', 'openDocInTabOrWindow', '0', NULL, NULL),
  ('87bd7048-0eee-42b4-b9ee-84584a04fbc5', 'enterSaveOnLastField', 'False', NULL, NULL),
  ('8fe5a9d7-53be-4a0a-b2ee-b01427673ec6', 'nextDocumentOnSave', 'False', NULL, NULL),
  ('4bd8fbcd-c896-4d0c-8bd6-2e17e4117dfc', 'disableSilverlightPrinting', 'False', NULL, NULL),
  ('c663a629-3568-4899-870f-6dd8b1febd16', 'promptOnExit', 'False', NULL, NULL),
  ('e82dd935-9b9d-4284-a872-f636e5688e19', 'enableResultMouseover', 'False', NULL, NULL),
  ('214576e4-7d81-4761-b114-d32061fa54d6', 'pinNavigationPanel', 'False', NULL, NULL),
  ('1f1ee24e-69f2-424d-98ee-fe0638bd731a', 'mailAttachDocuments', 'False', NULL, NULL),
  ('aef5e235-8216-4454-bbf0-e7786b017d8f', 'mailIncludeIndexData', 'False', NULL, NULL),
  ('bd7651c7-0bbd-4f9d-a882-e35f82e47faf', 'mailEncryptDocuments', 'False', NULL, NULL),
  ('9fec5e74-65f8-4249-a54a-02822cbc1fec', 'IncludeDateAndTime', 'False', NULL, NULL),
  ('78563b82-3428-4b84-a060-3e44bb7988dd', 'SignatureFileName', '', NULL, NULL),
  ('20916535-4dff-4daf-b7e9-298d40165715', 'gridColumnOrder_DateCreated', '0', NULL, NULL),
  ('21fa8355-103f-4122-abb6-e83b9a3e4076', 'gridColumnOrder_DateModified', '0', NULL, NULL),
  ('3286f94c-fe3d-4c7f-9fa7-38f1349a6b96', 'gridColumnOrder_Description', '0', NULL, NULL),
  ('109314a0-ce1a-432e-9115-d5a33f87d7a1', 'gridColumnOrder_ID', '0', NULL, NULL),
  ('be32a534-8da5-468a-aa77-de0cf1aec42c', 'gridColumnOrder_Name', '0', NULL, NULL),
  ('15a3c4c2-6f55-4dfe-9c9e-698fbcdc1c7f', 'gridColumnOrder_CheckedOutBy', '0', NULL, NULL),
  ('19e93191-f798-45b5-adb1-b88da472aa86', 'gridColumnOrder_DocumentID', '0', NULL, NULL),
  ('caa4faf8-fab3-4c20-8785-f8aea96e92fa', 'gridColumnOrder_FolderID', '0', NULL, NULL),
  ('f179021d-1eaf-43fe-a9a2-b047e9925a98', 'gridColumnOrder_PageCount', '0', NULL, NULL),
  ('d1eeae6f-6b9e-47ef-b6ec-381d6a825100', 'gridColumnOrder_Version', '0', NULL, NULL),
  ('fc5e5622-7a5f-4df7-9383-4629ac83b041', 'mailEncryptPassword', NULL, NULL, NULL);
GO
-- The preferences of a user: every preference with the value of the user, or null where none is set.
CREATE FUNCTION fsp_GetUserPreferences(userid uuid)
RETURNS TABLE ("PreferenceID" uuid, "Name" varchar, "Value" varchar, "DefaultValue" varchar, "MinValue" varchar, "MaxValue" varchar)
LANGUAGE sql STABLE AS $$
  SELECT p.PreferenceID, p.Name, u.Value, p.DefaultValue, p.MinValue, p.MaxValue
  FROM FTBPreference p LEFT JOIN FTBUsersPreferences u ON u.PreferenceID = p.PreferenceID AND u.UserID = $1
$$;
GO

-- The types that use a data dictionary field (RWFortisType.GetFieldUsage): those with a field of
-- ddfieldid and, when fieldid is not empty, that field among them.
CREATE FUNCTION fsp_GetFieldTypes(fieldid uuid, ddfieldid uuid)
RETURNS TABLE ("TypeID" uuid, "Name" varchar, "Description" varchar, "Attributes" integer)
LANGUAGE sql STABLE AS $$
  SELECT DISTINCT t.TypeID, t.Name, t.Description, t.Attributes FROM FTBType t JOIN FTBField f ON f.TypeID = t.TypeID
  WHERE f.DDFieldID = $2 AND ($1 = '00000000-0000-0000-0000-000000000000' OR f.FieldID = $1)
  ORDER BY t.Name
$$;
GO
-- The records of a table or view that a user may see (DataAccessBase.GetRecordsViaStoredProc and
-- GetCountViaStoredProc): the select, where and suffix (ORDER BY) fragments the code writes, with
-- the rows whose security column is not among the objects the user may view (ffn_Viewable*IDs
-- for the object type) left out, unless reqperm is 0 (an administrator), and, with the check-out
-- filter, the working copies that other users have checked out. With a count view name,
-- doccount is the number of such rows in that view. The rows are returned as a cursor.
CREATE FUNCTION fsp_GetRecords("select" text, "where" text, suffix text, securitycolumn text, reqperm text, type text,
  userid text, systemownerid text, checkoutfilter integer, countviewname text, OUT doccount bigint, OUT records refcursor)
LANGUAGE plpgsql AS $$
DECLARE
  condition text := coalesce($2, '');
BEGIN
  IF $5::integer <> 0 THEN
    condition := condition || CASE WHEN condition ~* '^\s*WHERE' THEN ' AND ' ELSE ' WHERE ' END || $4 || ' IN (SELECT '
      || CASE $6::integer WHEN 1 THEN CASE WHEN $5::integer & 2 <> 0 THEN 'ffn_AddableTypeIDs' ELSE 'ffn_ViewableTypeIDs' END
           WHEN 4 THEN 'ffn_ViewableQueryIDs' WHEN 5 THEN 'ffn_ViewableDocumentIDs' ELSE 'ffn_ViewableFolderIDs' END
      || '($1, $2, $3))';
  END IF;
  -- The check-out filter: a checked-out working copy is seen only by the user who holds it.
  IF $9 <> 0 THEN
    condition := condition || CASE WHEN condition ~* '^\s*WHERE' THEN ' AND ' ELSE ' WHERE ' END || $4
      || ' NOT IN (SELECT c.CheckedOutVersionID FROM FTBCheckout c WHERE c.CheckedOutVersionID IS NOT NULL AND c.UserID <> $2)';
  END IF;
  IF coalesce($10, '') <> '' THEN
    EXECUTE 'SELECT count(*) FROM ' || $10 || ' ' || condition INTO doccount
      USING $6::integer, btrim($7, '''')::uuid, btrim($8, '''')::uuid;
  END IF;
  OPEN records FOR EXECUTE $1 || ' ' || condition || ' ' || coalesce($3, '')
    USING $6::integer, btrim($7, '''')::uuid, btrim($8, '''')::uuid;
END
$$;
GO

-- The documents of a type that a query finds (DataAccessBase.GetQueryRecordsViaStoredProc): the
-- select, where and sort fragments that Query writes, in the search folder (folderid; with
-- searchsubfolders also in the folders below it; all folders when empty), leaving out, unless
-- reqperm is 0, the versions the user may not view and those in containers (objecttype: folders
-- or inboxes) the user may not view, and, with the check-out filter, the working copies that
-- other users have checked out. A row limit (the TOP the select starts with, which the provider
-- writes as LIMIT after it) applies to the whole statement. doccount counts the rows in the
-- count view; outputsql is the statement run. The rows are returned as a cursor.
CREATE FUNCTION fsp_GetQueryTypeRecords("select" text, "where" text, sort text, folderid text, searchsubfolders text, reqperm text,
  securitycolumn text, objecttype text, userid text, systemownerid text, checkoutfilter text, countviewname text,
  OUT doccount bigint, OUT outputsql text, OUT records refcursor)
LANGUAGE plpgsql AS $$
DECLARE
  condition text := coalesce($2, '');
  selection text := regexp_replace($1, '\s+LIMIT\s+\d+\s*$', '', 'i');
  rowlimit text := coalesce(substring($1 from '(?i)\s+LIMIT\s+\d+\s*$'), '');
BEGIN
  IF coalesce($4, '') <> '' THEN
    condition := condition || CASE WHEN condition ~* '^\s*WHERE' THEN ' AND ' ELSE ' WHERE ' END || CASE WHEN $5 = '1'
      THEN 'FolderID IN (WITH RECURSIVE f AS (SELECT ContainerID FROM FTBContainer WHERE ContainerID = ' || quote_literal($4)
        || '::uuid UNION ALL SELECT c.ContainerID FROM FTBContainer c JOIN f ON c.ParentID = f.ContainerID) SELECT ContainerID FROM f)'
      ELSE 'FolderID = ' || quote_literal($4) || '::uuid' END;
  END IF;
  IF $6 <> '0' THEN
    condition := condition || CASE WHEN condition ~* '^\s*WHERE' THEN ' AND ' ELSE ' WHERE ' END || $7
      || ' IN (SELECT ffn_ViewableDocumentIDs(5, $2, $3)) AND FolderID IN (SELECT ffn_ViewableFolderIDs($1, $2, $3))';
  END IF;
  IF $11 = '1' THEN
    condition := condition || CASE WHEN condition ~* '^\s*WHERE' THEN ' AND ' ELSE ' WHERE ' END || $7
      || ' NOT IN (SELECT c.CheckedOutVersionID FROM FTBCheckout c WHERE c.CheckedOutVersionID IS NOT NULL AND c.UserID <> $2)';
  END IF;
  IF coalesce($12, '') <> '' THEN
    EXECUTE 'SELECT count(*) FROM ' || $12 || ' ' || condition INTO doccount
      USING $8::integer, btrim($9, '''')::uuid, btrim($10, '''')::uuid;
  END IF;
  outputsql := selection || ' ' || condition || ' ' || coalesce($3, '') || rowlimit;
  OPEN records FOR EXECUTE outputsql USING $8::integer, btrim($9, '''')::uuid, btrim($10, '''')::uuid;
END
$$;
GO

-- The audit events (FTBEventName), one per AuditEvent value, numbered as the enum: Auditing refuses
-- an event that is not listed. None has a setting row (FTBEventSetting), so none is recorded
-- until an administrator enables it.
INSERT INTO FTBEventName (EventNameID, EventName, EventPosition, EventGroupName, DatabaseSpecific, MayBeDisabled, ReasonCodeSettingAvailable)
SELECT id, name, pos, 'System', false, true, false FROM (VALUES
  (0, 'Add', 0),
  (1, 'AdminEventAuthenticationFailure', 1),
  (2, 'AdminEventUpdate', 2),
  (3, 'AuditReportRun', 3),
  (4, 'CreateDatabaseAudit', 4),
  (5, 'CreateInbox', 5),
  (6, 'CreateQuery', 6),
  (7, 'CreateQueryTaskSchedule', 7),
  (8, 'Created', 8),
  (9, 'DataDictionaryCreate', 9),
  (10, 'DataDictionaryDelete', 10),
  (11, 'DataDictionaryUpdate', 11),
  (12, 'Delete', 12),
  (13, 'DeleteDatabaseAudit', 13),
  (14, 'DeleteFolder', 14),
  (15, 'DeleteInbox', 15),
  (16, 'FolderUpdate', 16),
  (17, 'InboxUpdate', 17),
  (18, 'Indexed', 18),
  (19, 'Modify', 19),
  (20, 'OutputDocument', 20),
  (21, 'PrintDocument', 21),
  (22, 'PropertyChanged', 22),
  (23, 'SessionTimeout', 23),
  (24, 'SystemTypeTypeAdd', 24),
  (25, 'SystemTypeTypeDelete', 25),
  (26, 'SystemTypeTypeModify', 26),
  (27, 'UpdateDatabaseAudit', 27),
  (28, 'UpdateProcess', 28),
  (29, 'UpdateQuery', 29),
  (30, 'UpdateQueryTaskSchedule', 30),
  (31, 'eCreateContainer', 31),
  (32, 'eStartProjectContainer', 32),
  (33, 'ActionConditionCreate', 33),
  (34, 'ActionConditionDelete', 34),
  (35, 'ActionConditionUpdate', 35),
  (36, 'ActionCreated', 36),
  (37, 'ActionDeleted', 37),
  (38, 'ActionModified', 38),
  (39, 'AddActionToHistory', 39),
  (40, 'CreatedActionTemplateSettings', 40),
  (41, 'DeleteActionFromHistory', 41),
  (42, 'DeletedActionTemplateSettings', 42),
  (43, 'EmailActionCreated', 43),
  (44, 'EmailActionDeleted', 44),
  (45, 'EmailActionModified', 45),
  (46, 'FormItFormCreate', 46),
  (47, 'FormItFormDelete', 47),
  (48, 'FormItFormUpdate', 48),
  (49, 'InternetShortcutCreate', 49),
  (50, 'InternetShortcutDelete', 50),
  (51, 'InternetShortcutURLModify', 51),
  (52, 'ModifiedActionTemplateSettings', 52),
  (53, 'OutOfTheOfficeUserModified', 53),
  (54, 'ProcessModified', 54),
  (55, 'ScheduleCreate', 55),
  (56, 'ScheduleDelete', 56),
  (57, 'ScheduleUpdate', 57),
  (58, 'ScheduledProcessCreate', 58),
  (59, 'ScheduledProcessDelete', 59),
  (60, 'ScheduledProcessManuallyStart', 60),
  (61, 'ScheduledProcessUpdate', 61),
  (62, 'ScheduledStepCreate', 62),
  (63, 'ScheduledStepDelete', 63),
  (64, 'ScheduledStepExecution', 64),
  (65, 'ScheduledStepUpdate', 65),
  (66, 'UpdateActionInHistory', 66),
  (67, 'UserActionButtonClick', 67),
  (68, 'UserEmailObjectCreate', 68),
  (69, 'UserEmailObjectDelete', 69),
  (70, 'UserEmailObjectUpdate', 70),
  (71, 'UserProcessCreate', 71),
  (72, 'UserProcessDelete', 72),
  (73, 'UserProcessModify', 73),
  (74, 'UserRoleCreate', 74),
  (75, 'UserRoleDelete', 75),
  (76, 'UserRoleUpdate', 76),
  (77, 'UserStepCreate', 77),
  (78, 'UserStepDelete', 78),
  (79, 'UserStepDocTypeModify', 79),
  (80, 'WorkflowActionCreated', 80),
  (81, 'WorkflowActionDeleted', 81),
  (82, 'WorkflowActionModified', 82),
  (83, 'DisplayFolder', 83),
  (84, 'DisplayInbox', 84),
  (85, 'FileMove', 85),
  (86, 'PurgingVersion', 86),
  (87, 'CHANGE_ACL', 87),
  (88, 'CHANGE_VALUES', 88),
  (89, 'QueryCopy', 89),
  (90, 'QueryPurge', 90),
  (91, 'QueryRun', 91),
  (92, 'ProcessRuleCopy', 92),
  (93, 'ProcessRulePurge', 93),
  (94, 'ProcessRuleRun', 94),
  (95, 'CreateBatchImport', 95),
  (96, 'ModifyBatchImport', 96),
  (97, 'DeleteBatchImport', 97),
  (98, 'ObjectFeatureAccessSystemRoleCreated', 98),
  (99, 'ObjectFeatureAccessSystemRoleDeleted', 99),
  (100, 'ObjectFeatureAccessSystemRolePropertiesChanged', 100),
  (101, 'ObjectFeatureAccessDatabaseRoleCreated', 101),
  (102, 'ObjectFeatureAccessDatabaseRoleDeleted', 102),
  (103, 'ObjectFeatureAccessDatabaseRolePropertiesChanged', 103),
  (104, 'DocumentBurnRedactions', 104),
  (105, 'DocumentAttributesEdited', 105),
  (106, 'DocumentCheckOut', 106),
  (107, 'DocumentCheckIn', 107),
  (108, 'DocumentUndoCheckOut', 108)
) AS e (id, name, pos);
GO
-- SQL Server updates a view that joins tables when the columns set come from one of them, and
-- the OAL updates the index values and dates of a document through the view of its type
-- (TypedObjectBase.updateUsingView); PostgreSQL does not. Each view made after this script gets an
-- INSTEAD OF UPDATE trigger, where PostgreSQL cannot update it itself, that writes each changed
-- column to the table it comes from (a column named Table.Column to that table, another to the
-- first table of the view that has it), in the row of the VersionID of the view row (else
-- DocumentID, else ContainerID, else ListID). So does fvw_ACL, made before, through which ACL.Set
-- saves a security policy.
CREATE OR REPLACE FUNCTION ffn_UpdateThroughView() RETURNS trigger LANGUAGE plpgsql AS $$
DECLARE
  c record;
  tbl text;
  col text;
  k text;
  n jsonb := to_jsonb(NEW);
  o jsonb := to_jsonb(OLD);
BEGIN
  FOR c IN SELECT e.key FROM jsonb_each(n) e WHERE n -> e.key IS DISTINCT FROM o -> e.key LOOP
    IF position('.' IN c.key) > 0 THEN
      tbl := split_part(c.key, '.', 1);
      col := split_part(c.key, '.', 2);
    ELSE
      col := c.key;
      SELECT u.table_name INTO tbl FROM information_schema.view_column_usage u
        WHERE u.view_schema = TG_TABLE_SCHEMA AND u.view_name = TG_TABLE_NAME AND u.table_schema = TG_TABLE_SCHEMA AND u.column_name = col LIMIT 1;
    END IF;
    SELECT i.column_name INTO k FROM information_schema.columns i
      WHERE i.table_schema = TG_TABLE_SCHEMA AND i.table_name = tbl AND i.column_name IN ('versionid', 'documentid', 'containerid', 'listid') AND n ? i.column_name
      ORDER BY position(i.column_name IN 'versionid documentid containerid listid') LIMIT 1;
    IF k IS NOT NULL THEN
      EXECUTE format('UPDATE %I SET %I = ($1).%I WHERE %I = ($2).%I', tbl, col, c.key, k, k) USING NEW, OLD;
    END IF;
  END LOOP;
  RETURN NEW;
END
$$;
GO
CREATE OR REPLACE FUNCTION ffn_AddViewUpdateTrigger() RETURNS event_trigger LANGUAGE plpgsql AS $$
DECLARE
  v record;
BEGIN
  FOR v IN SELECT d.object_identity FROM pg_event_trigger_ddl_commands() d JOIN information_schema.views w
      ON w.table_schema = d.schema_name AND quote_ident(w.table_schema) || '.' || quote_ident(w.table_name) = d.object_identity
    WHERE d.command_tag = 'CREATE VIEW' AND w.is_updatable = 'NO' LOOP
    EXECUTE format('CREATE OR REPLACE TRIGGER updatethroughview INSTEAD OF UPDATE ON %s FOR EACH ROW EXECUTE FUNCTION ffn_UpdateThroughView()', v.object_identity);
  END LOOP;
END
$$;
GO
CREATE TRIGGER updatethroughview INSTEAD OF UPDATE ON fvw_ACL FOR EACH ROW EXECUTE FUNCTION ffn_UpdateThroughView();
GO
CREATE EVENT TRIGGER addviewupdatetrigger ON ddl_command_end WHEN TAG IN ('CREATE VIEW') EXECUTE FUNCTION ffn_AddViewUpdateTrigger();
GO
