#!/usr/bin/env bash
# Starts the program on this machine: builds it, starts the SQL Server stand-in (stubs/SqlServer,
# data kept in ./data), runs the program with Mono on the current display and stops the stand-in
# when the program ends.
set -e
cd "$(dirname "$0")"
dotnet build -c Release -v q -nologo SchoolAccounting.csproj
dotnet build -c Release -v q -nologo stubs/SqlServer/SqlServer.csproj
mkdir -p data
dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port 14330 --data data \
    --schema bin/Release/net48/Database/SchoolAccounting.sql --user sa --password StandIn-1 &
trap 'kill $!' EXIT
for i in $(seq 100); do (echo > /dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
export PATH="$PWD/stubs/explorer:$PATH"
cd bin/Release/net48
MONO_IOMAP=all mono SchoolAccounting.exe
