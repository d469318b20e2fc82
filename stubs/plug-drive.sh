#!/usr/bin/env bash
# Stand-in for plugging a USB flash drive into this machine and pulling it out: a drive is a folder
# bind-mounted under the media folder that HEDGEHOG_MEDIA names (default /media/hedgehog). Needs root.
#   plug-drive.sh plug <folder> [name]   mounts the folder as the drive <name> (default: its name)
#   plug-drive.sh unplug <name>          unmounts the drive <name>
set -euo pipefail
media="${HEDGEHOG_MEDIA:-/media/hedgehog}"
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo

case "${1:-}" in
    plug)
        name="${3:-$(basename "$2")}"
        $sudo mkdir -p "$media/$name"
        $sudo mount --bind "$2" "$media/$name"
        echo "$media/$name" ;;
    unplug)
        $sudo umount "$media/$2"
        $sudo rmdir "$media/$2" ;;
    *)
        echo "usage: $0 plug <folder> [name] | unplug <name>" >&2
        exit 2 ;;
esac
