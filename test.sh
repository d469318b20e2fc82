#!/usr/bin/env bash
# Installs what this machine lacks (Debian packages), builds the solution and runs every test
# under Mono, with an X server (Xvfb) for the forms and the SQL Server stand-in for the data layer.
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-devel libmono-system-windows-forms4.0-cil libgdiplus fonts-dejavu-core xvfb xauth python3"
if ! dpkg -s $packages >/dev/null 2>&1; then
    sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
    $sudo apt-get update
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y --no-install-recommends $packages
fi

dotnet build HedgehogDataEncryption.sln

python3 stubs/sqlserver.py &
sqlserver=$!
trap 'kill $sqlserver 2>/dev/null || true' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/11433) 2>/dev/null; do sleep 0.1; done

MONO_IOMAP=all xvfb-run -a dotnet test HedgehogDataEncryption.sln --no-build
