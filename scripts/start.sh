#!/usr/bin/env bash
# Starts SOLMEREN Home Inspector, opening the report named by the optional argument.
# Builds the program first if it has not been built; run scripts/test.sh once to install
# what it needs.
set -euo pipefail
here="$(cd "$(dirname "$0")/.." && pwd)"

bash "$here/scripts/setup.sh"
program="$here/src/bin/Release/net48/TelveDex.exe"
[ -f "$program" ] || dotnet build "$here/src/TelveDex.csproj" -c Release

report=()
if [ $# -gt 0 ]; then
    report=("$(realpath "$1")")
fi
MONO_IOMAP=all exec mono "$program" "${report[@]}"
