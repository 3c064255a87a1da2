#!/bin/bash
# Builds SelvaZa and starts it on the current display ($DISPLAY). The database must exist:
# run scripts/setup.sh once first.
set -e
cd "$(dirname "$0")/.."
dotnet build src/SelvaZa.csproj -nologo -v q
exec mono src/bin/Debug/net48/SelvaZa.exe
