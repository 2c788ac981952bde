#!/usr/bin/env bash
# Starts NorraRo here: builds it, sets up MariaDB and the settings (setup-db.sh), starts Xvfb and a window
# manager where there is no display, and runs NorraRo.exe under Mono from the folder holding its data files.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
out=$here/bin/Debug/net48
dotnet build "$here/NorraRo.csproj" -v q -nologo
bash "$here/setup-db.sh" "$out"
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:99
  pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 & sleep 2; }
  pgrep -x matchbox-window- >/dev/null || { matchbox-window-manager -use_titlebar no >/dev/null 2>&1 & sleep 1; }
fi
cd "$out"
MONO_IOMAP=all exec mono NorraRo.exe
