#!/bin/bash
# Installs what is missing, starts PostgreSQL, makes the databases, builds and runs all the tests.
set -e
cd "$(dirname "$0")/.."
bash scripts/setup.sh
xvfb-run -a dotnet test tests/SelvaZa.Tests
