#!/bin/bash
# Starts a private PostgreSQL cluster (the stand-in for SQL Server) on 127.0.0.1 for a run and
# loads the FortisBlue system database: 016_DORLERIA/Sql/DOCUMENTDBSCRIPT.SQL (without its GO
# lines), then 016_DORLERIA/Sql/SystemDatabase.sql, and the inbox and auditing databases.
#   run/db.sh [run-folder]        start (run folder: argument, else FORTIS_RUN_DIR)
#   run/db.sh stop [run-folder]   stop
# Port: FORTIS_DB_PORT (default 55432). Database name: FORTIS_DB_NAME (default fortissystem).
# Prints the Npgsql connection string on stdout; state and log stay under the run folder.
# Prepared transactions stand in for the distributed transactions (MSDTC) of a TransactionScope
# that spans the system database and a document database.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
action=start
if [ "$1" = stop ]; then action=stop; shift; fi
dir=${1:-$FORTIS_RUN_DIR}
port=${FORTIS_DB_PORT:-55432}
name=${FORTIS_DB_NAME:-fortissystem}
if [ -z "$dir" ]; then echo "usage: $0 [stop] <run-folder>  (or set FORTIS_RUN_DIR)" >&2; exit 2; fi
case "$(cd "$(dirname "$dir")" 2>/dev/null && pwd)/" in "$root"/*) echo "$0: the run folder must be outside the source tree" >&2; exit 2;; esac

bin=$(pg_config --bindir 2>/dev/null)
[ -x "$bin/initdb" ] || bin=/usr/lib/postgresql/15/bin
# initdb and pg_ctl refuse to run as root: run them as postgres, which owns the run folder.
if [ "$(id -u)" = 0 ]; then as="runuser -u postgres --"; else as=""; fi
mkdir -p "$dir"
dir=$(cd "$dir" && pwd)
[ "$(id -u)" = 0 ] && chown postgres "$dir"

if [ $action = stop ]; then
    $as "$bin/pg_ctl" -D "$dir/pgdata" -m fast stop >&2
    exit 0
fi

if [ ! -f "$dir/pgdata/PG_VERSION" ]; then
    $as "$bin/initdb" -D "$dir/pgdata" -A trust -U postgres >"$dir/initdb.log" 2>&1
    fresh=1
fi
if ! $as "$bin/pg_ctl" -D "$dir/pgdata" status >/dev/null 2>&1; then
    $as "$bin/pg_ctl" -D "$dir/pgdata" -w -o "-p $port -k $dir -c listen_addresses=127.0.0.1 -c max_prepared_transactions=64" -l "$dir/postgres.log" start >&2
fi
if [ -n "$fresh" ]; then
    psql -q -X -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres -d postgres -c "CREATE DATABASE $name" >&2
    grep -v '^GO$' "$root/016_DORLERIA/Sql/DOCUMENTDBSCRIPT.SQL" | psql -q -X -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres -d "$name" >&2
    psql -q -X -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres -d "$name" -f "$root/016_DORLERIA/Sql/SystemDatabase.sql" >&2
    # the inbox and auditing databases that SystemDatabase.sql registers, each holding its own row
    for db in "fortisinbox 2e1785d6-fecd-45da-838a-ac1c4c6fcf9e Inboxes" "fortisauditing bdb3d577-f250-475c-9e71-592d156a6c74 Auditing"; do
        set -- $db
        psql -q -X -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres -d postgres -c "CREATE DATABASE $1" >&2
        grep -v '^GO$' "$root/016_DORLERIA/Sql/DOCUMENTDBSCRIPT.SQL" | psql -q -X -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres -d "$1" >&2
        psql -q -X -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres -d "$1" -c "INSERT INTO FTBDatabase (DbID, Name, Version, Flags) VALUES ('$2', '$3', '', 0)" >&2
    done
    # the inbox database's top-level inbox (no parent, owned by the system user): the inboxes are made and listed under it
    psql -q -X -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres -d fortisinbox -c "INSERT INTO FTBContainer (ContainerID, TypeID, ParentID, OwnerID, Attributes, MarkedAsDeleted, Name, DateCreated, DateModified, Description) VALUES (gen_random_uuid(), '00000000-0000-0000-0000-000000000000', '00000000-0000-0000-0000-000000000000', 'c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', 0, false, 'Inboxes', now() AT TIME ZONE 'utc', now() AT TIME ZONE 'utc', '')" >&2
fi
echo "Host=127.0.0.1;Port=$port;Username=postgres;Database=$name"
