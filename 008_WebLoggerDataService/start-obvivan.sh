#!/bin/sh
# Starts the ObviVan data service from the checkout it sits in (as root): puts the shipped settings
# into its app data folder /usr/share/ObviVan (files already there are kept), starts the SQL Server
# stand-in on 127.0.0.1:1433 (databases in $SQL_DATA, made from database/), then the service under
# mono-service in the foreground. The log is /usr/share/ObviVan/VerboseLog.txt.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
APPDATA=/usr/share/ObviVan
SQL_DATA=${SQL_DATA:-/var/lib/zalvero-sqlserver}
mkdir -p "$APPDATA/Reports"
for f in server.cnf Setup.xml GprsCollector.xml; do
    [ -e "$APPDATA/$f" ] || cp "$ROOT/008_WebLoggerDataService/data/$f" "$APPDATA/$f"
done
# The libraries test for Setup.XML and open Setup.xml.
[ -e "$APPDATA/Setup.XML" ] || ln -s Setup.xml "$APPDATA/Setup.XML"
cp "$ROOT/bin/SensorDefs.XML" "$ROOT/bin/SensorDefs.xsd" "$APPDATA/"
dotnet "$ROOT/stubs/SqlServer/bin/SqlServer.dll" --port 1433 --data "$SQL_DATA" --schema "$ROOT/database" --parent $$ &
cd "$ROOT/bin"
MONO_IOMAP=all exec mono-service --debug --no-daemon -l:/tmp/ObviVan.lock ObviVan.exe
