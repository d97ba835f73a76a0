#!/usr/bin/env bash
# Starts the server on 127.0.0.1 (see README).
set -e
source "$(dirname "$0")/prepare.sh"
dotnet build "$ROOT/src/K_FN_SERVER.csproj" -nologo -v q
cd "$ROOT/src/bin/Debug/net48" && exec mono K_FN_SERVER.exe
