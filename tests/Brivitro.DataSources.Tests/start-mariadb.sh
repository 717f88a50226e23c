#!/usr/bin/env bash
# Local MariaDB for the MySQL profiling tests (idempotent): installs Debian's mariadb-server when missing,
# runs it on 127.0.0.1:3306 and creates the database brivitro_test with the user brivitro (password brivitro).
set -euo pipefail
if [ ! -x /usr/sbin/mariadbd ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -q >/dev/null && apt-get install -y -q mariadb-server >/dev/null
fi
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  setsid /usr/sbin/mariadbd --user=mysql --bind-address=127.0.0.1 --port=3306 >/tmp/brivitro-mariadb.log 2>&1 < /dev/null &
  for _ in $(seq 1 30); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS brivitro_test;
  CREATE USER IF NOT EXISTS 'brivitro'@'127.0.0.1' IDENTIFIED BY 'brivitro';
  CREATE USER IF NOT EXISTS 'brivitro'@'localhost' IDENTIFIED BY 'brivitro';
  GRANT ALL ON brivitro_test.* TO 'brivitro'@'127.0.0.1';
  GRANT ALL ON brivitro_test.* TO 'brivitro'@'localhost';"
