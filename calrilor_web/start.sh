#!/bin/sh
# Starts the web guide: fastcgi-mono-server4 serving src/ behind nginx on 127.0.0.1:$PORT
# (default 8080), until it is stopped.
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
mkdir -p run
sed -e "s/@PORT@/$PORT/" -e "s/@FASTCGI_PORT@/$FASTCGI_PORT/" nginx.conf > run/nginx.conf
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FASTCGI_PORT > run/fastcgi.log 2>&1 &
FASTCGI=$!
nginx -p "$PWD/" -c run/nginx.conf &
NGINX=$!
trap 'kill $FASTCGI $NGINX 2>/dev/null' EXIT INT TERM
wait $NGINX
