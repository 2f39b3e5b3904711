#!/usr/bin/env bash
# Builds everything, starts the stand-in server on 127.0.0.1:5080 (the address in App.config), then
# the tray client; under Xvfb where there is no display. The server stops when the client ends.
set -e
cd "$(dirname "$0")/.."
dotnet build SdKp.sln -v q -nologo
stub=stubs/SdKp.StubServer/bin/Debug/net48
client=RALSAFEN.SdKp.Client/bin/Debug/net48
(cd "$stub" && exec mono SdKp.StubServer.exe 5080 "${UPDATE_VERSION:-1.0.0}") &
server=$!
trap 'kill $server' EXIT
sleep 2
cd "$client"
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then mono SdKp.Client.exe; else xvfb-run -a -s "-screen 0 1280x900x24" mono SdKp.Client.exe; fi
