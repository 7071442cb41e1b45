#!/usr/bin/env bash
# Starts the program on this machine: builds it, starts the SQL Server stand-in (stubs/SqlServer,
# data kept in ./data) and the education office's web services stand-in (stubs/WebServices, files
# in ./data/webservices, port 14360 as app.config names it), runs the program with Mono on the
# current display and stops the stand-ins when the program ends.
set -e
cd "$(dirname "$0")"
dotnet build -c Release -v q -nologo SchoolAccounting.csproj
dotnet build -c Release -v q -nologo stubs/SqlServer/SqlServer.csproj
dotnet build -c Release -v q -nologo stubs/WebServices/WebServices.csproj
mkdir -p data
dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port 14330 --data data \
    --schema bin/Release/net48/Database/SchoolAccounting.sql --user sa --password StandIn-1 &
SQLSERVER_PID=$!
dotnet stubs/WebServices/bin/Release/net10.0/WebServices.dll --port 14360 --data data/webservices &
WEBSERVICES_PID=$!
trap 'kill $SQLSERVER_PID $WEBSERVICES_PID' EXIT
for port in 14330 14360; do
    for i in $(seq 100); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
done
cd bin/Release/net48
MONO_IOMAP=all mono SchoolAccounting.exe
