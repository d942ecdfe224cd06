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
  DomainUserName varchar(256) NOT NULL,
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
-- longer than inactivity seconds and is not older than session minutes (0 switches a test off).
-- A valid token's LastActivity is renewed and the token returned in tokenID; otherwise null.
CREATE FUNCTION fsp_EvaluateToken(token varchar, productid varchar, sessionid varchar, username varchar, inactivity integer, session integer, OUT tokenID varchar)
LANGUAGE sql AS $$
  UPDATE FTBAuthentication a SET LastActivity = now() AT TIME ZONE 'utc'
  WHERE a.TokenID = $1 AND a.ProductID = $2 AND a.SessionID = $3 AND a.DomainUserName = $4
    AND ($5 = 0 OR datediff('second', a.LastActivity, now() AT TIME ZONE 'utc') <= $5)
    AND ($6 = 0 OR datediff('minute', a.CreationDate, now() AT TIME ZONE 'utc') <= $6)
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
