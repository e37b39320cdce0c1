#!/usr/bin/env bash
# Installs what is missing, builds the program and its tests, and runs the tests under Xvfb.
# The last line is the runner's totals as "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."

bash scripts/setup.sh
dotnet build tests/TelveDex.Tests/TelveDex.Tests.csproj -c Release

# The tests get a registry of their own, so they neither see nor change the user's settings.
scratch=$(mktemp -d)
export MONO_REGISTRY_PATH="$scratch/registry"
export MONO_IOMAP=all

set +e
HOME="$scratch" timeout 1800 xvfb-run -a mono tests/TelveDex.Tests/bin/Release/net48/TelveDex.Tests.exe 2>&1 | tee "$scratch/output.txt"
set -e

totals=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$scratch/output.txt" | tail -n 1 || true)
rm -rf "$scratch"
if [ -z "$totals" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
total=$(echo "$totals" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$totals" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$totals" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$totals" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
# The totals decide: Mono may still report an error from a finalizer after the runner is done.
[ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
