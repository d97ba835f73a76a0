#!/usr/bin/env bash
# Starts the server on 127.0.0.1 (see README), in .run so that its system folders are .run/data.
set -e
source "$(dirname "$0")/prepare.sh"
dotnet build "$ROOT/src/K_FN_SERVER.csproj" -nologo -v q
cd "$RUN" && exec mono "$ROOT/src/bin/Debug/net48/K_FN_SERVER.exe"
