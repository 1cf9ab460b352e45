#!/bin/bash
# Builds the library, copies it into example/bin and serves the example on
# http://127.0.0.1:8080/ (fastcgi-mono-server4 behind nginx) until stopped with Ctrl+C.
set -e
cd "$(dirname "$0")"
dotnet build ../src -c Release
mkdir -p bin run
cp ../src/bin/Release/net48/FlashCanvas.dll bin/
fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
server=$!
trap "kill $server" EXIT
nginx -p "$PWD/" -c "$PWD/nginx.conf" -e run/error.log
