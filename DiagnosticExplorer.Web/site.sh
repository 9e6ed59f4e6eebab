#!/bin/bash
# Starts or stops the web site: fastcgi-mono-server4 behind nginx on 127.0.0.1.
# Settings: SITE_PORT (default 8080), FASTCGI_PORT (default 9000), SITE_RUN (default /tmp/diagnosticexplorer-site).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$here/src/Web"
port="${SITE_PORT:-8080}"
fastcgi_port="${FASTCGI_PORT:-9000}"
run="${SITE_RUN:-/tmp/diagnosticexplorer-site}"

stop() {
    [ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true
    [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true
    rm -f "$run/nginx.pid" "$run/fastcgi.pid"
}

start() {
    mkdir -p "$run"
    sed -e "s|@RUN@|$run|g" -e "s|@ROOT@|$root|g" -e "s|@PORT@|$port|g" -e "s|@FASTCGI_PORT@|$fastcgi_port|g" \
        "$here/nginx.conf" > "$run/nginx.conf"
    nohup fastcgi-mono-server4 --applications=/:"$root" --socket=tcp:127.0.0.1:"$fastcgi_port" \
        --logfile="$run/fastcgi.log" --loglevels=Standard > "$run/fastcgi.out" 2>&1 &
    echo $! > "$run/fastcgi.pid"
    nginx -c "$run/nginx.conf"
    for i in $(seq 1 60); do
        curl -s -o /dev/null -f "http://127.0.0.1:$port/RegistrationService.svc" && break
        sleep 1
    done
    echo "Site at http://127.0.0.1:$port/DiagnositicExplorer.aspx"
}

case "${1:-}" in
    start) stop; start ;;
    stop) stop ;;
    *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
