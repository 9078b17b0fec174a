#!/bin/bash
# Builds the stand-ins and runs the tests under Mono, with the registry in a fresh folder.
set -eo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
source "$ROOT/stubs/env.sh"
export MONO_REGISTRY_PATH="$(mktemp -d)"
trap 'rm -rf "$MONO_REGISTRY_PATH"' EXIT
dotnet test "$ROOT/tests/InstallCustomActions.Tests" "$@" | tee "$MONO_REGISTRY_PATH.log" || status=$?
# The summary once more as "N passed, N failed, N skipped".
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\), Skipped: *\([0-9]*\).*/\2 passed, \1 failed, \3 skipped/p' "$MONO_REGISTRY_PATH.log"
rm -f "$MONO_REGISTRY_PATH.log"
exit ${status:-0}
