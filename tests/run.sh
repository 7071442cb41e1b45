#!/usr/bin/env bash
# Builds the program and its tests, starts the SQL Server stand-in on a free catalog folder and
# runs every test with Mono under Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build -v q -nologo tests/SchoolAccounting.Tests.csproj
dotnet build -c Release -v q -nologo stubs/SqlServer/SqlServer.csproj
export PATH="$PWD/stubs/explorer:$PATH"
export SQLSERVER_PORT=${SQLSERVER_PORT:-14331} SQLSERVER_PASSWORD=StandIn-1 MONO_IOMAP=all
DATA=$(mktemp -d)
dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port $SQLSERVER_PORT --data "$DATA" \
    --schema Database/SchoolAccounting.sql --user sa --password $SQLSERVER_PASSWORD &
trap 'kill $!; rm -rf "$DATA"' EXIT
for i in $(seq 100); do (echo > /dev/tcp/127.0.0.1/$SQLSERVER_PORT) 2>/dev/null && break; sleep 0.2; done
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
    tests/bin/Debug/net48/SchoolAccounting.Tests.dll -noshadow "$@"
