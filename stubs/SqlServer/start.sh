#!/usr/bin/env bash
# Stand-in for SQL Server (the repository database of every Brivitro program), handing on to
# PostgreSQL: installs Debian's postgresql when it is missing, starts the cluster on 127.0.0.1:5432,
# creates the repository database, its login and schema dbo, gives PostgreSQL the SQL Server
# built-in functions that the code's SQL calls (sqlserver-builtins.sql), and prints the SQL Server
# style connection string that the programs use (the stand-ins in this folder map it to PostgreSQL's).
# Idempotent; runs as root (also in CI, where nothing is running yet).
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
DB="${BRIVITRO_REPOSITORY_DB:-brivitro_repository}"
DB_USER="${BRIVITRO_REPOSITORY_USER:-brivitro}"
DB_PASSWORD="${BRIVITRO_REPOSITORY_PASSWORD:-Brivitro-Repository-1}"
PORT=5432

log() { echo "[sqlserver stand-in] $*" >&2; }

# 1. PostgreSQL (Debian's package).
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 || ! command -v pg_lsclusters >/dev/null 2>&1; then
    log "installing postgresql"
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -qq
    apt-get install -y -qq postgresql >/dev/null
fi

# 2. The cluster: the first one there, or a new "main" of the installed version.
read -r VERSION CLUSTER _ < <(pg_lsclusters -h | head -n 1) || true
if [ -z "${VERSION:-}" ]; then
    VERSION="$(ls /usr/lib/postgresql | sort -V | tail -n 1)"
    CLUSTER=main
    log "creating cluster $VERSION/$CLUSTER"
    pg_createcluster "$VERSION" "$CLUSTER" >/dev/null
fi
CONF_DIR="/etc/postgresql/$VERSION/$CLUSTER/conf.d"
mkdir -p "$CONF_DIR"
CONF="$CONF_DIR/brivitro-sqlserver-stand-in.conf"
printf "listen_addresses = '127.0.0.1'\nport = %s\n" "$PORT" > "$CONF.new"
if ! cmp -s "$CONF.new" "$CONF"; then
    mv "$CONF.new" "$CONF"
    if pg_lsclusters -h | awk -v v="$VERSION" -v c="$CLUSTER" '$1==v && $2==c && $4=="online"' | grep -q .; then
        pg_ctlcluster "$VERSION" "$CLUSTER" restart
    fi
else
    rm -f "$CONF.new"
fi

# 3. Started and answering.
if ! pg_lsclusters -h | awk -v v="$VERSION" -v c="$CLUSTER" '$1==v && $2==c && $4=="online"' | grep -q .; then
    log "starting cluster $VERSION/$CLUSTER"
    pg_ctlcluster "$VERSION" "$CLUSTER" start
fi
for _ in $(seq 1 60); do
    pg_isready -q -h 127.0.0.1 -p "$PORT" && break
    sleep 1
done
pg_isready -q -h 127.0.0.1 -p "$PORT" || { log "PostgreSQL does not answer on 127.0.0.1:$PORT"; exit 1; }

psql_as_postgres() { PGOPTIONS="-c client_min_messages=warning" runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 -p "$PORT" "$@"; }

# 4. The login (a role that may create logins and databases, like the repository's administrator),
#    the repository database it owns, and schema dbo.
psql_as_postgres -d postgres -v user="$DB_USER" -v password="$DB_PASSWORD" -v db="$DB" <<'SQL'
SELECT format('CREATE ROLE %I LOGIN', :'user') WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = :'user') \gexec
ALTER ROLE :"user" WITH LOGIN CREATEDB CREATEROLE PASSWORD :'password';
SELECT format('CREATE DATABASE %I OWNER %I', :'db', :'user') WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = :'db') \gexec
ALTER DATABASE :"db" SET search_path = dbo, public;
SQL
psql_as_postgres -d "$DB" -v user="$DB_USER" <<'SQL'
CREATE SCHEMA IF NOT EXISTS dbo AUTHORIZATION :"user";
SQL

# 5. SQL Server's built-in functions, in dbo.
psql_as_postgres -d "$DB" < "$HERE/sqlserver-builtins.sql"

# 6. Repository schema: the schema step, a small net10.0 program, runs here against the
#    connection string below once it exists.
CONNECTION_STRING="Data Source=127.0.0.1,$PORT;Initial Catalog=$DB;User ID=$DB_USER;Password=$DB_PASSWORD;TrustServerCertificate=True"
# --- schema step: begin ---
# The step makes the tables anew when the EF model or the views (views/*.sql) have changed since they were
# made, then makes the views (CREATE OR REPLACE, in name order).
dotnet run --project "$HERE/SchemaStep" -- "$CONNECTION_STRING" "$HERE/views" >&2 || { log "schema step failed"; exit 1; }
# --- schema step: end ---
log "PostgreSQL $VERSION answers on 127.0.0.1:$PORT, repository database $DB, login $DB_USER"
echo "$CONNECTION_STRING"
