#!/usr/bin/env bash
# Installs what a clean machine lacks and starts the stand-ins (MongoDB stand-in, FTP server) unless they answer.
set -euo pipefail
cd "$(dirname "$0")"
MONGO_PORT=${MONGO_PORT:-27017}
FTP_PORT=${FTP_PORT:-2121}
FTP_ROOT=${FTP_ROOT:-/tmp/common-ftp}

need=()
command -v mono >/dev/null || need+=(mono-complete)
/usr/bin/python3 -c 'import pyftpdlib' 2>/dev/null || need+=(python3-pyftpdlib)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi

# Windows names the Paris zone "Romance Standard Time"; the code asks for it by that name.
[ -e "/usr/share/zoneinfo/Romance Standard Time" ] || ln -s Europe/Paris "/usr/share/zoneinfo/Romance Standard Time"

answers() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
wait_for() { for _ in $(seq 50); do answers "$1" && return 0; sleep 0.2; done; echo "port $1 does not answer" >&2; return 1; }

if ! answers "$MONGO_PORT"; then
  [ -d stubs/mongo/node_modules ] || (cd stubs/mongo && npm ci --silent --no-audit --no-fund)
  nohup node stubs/mongo/server.js "$MONGO_PORT" >/tmp/common-mongo.log 2>&1 &
  wait_for "$MONGO_PORT"
fi

if ! answers "$FTP_PORT"; then
  mkdir -p "$FTP_ROOT"
  nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$FTP_PORT" -w -d "$FTP_ROOT" -u common -P common >/tmp/common-ftp.log 2>&1 &
  wait_for "$FTP_PORT"
fi
