#!/bin/bash
# Builds, then starts the site at http://127.0.0.1:8080/ and the stand-ins at
# http://127.0.0.1:8081/ (fastcgi-mono-server4 behind nginx). Stop them with ./stop.sh.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
[ "$1" = "--no-build" ] || ./build.sh
./stop.sh
mkdir -p run src/App_Data
if [ ! -f src/App_Data/authStore.db ]; then
    sqlite3 src/App_Data/authStore.db < src/App_Data/authStore.sql
    sqlite3 src/App_Data/authStore.db < stubs/authStore.seed.sql
fi
[ -f src/App_Data/Management.db ] || sqlite3 src/App_Data/Management.db < stubs/management.sql
[ -f src/App_Data/WindowsServices.state ] || cp stubs/WindowsServices.state src/App_Data/
[ -f src/App_Data/ControlCenterAgent.exe.config ] || cp stubs/agent/ControlCenterAgent.exe.config src/App_Data/
export MONO_IOMAP=all
nohup fastcgi-mono-server4 \
    /applications=127.0.0.1:8080:/:"$ROOT/src/",127.0.0.1:8081:/:"$ROOT/stubs/web/" \
    /socket=tcp:127.0.0.1:9090 > run/fastcgi.log 2>&1 &
echo $! > run/fastcgi.pid
nginx -p "$ROOT/" -c conf/nginx.conf -e run/nginx-error.log
for i in $(seq 1 120); do
    if curl -sf -o /dev/null -m 60 http://127.0.0.1:8080/Default.aspx; then
        echo "Site: http://127.0.0.1:8080/  Stand-ins: http://127.0.0.1:8081/"
        exit 0
    fi
    sleep 1
done
echo "The site did not answer; see run/fastcgi.log" >&2
exit 1
