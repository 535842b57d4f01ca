#!/usr/bin/env bash
# Creates role and database qcerp on 127.0.0.1:5432 and loads schema.sql, functions.sql, seed.sql (drops the old database).
set -euo pipefail
cd "$(dirname "$0")"
unset PGHOST PGPORT PGUSER PGDATABASE PGPASSWORD
if ! pg_isready -q -h 127.0.0.1 -p 5432 && command -v pg_ctlcluster >/dev/null; then
  pg_ctlcluster 15 main start || true
  for i in $(seq 1 20); do pg_isready -q -h 127.0.0.1 -p 5432 && break; sleep 0.5; done
fi
su_psql() {
  if [ "$(id -u)" = 0 ]; then (cd / && su postgres -s /bin/sh -c "psql -X -q -v ON_ERROR_STOP=1 -d postgres"); else (cd / && sudo -u postgres psql -X -q -v ON_ERROR_STOP=1 -d postgres); fi
}
su_psql <<'SQL'
SET client_min_messages = warning;
SELECT 'CREATE ROLE qcerp LOGIN' WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'qcerp') \gexec
ALTER ROLE qcerp LOGIN PASSWORD 'qcerp';
DROP DATABASE IF EXISTS qcerp WITH (FORCE);
CREATE DATABASE qcerp OWNER qcerp ENCODING 'UTF8' TEMPLATE template0;
SQL
for f in schema.sql functions.sql seed.sql; do
  PGPASSWORD=qcerp PGCLIENTENCODING=UTF8 psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p 5432 -U qcerp -d qcerp -f "$f"
done
echo "qcerp database ready (user qcerp/qcerp; login admin/admin)"
