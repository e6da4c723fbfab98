#!/usr/bin/env bash
# Installs what is missing, builds, and serves the site on http://127.0.0.1:8080/ until stopped.
# `./start.sh test` runs the tests against it instead, then stops it.
set -e
cd "$(dirname "$0")"
dpkg -s mono-complete mono-fastcgi-server4 nginx-light >/dev/null 2>&1 || {
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light
}
npm ci --no-audit --no-fund
dotnet build src/Command
mkdir -p .azurite
node_modules/.bin/azurite-blob --blobHost 127.0.0.1 --blobPort 10000 --location .azurite --silent &
pids=$!
fastcgi-mono-server4 /applications=/:src/Command /socket=tcp:127.0.0.1:9000 &
pids+=" $!"
nginx -c "$PWD/nginx.conf" &
pids+=" $!"
trap 'kill $pids; wait' EXIT
for i in $(seq 120); do curl -sf http://127.0.0.1:8080/Command/GetContainers >/dev/null && break; sleep 1; done
if [ "$1" = test ]; then dotnet test tests; else echo "Serving on http://127.0.0.1:8080/"; wait; fi
