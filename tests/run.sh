#!/usr/bin/env bash
# Builds everything and runs the tests under Mono inside Xvfb; prints "N passed, N failed".
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
need=""
command -v mono >/dev/null && [ -f /usr/lib/mono/4.5/System.Windows.Forms.dll ] || need="$need mono-devel"
command -v xvfb-run >/dev/null || need="$need xvfb xauth"
command -v socat >/dev/null || need="$need socat"
command -v gcc >/dev/null || need="$need gcc"
if [ -n "$need" ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi
cd "$root"
dotnet build WELNOVIA.slnx -nologo -v q
gcc -shared -fPIC -o stubs/serialshim.so stubs/serialshim.c -ldl
out="$root/tests/bin/Debug/net48"
# The runner runs from the test folder, in the tests' own app domain, so the program finds its files there.
cp -n ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/* "$out/"
run() {
    rm -f "$out/result.xml"
    LD_PRELOAD="$root/stubs/serialshim.so" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1400x900x24" \
        mono "$out/xunit.console.exe" "$out/WELNOVIA.Tests.dll" -xml "$out/result.xml" -parallel none -noappdomain
}
set +e
run
rc=$?
if [ $rc -gt 128 ]; then
    # A crash of the Mono runtime itself (ended by a signal), not a failing test: run once more.
    echo "mono ended by signal $((rc - 128)); running the tests once more"
    run
    rc=$?
fi
set -e
if [ ! -f "$out/result.xml" ]; then
    echo "the test run crashed (exit code $rc), no results"
    exit 1
fi
python3 - "$out/result.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $rc
