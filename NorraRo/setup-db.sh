#!/usr/bin/env bash
# Sets up the data NorraRo starts from, on this machine (Debian, mariadb-server and sqlite3
# installed, run as root; no systemd needed):
#  - MariaDB on 127.0.0.1 with lower_case_table_names=1 and a relaxed sql_mode (the program's SQL
#    writes SubMenu/ordersHistory and inserts '' into numbers), its databases lanriro and
#    jalnotolog, the user the program connects as (CNN.UserName/UserPass), and the schema;
#  - Config.db and Jalnotote.db in OUTDIR, the folder NorraRo.exe runs from.
# Safe to run again: it only initialises, starts or loads what is missing.
# Usage: NorraRo/setup-db.sh [OUTDIR]   (OUTDIR defaults to NorraRo/bin/Debug/net48)
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here/bin/Debug/net48}
datadir=/var/lib/mysql
cnf=/etc/mysql/mariadb.conf.d/90-norraro.cnf
marker=$datadir/norraro-lower-case-1

# The user and password exactly as the program has them (CommonBase/CNN.SharedState.cs).
user=$(sed -n 's/.*static string UserName *= *"\(.*\)";.*/\1/p' "$here/src/CommonBase/CNN.SharedState.cs")
pass=$(sed -n 's/.*static string UserPass *= *"\(.*\)";.*/\1/p' "$here/src/CommonBase/CNN.SharedState.cs")
[ -n "$user" ] && [ -n "$pass" ] || { echo "setup-db: UserName/UserPass not found in src/CommonBase/CNN.SharedState.cs" >&2; exit 1; }

settings='[mysqld]
bind-address = 127.0.0.1
lower_case_table_names = 1
sql_mode = NO_ENGINE_SUBSTITUTION
explicit_defaults_for_timestamp = OFF'

up() { mariadb-admin ping >/dev/null 2>&1; }
stop() {
  if up; then
    mariadb-admin shutdown
    while up; do sleep 0.2; done
  fi
}

# The settings go in before the data directory is initialised or loaded.
if [ "$(cat "$cnf" 2>/dev/null)" != "$settings" ]; then
  printf '%s\n' "$settings" > "$cnf"
  stop
fi

# lower_case_table_names is fixed when the data directory is made: a data directory this script
# has not made is made again, if it holds nothing but the server's own databases.
if [ ! -f "$marker" ]; then
  for d in "$datadir"/*/; do
    case $(basename "$d") in mysql|performance_schema|sys|test|'*') ;;
      *) echo "setup-db: $datadir holds database $(basename "$d"), made without lower_case_table_names=1; move it away first" >&2; exit 1 ;;
    esac
  done
  stop
  find "$datadir" -mindepth 1 -delete
  mariadb-install-db --user=mysql --datadir="$datadir" --skip-test-db >/dev/null 2>&1
  touch "$marker"
fi

if ! up; then
  install -d -o mysql -g mysql /run/mysqld
  setsid mariadbd --user=mysql --datadir="$datadir" --log-error="$datadir/error.log" </dev/null >/dev/null 2>&1 &
  for i in $(seq 1 150); do up && break; sleep 0.2; done
  up || { echo "setup-db: MariaDB did not start, see $datadir/error.log" >&2; exit 1; }
fi

mariadb <<SQL
CREATE DATABASE IF NOT EXISTS lanriro CHARACTER SET utf8;
CREATE DATABASE IF NOT EXISTS jalnotolog CHARACTER SET utf8;
CREATE OR REPLACE USER '$user'@'localhost' IDENTIFIED BY '$pass';
CREATE OR REPLACE USER '$user'@'127.0.0.1' IDENTIFIED BY '$pass';
GRANT ALL ON lanriro.* TO '$user'@'localhost', '$user'@'127.0.0.1';
GRANT ALL ON jalnotolog.* TO '$user'@'localhost', '$user'@'127.0.0.1';
SQL
mariadb jalnotolog < "$here/sql/jalnotolog.sql"
mariadb lanriro < "$here/sql/lanriro.sql"

mkdir -p "$out"
sqlite3 "$out/Config.db" < "$here/sql/config.sql"
sqlite3 "$out/Jalnotote.db" < "$here/sql/jalnotote.sql"
