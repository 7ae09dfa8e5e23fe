#!/bin/sh
# Creates the SQLite database that the SQL Server stand-in (stubs/SqlServer) uses, if it is missing:
# src/App_Data/schema.sql, then seed.sql. Usage: scripts/create-db.sh FILE (e.g. src/App_Data/OSS.db)
set -e
[ $# -eq 1 ] || { echo "usage: $0 FILE" >&2; exit 2; }
[ -e "$1" ] && exit 0
data="$(cd "$(dirname "$0")/../src/App_Data" && pwd)"
mkdir -p "$(dirname "$1")"
rm -f "$1.tmp"
cat "$data/schema.sql" "$data/seed.sql" | sqlite3 -bail "$1.tmp"
mv "$1.tmp" "$1"
