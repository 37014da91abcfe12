#!/bin/sh
# Starts the archive service from the checkout it sits in (as root): puts the shipped Setup.xml into
# its app data folder /usr/share/TELLERAArchiveService (a file already there is kept), starts the SQL
# Server stand-in on 127.0.0.1:1433 (databases in $SQL_DATA, made from database/), then the service
# under mono-service in the foreground, with AllUsersProfile set to /usr/share (Mono's common application
# data folder, as Windows sets it; restores unpack the site images into its TELLERA folder). The log is
# /usr/share/TELLERAArchiveService/VerboseLog.txt.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
APPDATA=/usr/share/TELLERAArchiveService
SQL_DATA=${SQL_DATA:-/var/lib/zalvero-sqlserver}
mkdir -p "$APPDATA"
[ -e "$APPDATA/Setup.xml" ] || cp "$ROOT/006_TELLERAArchiveService/Setup.xml" "$APPDATA/Setup.xml"
# The log tests for Setup.XML and opens Setup.xml.
[ -e "$APPDATA/Setup.XML" ] || ln -s Setup.xml "$APPDATA/Setup.XML"
dotnet "$ROOT/stubs/SqlServer/bin/SqlServer.dll" --port 1433 --data "$SQL_DATA" --schema "$ROOT/database" --parent $$ &
cd "$ROOT/bin"
MONO_IOMAP=all AllUsersProfile=/usr/share exec mono-service --debug --no-daemon -l:/tmp/TELLERAArchiveService.lock TELLERAArchiveService.exe
