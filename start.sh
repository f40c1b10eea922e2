#!/usr/bin/env bash
# Builds the site and serves src/ with Mono's fastcgi-mono-server4 behind nginx at
# http://127.0.0.1:$PORT/Default.aspx (PORT defaults to 8080; FastCGI takes PORT+1).
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
run=/tmp/coolbuttondemo-$PORT
mkdir -p $run
dotnet build src -nologo -v quiet
sed -e "s/@PORT@/$PORT/" -e "s/@FCGI_PORT@/$((PORT + 1))/" -e "s|@ROOT@|$PWD/src|" nginx.conf > $run/nginx.conf
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$((PORT + 1)) &
trap "kill $!" EXIT
nginx -p $run -c $run/nginx.conf -e stderr -g 'daemon off;'
