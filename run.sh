#!/bin/bash
# Starts the example host: ./run.sh <EntryPoint> [NAME=VALUE ...] | ./run.sh install|uninstall TargetDir=<dir> Version=<v>
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
source "$ROOT/stubs/env.sh"
build="$(dotnet build -nologo -v q "$ROOT/examples/RunCustomAction" 2>&1)" || { echo "$build" >&2; exit 1; }
exec mono "$ROOT/examples/RunCustomAction/bin/Debug/net48/RunCustomAction.exe" "$@"
