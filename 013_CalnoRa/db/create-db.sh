#!/usr/bin/env bash
# Creates the Firebird database CWNPFB that every part opens, on this machine's Firebird 3 server.
# The credentials and aliases are the ones the code's connection strings carry: SYSDBA and the
# Server Manager's DB_USER_PLACEHOLDER user, aliases CWNPFB and DB_NAME_PLACEHOLDER for one file.
# Then it loads the base schema (schema*.sql, in name order). Run as root; re-running drops and
# re-creates the database.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
PASS=DB_PASSWORD_PLACEHOLDER
DATA=/var/lib/firebird/3.0/data
CONF=/etc/firebird/3.0/databases.conf
FDB=$DATA/CWNPFB.fdb

grep -q '^CWNPFB ' $CONF || echo "CWNPFB = $FDB" >> $CONF
grep -q '^DB_NAME_PLACEHOLDER ' $CONF || echo "DB_NAME_PLACEHOLDER = $FDB" >> $CONF

if ! pgrep -x firebird >/dev/null; then
  # SYSDBA's password is set in the security database while no server holds it open.
  printf "CREATE OR ALTER USER SYSDBA PASSWORD '%s' USING PLUGIN Srp; COMMIT;\n" "$PASS" > /tmp/cwnpfb-user.sql
  su -s /bin/sh firebird -c "isql-fb -user SYSDBA -q /var/lib/firebird/3.0/system/security3.fdb -i /tmp/cwnpfb-user.sql"
  su -s /bin/sh firebird -c '/usr/sbin/fbguard -daemon -forever'
  for i in $(seq 1 30); do
    (echo > /dev/tcp/127.0.0.1/3050) 2>/dev/null && break
    sleep 1
  done
fi

# Users are made through a connection to any database: a scratch one, dropped again.
cat > /tmp/cwnpfb-user.sql <<SQL
CREATE DATABASE 'localhost:$DATA/cwnpfb-users.fdb';
CREATE OR ALTER USER DB_USER_PLACEHOLDER PASSWORD '$PASS' USING PLUGIN Srp;
GRANT CREATE DATABASE TO USER DB_USER_PLACEHOLDER;
COMMIT;
DROP DATABASE;
SQL
rm -f "$DATA/cwnpfb-users.fdb"
isql-fb -q -user SYSDBA -password "$PASS" -i /tmp/cwnpfb-user.sql

rm -f "$FDB"
# The Server Manager's user owns the database, so its connections may change every object;
# SYSDBA may anyway.
echo "CREATE DATABASE 'localhost:CWNPFB' USER 'DB_USER_PLACEHOLDER' PASSWORD '$PASS' PAGE_SIZE 16384 DEFAULT CHARACTER SET NONE;" > /tmp/cwnpfb-create.sql
isql-fb -q -i /tmp/cwnpfb-create.sql
for f in "$here"/schema*.sql; do
  isql-fb -q -user DB_USER_PLACEHOLDER -password "$PASS" localhost:CWNPFB -i "$f"
done
echo "database CWNPFB ready at $FDB"
