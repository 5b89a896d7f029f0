#!/bin/bash
# Starts the stand-in for the Oracle server: MariaDB from Debian's packages, in sql_mode=ORACLE,
# on 127.0.0.1 (port $FINANCIAL_DB_PORT, default 3307) with its data in .db/ of the checkout.
# Then it makes database FINANCIAL anew, with a binary collation so text compares case-sensitively as on
# Oracle, and loads db/*.sql in order.
set -e
cd "$(dirname "$0")/.."
DATA="$PWD/.db"
PORT="${FINANCIAL_DB_PORT:-3307}"
SOCKET="$DATA/mysqld.sock"
if ! mariadb-admin --socket="$SOCKET" -uroot ping >/dev/null 2>&1; then
  mkdir -p "$DATA"
  if [ ! -d "$DATA/data/mysql" ]; then
    mariadb-install-db --no-defaults --user=root --datadir="$DATA/data" --lower-case-table-names=1 >"$DATA/install.log" 2>&1
  fi
  nohup mariadbd --no-defaults --user=root --datadir="$DATA/data" --socket="$SOCKET" \
    --bind-address=127.0.0.1 --port="$PORT" --pid-file="$DATA/mysqld.pid" --log-error="$DATA/error.log" \
    --lower-case-table-names=1 --sql-mode=ORACLE --skip-log-bin >/dev/null 2>&1 &
  for i in $(seq 60); do
    mariadb-admin --socket="$SOCKET" -uroot ping >/dev/null 2>&1 && break
    sleep 1
  done
fi
SQL="mariadb --socket=$SOCKET -uroot"
$SQL -e "DROP DATABASE IF EXISTS FINANCIAL; CREATE DATABASE FINANCIAL CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
  CREATE USER IF NOT EXISTS 'financial'@'127.0.0.1' IDENTIFIED BY 'financial';
  GRANT ALL ON *.* TO 'financial'@'127.0.0.1';"
for f in db/*.sql; do
  $SQL FINANCIAL < "$f" || { echo "loading $f failed" >&2; exit 1; }
done
echo "database FINANCIAL ready on 127.0.0.1:$PORT"
