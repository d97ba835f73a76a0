#!/usr/bin/env bash
# Builds the server and runs all tests (see README).
set -e
source "$(dirname "$0")/prepare.sh"
dotnet test "$ROOT/tests/K_FN_SERVER.Tests" "$@"
