#!/bin/bash
# Builds the solution and runs the xunit tests under Mono and Xvfb; prints "N passed, N failed".
set -eo pipefail
cd "$(dirname "$0")"
dotnet build LanneNex.sln -c Debug -v q -nologo -clp:NoSummary
export MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
out=$(mktemp)
set +e
xvfb-run -a mono "$runner" tests/LanneNex.Tests/bin/Debug/net48/LanneNex.Tests.dll -noshadow 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E "Total: [0-9]+" "$out" | tail -1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" -eq 0 ] && [ "$total" -gt 0 ]
