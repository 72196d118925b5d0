#!/bin/bash
# Stops what start.sh started.
cd "$(dirname "$0")"
[ -f run/nginx.pid ] && nginx -p "$(pwd)/" -c conf/nginx.conf -e run/nginx-error.log -s quit 2>/dev/null
if [ -f run/fastcgi.pid ]; then
    kill "$(cat run/fastcgi.pid)" 2>/dev/null
    rm -f run/fastcgi.pid
fi
sleep 1
exit 0
