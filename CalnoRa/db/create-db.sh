#!/usr/bin/env bash
# Creates the Firebird database CWNPFB that every part opens, on this machine's Firebird 3 server,
# and brings it to the program's version with the Server Manager's own upgrade.
# - The database file is build/CWNPFB.CWD: the Server Manager keeps it beside its program
#   (Application.StartupPath\CWNPFB.CWD) and its jobs back up, restore, repair and compress that
#   file. Aliases CWNPFB and DB_NAME_PLACEHOLDER name it; users SYSDBA and DB_USER_PLACEHOLDER carry
#   the password of the code's connection strings.
# - The Firebird service runs as root (as the Windows service runs as LocalSystem), so that it
#   reaches the file in the build folder and the files gbak writes there. Its "service" entry
#   (registry HKLM\SYSTEM\CurrentControlSet\Services\FirebirdServerDefaultInstance: the install
#   folder in DefaultInstance, the start command in ImagePath) is what the Server Manager reads
#   for the gbak/gfix path and for restarting Firebird; bin\gbak.exe and bin\gfix.exe there are
#   links to /usr/bin/gbak and /usr/bin/gfix.
# - It registers the server and helper services (miraLix, miraLixHelper) with their start command
#   (ImagePath, under mono-service), which the Server Manager and the helper start and stop.
# - It loads schema*.sql (the base schema, version 4.0.0), then, when build/CWSM.exe exists, runs
#   the Server Manager's upgrade as an install does (registry ServerUpgrade=1, then the Server
#   Manager upgrades the database and exits), then loads parts/*.sql.
# Run as root; re-running drops and re-creates the database.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
PASS=DB_PASSWORD_PLACEHOLDER
CONF=/etc/firebird/3.0/databases.conf
FB=/var/lib/firebird/3.0
FDB=$root/build/CWNPFB.CWD
LOCK=/tmp/FirebirdServerDefaultInstance.lock
export MONO_IOMAP=all
mkdir -p "$root/build"

sed -i '/^CWNPFB /d;/^DB_NAME_PLACEHOLDER /d' $CONF
echo "CWNPFB = $FDB" >> $CONF
echo "DB_NAME_PLACEHOLDER = $FDB" >> $CONF

# The install folder the Server Manager runs gbak and gfix from.
mkdir -p $FB/bin
ln -sf /usr/bin/gbak $FB/bin/gbak.exe
ln -sf /usr/bin/gfix $FB/bin/gfix.exe
ln -sf /usr/sbin/firebird $FB/bin/firebird.exe

# The server runs in SuperClassic mode, so that gbak and gfix, which the Server Manager runs on the
# database file, open it beside the running server. A server already running (the firebird
# user's, or one of an earlier run) is stopped first, so that the service starts anew as root.
sed -i '/^ServerMode/d' /etc/firebird/3.0/firebird.conf
echo "ServerMode = SuperClassic" >> /etc/firebird/3.0/firebird.conf
for pid in $(pgrep -x fbguard || true) $(pgrep -x firebird || true); do
  kill "$pid" 2>/dev/null || true
done
for i in $(seq 1 50); do
  pgrep -x firebird >/dev/null || break
  sleep 0.2
done
if ! pgrep -x firebird >/dev/null; then
  # SYSDBA's password is set in the security database while no server holds it open.
  printf "CREATE OR ALTER USER SYSDBA PASSWORD '%s' USING PLUGIN Srp; COMMIT;\n" "$PASS" > /tmp/cwnpfb-user.sql
  isql-fb -user SYSDBA -q $FB/system/security3.fdb -i /tmp/cwnpfb-user.sql
  /usr/sbin/fbguard -daemon -onetime -pidfile $LOCK
  for i in $(seq 1 30); do
    (echo > /dev/tcp/127.0.0.1/3050) 2>/dev/null && break
    sleep 1
  done
fi

# The service entry, in the registry the programs read (Mono keeps HKLM in files).
csharp -e '
var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\FirebirdServerDefaultInstance");
k.SetValue("DefaultInstance", @"'"$(echo $FB | tr / '\\')"'\bin\firebird.exe");
k.SetValue("ImagePath", "/usr/sbin/fbguard -daemon -onetime -pidfile '"$LOCK"'");
k.Close();' >/dev/null

# The server (003, miraLix) and helper (011, miraLixHelper) services, registered as an install
# does: ImagePath runs the program under Mono's service host (mono-service), which writes its
# process id to /tmp/<name>.lock; the Server Manager and the helper start and stop them so. The
# host's program is linked into build/: Application.StartupPath is the folder of the program Mono
# started, so the services' logs and files land in build/, beside their programs.
ln -sf /usr/lib/mono/4.5/mono-service.exe "$root/build/mono-service.exe"
csharp -e '
foreach (var n in new[] { new[] { "miraLix", "miraLix.exe" }, new[] { "miraLixHelper", "CWHelperService.exe" } }) {
  var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\" + n[0]);
  k.SetValue("ImagePath", "mono '"$root"'/build/mono-service.exe -l:/tmp/" + n[0] + ".lock -d:'"$root"'/build '"$root"'/build/" + n[1] + " </dev/null >/dev/null 2>&1 &");
  k.Close();
}' >/dev/null

# Users are made through a connection to any database: a scratch one, dropped again.
cat > /tmp/cwnpfb-user.sql <<SQL
CREATE DATABASE 'localhost:$FB/data/cwnpfb-users.fdb';
CREATE OR ALTER USER DB_USER_PLACEHOLDER PASSWORD '$PASS' USING PLUGIN Srp;
GRANT CREATE DATABASE TO USER DB_USER_PLACEHOLDER;
COMMIT;
DROP DATABASE;
SQL
rm -f "$FB/data/cwnpfb-users.fdb" "$FB/data/CWNPFB.fdb"
isql-fb -q -user SYSDBA -password "$PASS" -i /tmp/cwnpfb-user.sql

rm -f "$FDB"
# The Server Manager's user owns the database, so its connections may change every object;
# SYSDBA may anyway.
echo "CREATE DATABASE 'localhost:CWNPFB' USER 'DB_USER_PLACEHOLDER' PASSWORD '$PASS' PAGE_SIZE 16384 DEFAULT CHARACTER SET NONE;" > /tmp/cwnpfb-create.sql
isql-fb -q -i /tmp/cwnpfb-create.sql
for f in "$here"/schema*.sql; do
  isql-fb -q -bail -user DB_USER_PLACEHOLDER -password "$PASS" localhost:CWNPFB -i "$f"
done

if [ -f "$root/build/CWSM.exe" ]; then
  # What an install of a new server does: mark the database for upgrade, start the Server Manager.
  # The Server Manager reads its key in the 32-bit view (Wow6432Node) when that key is there.
  csharp -e '
var lm = Microsoft.Win32.Registry.LocalMachine;
var k = lm.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix\cwConsole", true) ?? lm.CreateSubKey(@"SOFTWARE\BelreRix\cwConsole");
k.SetValue("ServerUpgrade", "1");
k.Close();' >/dev/null
  rm -f "$root/build/Logs/BRATENO.log"
  # A display with neither lock file nor socket left by a killed X server (see tests/run).
  display=99
  while [ -e /tmp/.X$display-lock ] || [ -e /tmp/.X11-unix/X$display ]; do display=$((display + 1)); done
  (cd "$root/build" && timeout 300 xvfb-run -n $display mono CWSM.exe) || echo "Server Manager upgrade ended with $?"
  cp "$root/build/Logs/BRATENO.log" "$root/build/Logs/create-db-upgrade.log" 2>/dev/null || true
  echo "database version: $(echo "SELECT PRESENTVERSION FROM SETTINGS_TABLE WHERE SETTINGS_ID=1;" | isql-fb -q -user SYSDBA -password "$PASS" localhost:CWNPFB | tr -s ' \n' ' ')"
fi

for f in "$here"/parts/*.sql; do
  [ -e "$f" ] || continue
  isql-fb -q -user DB_USER_PLACEHOLDER -password "$PASS" localhost:CWNPFB -i "$f" || echo "$f: isql-fb reported errors"
done
echo "database CWNPFB ready at $FDB"
