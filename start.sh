#!/usr/bin/env bash
# Builds, starts the stand-in server on 127.0.0.1:5000 and runs the program against it (within Xvfb when there is no display).
set -uo pipefail
cd "$(dirname "$0")"
dotnet build DalteVel.sln -v q -nologo || exit 1
mono stubs/server/bin/Debug/net48/StandInServer.exe 5000 &
server=$!
trap 'kill $server' EXIT
sleep 2
display=""
[ -z "${DISPLAY:-}" ] && display="xvfb-run -a"
# The program reads service-account-key.json from its working folder: the stand-in's key lies beside the server.
cd stubs/server/bin/Debug/net48 && $display mono ../../../../../src/bin/Debug/net48/DalteVel.exe
