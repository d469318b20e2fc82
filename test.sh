#!/usr/bin/env bash
# Installs what this machine lacks (Debian packages), builds the solution and runs every test
# under Mono, with an X server (Xvfb) for the forms.
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-devel libmono-system-windows-forms4.0-cil libgdiplus xvfb xauth"
if ! dpkg -s $packages >/dev/null 2>&1; then
    sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
    $sudo apt-get update
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y --no-install-recommends $packages
fi

dotnet build HedgehogDataEncryption.sln
MONO_IOMAP=all xvfb-run -a dotnet test HedgehogDataEncryption.sln --no-build
