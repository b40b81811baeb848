#!/bin/bash
# Builds the solution and runs the xunit tests under Mono and Xvfb, one test class per process
# (the program keeps its state in statics); prints "N passed, N failed".
set -eo pipefail
cd "$(dirname "$0")"
dotnet build LanneNex.sln -c Debug -v q -nologo -clp:NoSummary
export MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
dll=$PWD/tests/LanneNex.Tests/bin/Debug/net48/LanneNex.Tests.dll
out=$(mktemp)
passed=0; failed=0
set +e
for class in $(grep -ho "class [A-Za-z0-9]*Tests\b" tests/LanneNex.Tests/*.cs | awk '{print $2}' | sort -u); do
  # The runner is stopped once it has printed its summary (or after 15 minutes): a thread the
  # program leaves running must not keep it alive.
  # Run from a scratch folder: the program writes its files to the current folder until a test moves it.
  (cd "$(mktemp -d)" && exec setsid xvfb-run -a mono "$runner" "$dll" -noshadow -appdomains denied -class "LanneNex.Tests.$class") > "$out" 2>&1 &
  pid=$!
  for i in $(seq 1800); do
    grep -q "Total: [0-9]" "$out" && { sleep 1; break; }
    kill -0 $pid 2>/dev/null || break
    sleep 0.5
  done
  kill -- -$pid 2>/dev/null
  wait $pid 2>/dev/null
  cat "$out"
  line=$(grep -E "Total: [0-9]+" "$out" | tail -1)
  if [ -z "$line" ]; then echo "$class: no result (timed out or crashed)"; failed=$((failed + 1)); continue; fi
  total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
  bad=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+), Failed: ([0-9]+).*/\1+\2/')
  skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  passed=$((passed + total - ${bad#*+} - skipped)); failed=$((failed + bad))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
