#!/bin/bash
# Starts the example host: ./run.sh <EntryPoint> [NAME=VALUE ...] | ./run.sh install|uninstall TargetDir=<dir> Version=<v>
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
source "$ROOT/stubs/env.sh"
dotnet build -nologo -v q -clp:ErrorsOnly "$ROOT/examples/RunCustomAction" >&2
exec mono "$ROOT/examples/RunCustomAction/bin/Debug/net48/RunCustomAction.exe" "$@"
