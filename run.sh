#!/usr/bin/env bash
# 启动网站：nginx（127.0.0.1:$PORT，默认 8080）在前，fastcgi-mono-server4 在后，两者在前台运行，Ctrl-C 同时停止。
# 数据库文件由 Web.config 指定，环境变量 VALVIDEX_DB 可以换成另一个文件。
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-8080}
WEB=$PWD/Web
TMP=$(mktemp -d /tmp/valvidex.XXXXXX)
mkdir -p "$WEB/_UpDataFile"
sed -e "s|@PORT@|$PORT|g" -e "s|@TMP@|$TMP|g" -e "s|@WEB@|$WEB|g" -e "s|@USER@|$(id -un)|g" nginx.conf > "$TMP/nginx.conf"
stop() {
    trap - INT TERM EXIT
    kill $MONO_PID $NGINX_PID 2>/dev/null || true
    wait 2>/dev/null || true
    rm -rf "$TMP"
}
trap stop INT TERM EXIT
fastcgi-mono-server4 --applications=/:"$WEB" --socket=unix --filename="$TMP/fastcgi.sock" &
MONO_PID=$!
nginx -c "$TMP/nginx.conf" -p "$TMP" 2> >(grep -v 'the "user" directive makes sense only' >&2) &
NGINX_PID=$!
echo "VALVIDEX: http://127.0.0.1:$PORT/"
wait -n $MONO_PID $NGINX_PID
