#!/bin/bash
# Installs MariaDB when it is missing, starts it, and loads example/schema.sql into the database
# that the config files name (zendanex, user zendanex, on localhost).
set -e
cd "$(dirname "$0")/.."
if [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb start
mariadb -u root <<'SQL'
CREATE DATABASE IF NOT EXISTS zendanex;
CREATE USER IF NOT EXISTS 'zendanex'@'localhost' IDENTIFIED BY 'zendanex';
GRANT ALL PRIVILEGES ON zendanex.* TO 'zendanex'@'localhost';
SQL
mariadb -u root zendanex < example/schema.sql
