#!/usr/bin/env bash
# Starts the app as a person runs it here: the stand-in SOAP server in the background (its log in
# stubs/Server/servidor.log) and the stand-in Android console host in front, on the app's launcher.
set -e
cd "$(dirname "$0")/.."
dotnet build stubs/Server/Server.csproj -nologo -v q
dotnet build stubs/Host/Host.csproj -nologo -v q
tail -f /dev/null | mono stubs/Server/bin/Debug/net48/Server.exe --dados stubs/Server/dados.xml > stubs/Server/servidor.log 2>&1 &
trap 'pkill -P $$ tail 2>/dev/null || true' EXIT
sleep 1
mono stubs/Host/bin/Debug/net48/Host.exe "${1:-dispositivos}"
