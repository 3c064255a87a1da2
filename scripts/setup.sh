#!/bin/bash
# Installs what building and testing need (Mono, Xvfb), starts the local PostgreSQL when it is
# down, creates the program's role and its databases and loads db/schema.sql into them.
# Run as root (or with sudo) on a Debian machine that has the .NET SDK and PostgreSQL 15.
set -e
cd "$(dirname "$0")/.."

if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi

if ! pg_lsclusters -h | grep -q online; then
    pg_ctlcluster "$(pg_lsclusters -h | awk 'NR==1{print $1}')" main start
fi

psql_admin() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }

if [ "$(psql_admin -tAc "select 1 from pg_roles where rolname = 'selvaza'")" != "1" ]; then
    psql_admin -c "create role selvaza login password 'selvaza'"
fi

# The program's database is kept; the test database is made anew on each call.
psql_admin -c "drop database if exists selvaza_test"
for db in selvaza selvaza_test; do
    if [ "$(psql_admin -tAc "select 1 from pg_database where datname = '$db'")" != "1" ]; then
        psql_admin -c "create database $db owner selvaza"
    fi
    PGPASSWORD=selvaza psql -h localhost -U selvaza -d "$db" -v ON_ERROR_STOP=1 -q -f db/schema.sql
done
