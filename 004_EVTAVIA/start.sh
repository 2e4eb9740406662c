#!/bin/bash
# Builds the web program and starts it on http://127.0.0.1:8080 :
# fastcgi-mono-server4 (127.0.0.1:9000) behind nginx, with this folder's nginx.conf.
# Needs the Debian packages mono-complete, mono-fastcgi-server4 and nginx-light.
# ./start.sh --no-build starts what is built already. ./stop.sh stops both.
set -e
WEB="$(cd "$(dirname "$0")" && pwd)"
RUN="$WEB/run"
mkdir -p "$RUN" "$WEB/App_Data/ishaveupdate"
if [ "$1" != "--no-build" ]; then
    dotnet build "$WEB/EVTAVIA.csproj" -nologo -v q
fi
"$WEB/stop.sh" >/dev/null 2>&1 || true
sed -e "s#@WEB@#$WEB#g" -e "s#@RUN@#$RUN#g" "$WEB/nginx.conf" > "$RUN/nginx.conf"
cd "$WEB"
nohup fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf" -p "$RUN" -e "$RUN/nginx-error.log"
# the first request starts the application (Application_Start); wait for it
for i in $(seq 1 60); do
    code=$(curl -s -m 120 -o /dev/null -w '%{http_code}' "http://127.0.0.1:8080/Login/V_Login" || true)
    if [ "$code" != "000" ] && [ "$code" != "502" ] && [ "$code" != "504" ]; then
        echo "web program up on http://127.0.0.1:8080/"
        exit 0
    fi
    sleep 1
done
echo "web program did not come up; see $RUN/fastcgi.log" >&2
exit 1
