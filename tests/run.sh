#!/usr/bin/env bash
# Builds the program and its tests, starts the SQL Server and web-services stand-ins on temporary
# data folders and runs every test with Mono under Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build -v q -nologo tests/SchoolAccounting.Tests.csproj
dotnet build -c Release -v q -nologo stubs/SqlServer/SqlServer.csproj
dotnet build -c Release -v q -nologo stubs/WebServices/WebServices.csproj
export PATH="$PWD/stubs/explorer:$PATH"
export SQLSERVER_PORT=${SQLSERVER_PORT:-14331} SQLSERVER_PASSWORD=StandIn-1 MONO_IOMAP=all
DATA=$(mktemp -d)
dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port $SQLSERVER_PORT --data "$DATA" \
    --schema Database/SchoolAccounting.sql --user sa --password $SQLSERVER_PASSWORD &
SQLSERVER_PID=$!
export WEBSERVICES_PORT=${WEBSERVICES_PORT:-14361} WEBSERVICES_DATA=$(mktemp -d)
dotnet stubs/WebServices/bin/Release/net10.0/WebServices.dll --port $WEBSERVICES_PORT --data "$WEBSERVICES_DATA" &
WEBSERVICES_PID=$!
# the program's user settings (user.config, which Mono keeps per test assembly under XDG_DATA_HOME) of this run only:
# settings saved by an earlier run or another worktree's run would else be read at start
SETTINGS=$(mktemp -d)
trap 'kill $SQLSERVER_PID $WEBSERVICES_PID; rm -rf "$DATA" "$WEBSERVICES_DATA" "$SETTINGS"' EXIT
for port in $SQLSERVER_PORT $WEBSERVICES_PORT; do
    for i in $(seq 100); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
done
XDG_DATA_HOME="$SETTINGS" xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
    tests/bin/Debug/net48/SchoolAccounting.Tests.dll -noshadow "$@"
