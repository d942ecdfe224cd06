#!/bin/bash
# Starts (or stops) a private slapd (Debian's slapd, ldap-utils) on 127.0.0.1 that stands in for
# the Active Directory domain of 015 DORLERIA.Lanratra: its schema has AD's user and group classes
# with sAMAccountName, objectSid and objectCategory, and its root DSE names defaultNamingContext.
#   run/ldap.sh start DIR [LDIF]   state (config, database, pid, log) under DIR; LDIF is loaded first
#   run/ldap.sh stop DIR
# DIR may also come from LDAP_DIR. LDAP_PORT (3389) and LDAP_SUFFIX (dc=fortis,dc=local, the
# domain FORTIS) may be set. On start it prints LDAPURI=..., the server for serverless LDAP:// paths.
# Needs: apt-get install -y slapd ldap-utils (DEBIAN_FRONTEND=noninteractive).
set -e
cmd=$1
dir=${2:-$LDAP_DIR}
port=${LDAP_PORT:-3389}
suffix=${LDAP_SUFFIX:-dc=fortis,dc=local}
[ -n "$cmd" ] && [ -n "$dir" ] || { echo "usage: $0 start|stop DIR [LDIF]" >&2; exit 2; }
mkdir -p "$dir"
dir=$(cd "$dir" && pwd)

if [ "$cmd" = stop ]; then
    [ -f "$dir/slapd.pid" ] && kill "$(cat "$dir/slapd.pid")" 2>/dev/null || true
    exit 0
fi

oid=2.25.256587259168255775085017850247526052237
cat > "$dir/ad.schema" <<SCHEMA
attributetype ( $oid.1 NAME 'sAMAccountName' EQUALITY caseIgnoreMatch
    SUBSTR caseIgnoreSubstringsMatch SYNTAX 1.3.6.1.4.1.1466.115.121.1.15 SINGLE-VALUE )
attributetype ( $oid.2 NAME 'objectSid' EQUALITY octetStringMatch
    SYNTAX 1.3.6.1.4.1.1466.115.121.1.40 SINGLE-VALUE )
attributetype ( $oid.3 NAME 'objectCategory' EQUALITY caseIgnoreMatch
    SYNTAX 1.3.6.1.4.1.1466.115.121.1.15 SINGLE-VALUE )
attributetype ( $oid.4 NAME 'defaultNamingContext' EQUALITY distinguishedNameMatch
    SYNTAX 1.3.6.1.4.1.1466.115.121.1.12 SINGLE-VALUE )
objectclass ( $oid.5 NAME 'user' SUP inetOrgPerson STRUCTURAL
    MUST sAMAccountName MAY ( objectSid \$ objectCategory ) )
objectclass ( $oid.6 NAME 'group' SUP top STRUCTURAL MUST ( cn \$ sAMAccountName )
    MAY ( member \$ objectSid \$ objectCategory \$ description \$ displayName \$ mail ) )
SCHEMA
printf 'dn:\ndefaultNamingContext: %s\n' "$suffix" > "$dir/rootdse.ldif"
cat > "$dir/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $dir/ad.schema
pidfile $dir/slapd.pid
rootDSE $dir/rootdse.ldif
modulepath /usr/lib/ldap
moduleload back_mdb
access to attrs=userPassword by anonymous auth by self write by * none
access to * by * read
database mdb
suffix "$suffix"
directory $dir/db
CONF
if [ ! -d "$dir/db" ]; then
    mkdir -p "$dir/db"
    dc=$(echo "$suffix" | sed 's/^dc=\([^,]*\).*/\1/')
    printf 'dn: %s\nobjectClass: dcObject\nobjectClass: organization\ndc: %s\no: %s\n' "$suffix" "$dc" "$dc" \
        | slapadd -f "$dir/slapd.conf" -q
    [ -n "$3" ] && slapadd -f "$dir/slapd.conf" -q -l "$3"
fi
slapd -f "$dir/slapd.conf" -h "ldap://127.0.0.1:$port/" > "$dir/slapd.log" 2>&1
for i in $(seq 50); do
    ldapsearch -x -H "ldap://127.0.0.1:$port" -b "" -s base > /dev/null 2>&1 && { echo "LDAPURI=ldap://127.0.0.1:$port"; exit 0; }
    sleep 0.2
done
echo "slapd did not start; see $dir/slapd.log" >&2
exit 1
