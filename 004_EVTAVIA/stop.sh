#!/bin/bash
# Stops what start.sh started: nginx (by its pid file) and fastcgi-mono-server4 (by its pid).
WEB="$(cd "$(dirname "$0")" && pwd)"
RUN="$WEB/run"
if [ -f "$RUN/nginx.pid" ]; then
    nginx -c "$RUN/nginx.conf" -p "$RUN" -e "$RUN/nginx-error.log" -s stop 2>/dev/null || kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
    for i in $(seq 1 20); do [ -f "$RUN/nginx.pid" ] || break; sleep 0.5; done
    rm -f "$RUN/nginx.pid"
fi
if [ -f "$RUN/fastcgi.pid" ]; then
    pid=$(cat "$RUN/fastcgi.pid")
    kill "$pid" 2>/dev/null
    for i in $(seq 1 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
    kill -9 "$pid" 2>/dev/null
    rm -f "$RUN/fastcgi.pid"
fi
exit 0
