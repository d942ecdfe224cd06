-- FortisBlue system database, in SQL that PostgreSQL runs. run/db.sh loads DOCUMENTDBSCRIPT.SQL
-- first (the tables every database has, and the T-SQL compatibility functions), then this file.
-- Names are unquoted, so PostgreSQL keeps them in lower case; the PostgreSql provider
-- (stubs/PostgreSql) lower-cases the quoted names the code sends, so they match.

-- Session tokens (Authentication.cs). Expiration is the inactivity timeout in seconds;
-- CreationDate and LastActivity are UTC. GroupID is the reserved-licence group, Guid.Empty for
-- a concurrent seat.
CREATE TABLE FTBAuthentication (
  TokenID varchar(128) NOT NULL PRIMARY KEY,
  ProductID varchar(50) NOT NULL,
  SessionID varchar(128) NOT NULL,
  DomainUserName varchar(256) COLLATE nocase NOT NULL,
  CreationDate timestamp NOT NULL,
  LastActivity timestamp NOT NULL,
  Expiration integer NOT NULL,
  GroupID uuid NOT NULL
);

CREATE FUNCTION fsp_SetNewToken(token varchar, productid varchar, sessionid varchar, username varchar, timeout integer, groupid varchar)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO FTBAuthentication (TokenID, ProductID, SessionID, DomainUserName, CreationDate, LastActivity, Expiration, GroupID)
  VALUES ($1, $2, $3, $4, now() AT TIME ZONE 'utc', now() AT TIME ZONE 'utc', $5, $6::uuid)
$$;

-- The token is valid when it was issued for this product, session and user, has not been idle
-- longer than inactivity seconds and is not older than session minutes. A valid token's
-- LastActivity is renewed and the token returned in tokenID; otherwise null. Limits of 0, as a
-- logout passes them, end the token at once: it is deleted.
CREATE FUNCTION fsp_EvaluateToken(token varchar, productid varchar, sessionid varchar, username varchar, inactivity integer, session integer, OUT tokenID varchar)
LANGUAGE sql AS $$
  DELETE FROM FTBAuthentication a
  WHERE a.TokenID = $1 AND a.ProductID = $2 AND a.SessionID = $3 AND a.DomainUserName = $4 AND ($5 = 0 OR $6 = 0);
  UPDATE FTBAuthentication a SET LastActivity = now() AT TIME ZONE 'utc'
  WHERE a.TokenID = $1 AND a.ProductID = $2 AND a.SessionID = $3 AND a.DomainUserName = $4
    AND datediff('second', a.LastActivity, now() AT TIME ZONE 'utc') <= $5
    AND datediff('minute', a.CreationDate, now() AT TIME ZONE 'utc') <= $6
  RETURNING a.TokenID
$$;

CREATE FUNCTION fsp_DeleteToken(token varchar, productid varchar, sessionid varchar, username varchar)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM FTBAuthentication a
  WHERE a.TokenID = $1 AND a.ProductID = $2 AND a.SessionID = $3 AND a.DomainUserName = $4
$$;

-- tokenID: the user's live token for this product and session, if any; licensecount: how many
-- tokens the user holds, whatever their product or session.
CREATE FUNCTION fsp_FindExistingToken(token varchar, productid varchar, sessionid varchar, username varchar, inactivity integer, session integer DEFAULT 0,
  OUT tokenID varchar, OUT licensecount integer)
LANGUAGE sql AS $$
  SELECT (SELECT a.TokenID FROM FTBAuthentication a
          WHERE a.ProductID = $2 AND a.SessionID = $3 AND a.DomainUserName = $4
            AND ($5 = 0 OR datediff('second', a.LastActivity, now() AT TIME ZONE 'utc') <= $5)
            AND ($6 = 0 OR datediff('minute', a.CreationDate, now() AT TIME ZONE 'utc') <= $6)
          ORDER BY a.LastActivity DESC LIMIT 1),
         (SELECT count(*)::integer FROM FTBAuthentication a WHERE a.DomainUserName = $4)
$$;

-- Document databases (Database.cs, UserGrp.cs): those a user may use, with their display name and
-- online status; those a user administers; the users who belong to a database user or admin group.
CREATE FUNCTION ffn_DatabaseGroupAccess(userid uuid) RETURNS TABLE (DbID uuid, Name varchar, Status integer)
LANGUAGE sql STABLE AS $$
  SELECT d.DbID, d.Name, d.Online FROM FTBSysDatabase d
  WHERE d.UserDB = 1 AND (d.DBUser = $1 OR d.DBAdmin = $1
    OR d.DBUser IN (SELECT m.GroupID FROM FTBFlatGroupMembership m WHERE m.UserID = $1)
    OR d.DBAdmin IN (SELECT m.GroupID FROM FTBFlatGroupMembership m WHERE m.UserID = $1))
$$;

CREATE FUNCTION ffn_DatabaseAdminGroupAccess(userid uuid) RETURNS SETOF uuid
LANGUAGE sql STABLE AS $$
  SELECT d.DbID FROM FTBSysDatabase d
  WHERE d.UserDB = 1 AND (d.DBAdmin = $1 OR d.DBAdmin IN (SELECT m.GroupID FROM FTBFlatGroupMembership m WHERE m.UserID = $1))
$$;

CREATE FUNCTION ffn_DatabaseAccessList(dbuserid uuid, dbadminid uuid) RETURNS SETOF uuid
LANGUAGE sql STABLE AS $$
  SELECT DISTINCT m.UserID FROM FTBFlatGroupMembership m WHERE m.GroupID IN ($1, $2)
$$;

-- Feature access (FeatureAccess.cs): the system roles and the database roles of a user, held
-- directly or through a group, ordered so that the rows of one role follow each other.
CREATE FUNCTION fsp_GetUsersRoleMembership(userid uuid) RETURNS TABLE (RoleID uuid, UserID uuid)
LANGUAGE sql STABLE AS $$
  SELECT r.RoleID, r.UserID FROM FTBUserRoles r
  WHERE r.UserID = $1 OR r.UserID IN (SELECT m.GroupID FROM FTBFlatGroupMembership m WHERE m.UserID = $1)
  ORDER BY r.RoleID
$$;

CREATE FUNCTION fsp_GetUsersDBRoleMembership(userid uuid) RETURNS TABLE (DatabaseID uuid, RoleID uuid, UserID uuid)
LANGUAGE sql STABLE AS $$
  SELECT r.DatabaseID, r.RoleID, r.UserID FROM FTBUserDBRoles r
  WHERE r.UserID = $1 OR r.UserID IN (SELECT m.GroupID FROM FTBFlatGroupMembership m WHERE m.UserID = $1)
  ORDER BY r.DatabaseID, r.RoleID
$$;

-- Saved settings (SavedSettings.cs), in the column order the caller reads: ScheduleID is the
-- schedule of the setting, null when it has none.
CREATE FUNCTION fsp_GetSavedSetting()
RETURNS TABLE (ID uuid, OwnerID uuid, Description varchar, SettingType integer, SettingSubType integer, DateCreated timestamp,
  DateModified timestamp, "timestamp" bytea, ScheduleID uuid, Name varchar, SettingObject bytea)
LANGUAGE sql STABLE AS $$
  SELECT s.ID, s.OwnerID, s.Description, s.SettingType, s.SettingSubType, s.DateCreated, s.DateModified, s.Timestamp,
    (SELECT c.ID FROM FTBSchedule c WHERE c.SettingId = s.ID LIMIT 1), s.Name, s.SettingObject
  FROM FTBSetting s
$$;

-- Schedules (Schedule.cs): the schedules in the given status that are due at the given time,
-- each with the saved setting it runs.
CREATE FUNCTION fsp_GetScheduleToExecute("time" timestamp, status integer)
RETURNS TABLE (ID uuid, SettingId uuid, ScheduleObject bytea, NextDateTime timestamp, RunAs uuid, Status integer, Occurence integer,
  "timestamp" bytea, Description varchar, DateCreated timestamp, DateModified timestamp, Name varchar, SettingType integer,
  SettingSubType integer, SettingObject bytea, OwnerID uuid)
LANGUAGE sql STABLE AS $$
  SELECT c.ID, c.SettingId, c.ScheduleObject, c.NextDateTime, c.RunAs, c.Status, c.Occurence, c.Timestamp, c.Description,
    c.DateCreated, c.DateModified, s.Name, s.SettingType, s.SettingSubType, s.SettingObject, s.OwnerID
  FROM FTBSchedule c LEFT JOIN FTBSetting s ON s.ID = c.SettingId
  WHERE c.Status = $2 AND c.NextDateTime <= $1
$$;

-- Maintenance (Schedule.cs): PostgreSQL keeps no fragmentation figure to compare with the
-- threshold, so every FTB table is rebuilt.
CREATE FUNCTION fsp_ReindexTables(ireindexthreshold integer, breorg integer) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE t text;
BEGIN
  FOR t IN SELECT tablename FROM pg_tables WHERE schemaname = 'public' AND tablename LIKE 'ftb%' LOOP
    EXECUTE format('REINDEX TABLE %I', t);
  END LOOP;
END
$$;

-- The inbox database (InboxFactory) and the auditing database (Auditing) under their fixed ids and
-- names: every session lists the inbox database with the user's databases while it is online, and
-- audit records go to the auditing database. Their connections take the default server and
-- options; run/db.sh creates the two databases.
INSERT INTO FTBSysDatabase (DbID, DBMSName, Version, Name, DBUser, DBAdmin, DateCreated, DateModified, SvrName, Provider, Owner,
  ConnectionOptions, Description, UserDB, Online)
VALUES ('2e1785d6-fecd-45da-838a-ac1c4c6fcf9e', 'fortisinbox', '', 'Inboxes', '00000000-0000-0000-0000-000000000000',
  '00000000-0000-0000-0000-000000000000', now() AT TIME ZONE 'utc', now() AT TIME ZONE 'utc', '', 'PostgreSql', '', '', '', 0, 1),
  ('bdb3d577-f250-475c-9e71-592d156a6c74', 'fortisauditing', '', 'Auditing', '00000000-0000-0000-0000-000000000000',
  '00000000-0000-0000-0000-000000000000', now() AT TIME ZONE 'utc', now() AT TIME ZONE 'utc', '', 'PostgreSql', '', '', '', 0, 1);

-- The system user (UserGrp.SystemObjectOwnerID, "System\System"), which owns what the server
-- creates itself, and the default access list (ACL.DefaultACL) that system-level types and new
-- objects get; it grants nothing beyond what owners and administrators have.
INSERT INTO FTBUser (UserID, DistinguishedName, FriendlyName, DomainUserName, UserType, ObjectGuid, Description, EMail, DateCreated, DateModified, AccountType)
VALUES ('c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', 'System', 'System', 'SYSTEM\SYSTEM', 'System', '000000000000000000000000000000001', '', '', now() AT TIME ZONE 'utc',
  now() AT TIME ZONE 'utc', 0);
INSERT INTO FTBACL (Name, ListID, OwnerID, DateCreated, DateModified, Description)
VALUES ('Default', '93e9b73f-fbca-449f-b125-a197ef82ccd0', 'c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', now() AT TIME ZONE 'utc',
  now() AT TIME ZONE 'utc', '');
