#!/usr/bin/env bash
# Starts this program's PostgreSQL server on 127.0.0.1:5433 (a data folder of its own, run as the user postgres)
# and loads db/schema.sql and db/sample.sql afresh into each database named (default: dailyreport).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
bin=/usr/lib/postgresql/15/bin
data=${DAILYREPORT_PGDATA:-/var/tmp/dailyreport-pgdata}
port=5433

if [ ! -s "$data/PG_VERSION" ]; then
    mkdir -p "$data"
    chown postgres "$data"
    runuser -u postgres -- "$bin/initdb" -D "$data" -U postgres --auth=trust -E UTF8 --locale=C.UTF-8 >/dev/null
fi
if ! runuser -u postgres -- "$bin/pg_ctl" -D "$data" status >/dev/null 2>&1; then
    runuser -u postgres -- "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w \
        -o "-c listen_addresses=127.0.0.1 -p $port -k /tmp" start >/dev/null
fi

export PGOPTIONS=--client-min-messages=warning
for db in "${@:-dailyreport}"; do
    psql -q -h 127.0.0.1 -p $port -U postgres -d postgres -c "DROP DATABASE IF EXISTS $db" -c "CREATE DATABASE $db" >/dev/null
    psql -q -h 127.0.0.1 -p $port -U postgres -d "$db" -v ON_ERROR_STOP=1 -f "$here/schema.sql" -f "$here/sample.sql" >/dev/null
done
echo "PostgreSQL on 127.0.0.1:$port: loaded ${*:-dailyreport}"
