#!/usr/bin/env bash
# Starts the program under Mono, building it first if needed, with an X server (Xvfb) where there is
# no display. It runs in its output folder, so its profile Login.xml is kept beside it.
set -euo pipefail
cd "$(dirname "$0")"
out=HedgehogDataEncryption/bin/Debug/net48
[ -f "$out/HedgehogDataEncryption.exe" ] || dotnet build HedgehogDataEncryption/HedgehogDataEncryption.csproj
cd "$out"
# Mono names a process after its runtime binary, and the program finds a running copy of itself by
# its name, so it runs in a copy of the runtime named HedgehogDataEncryption.
cp -u "$(readlink -f "$(command -v mono)")" HedgehogDataEncryption
export MONO_IOMAP=all
run=""; [ -n "${DISPLAY:-}" ] || run="xvfb-run -a"
exec $run ./HedgehogDataEncryption HedgehogDataEncryption.exe
