#!/bin/sh
# Starts BrineNex with its stand-ins from stubs/: builds everything, builds the device stand-in
# libSmartNetInfo.so beside BrineNex.exe, starts the Engine stand-in (its options, such as
# --clients 0, are passed on), then runs BrineNex in the current folder, which holds
# "VELNONOR Display PPC.xml". Without a display, on a screen of the device's size:
#   xvfb-run -a -s "-screen 0 240x320x24" stubs/start.sh
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/BrineNex.slnx" -v q -nologo
out="$root/BrineNex/bin/Debug/net48"
gcc -shared -fPIC -o "$out/libSmartNetInfo.so" "$root/stubs/SmartNetInfo.c"
# A Pocket PC window manager, when installed, maximizes the windows as the device does.
if command -v matchbox-window-manager >/dev/null; then matchbox-window-manager 2>/dev/null & fi
mono "$root/stubs/Engine/bin/Debug/net48/Engine.exe" "$@" &
engine=$!
trap 'kill $engine; pkill -P $$ matchbox-window' EXIT
mono "$out/BrineNex.exe"
