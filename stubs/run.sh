#!/bin/bash
# Starts the stand-ins for the outside servers on this machine, and the program pointed at them
# (a copy of the built program whose settings set its outside addresses to the stand-ins).
# Usage: bash stubs/run.sh [port]   (build first: bash test.sh, or dotnet build LanneNex.sln)
set -e
cd "$(dirname "$0")/.."
port=${1:-18080}
run=$(mktemp -d)
cp -r 001_LanneNex/bin/Debug/net48/. "$run/"
mono stubs/Servers/bin/Debug/net48/LanneNex.Stubs.Servers.exe "$port" --program "$run/LanneNex.exe" & servers=$!
mono stubs/DuplexService/bin/Debug/net48/DuplexService.exe & duplex=$!
trap 'kill $servers $duplex 2>/dev/null' EXIT
for i in $(seq 100); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then mono "$run/LanneNex.exe"; else xvfb-run -a mono "$run/LanneNex.exe"; fi
