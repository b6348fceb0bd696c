#!/usr/bin/env bash
# Starts PostgreSQL and makes the role ixlelin; with a database name, loads db/ into it anew
# (with "keep" after the name, only where that database is missing).
set -eu
cd "$(dirname "$0")/.."
ver=$(ls /etc/postgresql | sort -V | tail -n 1)
pg_ctlcluster "$ver" main start 2>/dev/null || pg_ctlcluster "$ver" main status >/dev/null
as_pg() { su postgres -c "$*"; }
as_pg "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname = 'ixlelin'\"" | grep -q 1 \
	|| as_pg "psql -qc \"CREATE ROLE ixlelin LOGIN PASSWORD 'ixlelin'\""
[ $# -ge 1 ] || exit 0
if [ "${2:-}" = keep ] && as_pg "psql -qtAc \"SELECT 1 FROM pg_database WHERE datname = '$1'\"" | grep -q 1; then exit 0; fi
as_pg "dropdb --if-exists $1 && createdb -O ixlelin $1"
PGPASSWORD=ixlelin psql -q -h localhost -U ixlelin -d "$1" -v ON_ERROR_STOP=1 -f db/schema.sql -f db/data.sql
