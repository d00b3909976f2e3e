#!/bin/bash
# Starts the local PostgreSQL that stands in for both SQL Server databases, then drops and
# recreates them from welvaro.sql and lince.sql.
set -e
cd "$(dirname "$0")"
command -v pg_ctlcluster >/dev/null || { apt-get update && apt-get install -y postgresql; }
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start
usuario=$(whoami)
if [ "$(runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = '$usuario'")" != 1 ]; then
    runuser -u postgres -- createuser -s "$usuario"
fi
for base in welvaro lince; do
    dropdb --if-exists "$base"
    createdb "$base"
    psql -q -v ON_ERROR_STOP=1 -d "$base" -f "$base.sql"
done
