#!/bin/bash
# Stand-in bench for the operator program: starts the serial pty pairs, a virtual X display when
# none is set, the program in the background, and the Bench stand-ins (tester gateway, PLC, network
# scanners, MES) in the foreground, where leak/pressure/scan commands are typed.
# Build first: dotnet build WELNOVIA.slnx   (builds the program and stubs/Bench)
# Serial ports for the program: /tmp/leak/ttyScan1..4 (scanners; type into /tmp/leak/ttyScan<n>b)
# and /tmp/leak/ttyPLC (PLC in SerialPort mode; Bench answers on /tmp/leak/ttyPLCb).
set -euo pipefail

STUBS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(dirname "$STUBS")"
BENCH="$STUBS/Bench/bin/Debug/net48/Bench.exe"
APPDIR="$ROOT/src/bin/Debug/net48"
PTYDIR=/tmp/leak
PIDS=()

cleanup() {
    for pid in "${PIDS[@]}"; do kill "$pid" 2>/dev/null || true; done
}
trap cleanup EXIT
trap 'exit 130' INT TERM

if [ ! -f "$BENCH" ]; then
    echo "missing $BENCH: run 'dotnet build WELNOVIA.slnx' in $ROOT first" >&2
    exit 1
fi
if [ ! -f "$STUBS/serialshim.so" ]; then
    gcc -shared -fPIC -o "$STUBS/serialshim.so" "$STUBS/serialshim.c" -ldl
fi

mkdir -p "$PTYDIR"
for name in ttyScan1 ttyScan2 ttyScan3 ttyScan4 ttyPLC; do
    rm -f "$PTYDIR/$name" "$PTYDIR/${name}b"
    socat pty,raw,echo=0,link="$PTYDIR/$name" pty,raw,echo=0,link="$PTYDIR/${name}b" &
    PIDS+=($!)
done
for name in ttyScan1 ttyScan2 ttyScan3 ttyScan4 ttyPLC; do
    for _ in $(seq 50); do [ -e "$PTYDIR/${name}b" ] && break; sleep 0.1; done
done

if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1400x900x24 -nolisten tcp >/dev/null 2>&1 &
    PIDS+=($!)
    export DISPLAY=:99
fi

# The program starts after the stand-ins are listening.
if [ -f "$APPDIR/WELNOVIA.exe" ]; then
    (sleep 2; cd "$APPDIR" && LD_PRELOAD="$STUBS/serialshim.so" MONO_IOMAP=all exec mono WELNOVIA.exe) &
    PIDS+=($!)
else
    echo "note: $APPDIR/WELNOVIA.exe not built; starting the stand-ins only" >&2
fi

mono "$BENCH" --plc-serial "$PTYDIR/ttyPLCb" "$@"
