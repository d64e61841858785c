#!/usr/bin/env bash
# Restores and builds the whole solution, then runs every test assembly under mono with xunit's console runner.
# Forms need a display: without DISPLAY, an Xvfb is started for the run.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
# The code finds its temp folder through TEMP, and needs a named UI culture (not the invariant one).
export TEMP="${TEMP:-/tmp}"
case "${LANG:-C}" in C|C.*|POSIX) export LANG=en_US.UTF-8 ;; esac
dotnet build SpeechExec.slnx -nologo -v:q -clp:NoSummary
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
if [ -z "${DISPLAY:-}" ]; then
  # -noreset: else the server resets when one test assembly's last client leaves, and the next one's first
  # connection can fall into that reset ("Could not open display")
  Xvfb :97 -screen 0 1280x1024x24 -noreset >/dev/null 2>&1 &
  xvfb=$!
  trap 'kill $xvfb 2>/dev/null || true' EXIT
  export DISPLAY=:97
  # a new machine's first Xvfb start takes a while: wait for its socket before the first form is made
  for _ in $(seq 100); do [ -S /tmp/.X11-unix/X97 ] && break; sleep 0.1; done
fi
mkdir -p tests/out
status=0
for dll in tests/*.Tests/bin/Debug/net48/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  mono "$runner" "$dll" -noshadow -parallel none -xml "tests/out/$name.xml" || status=1
done
python3 - <<'PY'
import glob, xml.etree.ElementTree as ET
p = f = s = 0
for x in glob.glob("tests/out/*.xml"):
    for a in ET.parse(x).getroot().iter("assembly"):
        p += int(a.get("passed", 0)); f += int(a.get("failed", 0)); s += int(a.get("skipped", 0))
print(f"tests: {p} passed, {f} failed, {s} skipped")
PY
exit $status
