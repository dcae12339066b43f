#!/usr/bin/env bash
# Starts the PLC stand-in in the background (PLC_ARGS: its arguments; it reads commands from the FIFO $PLC_INPUT),
# waits for its port, runs the host with the given arguments and stops the PLC at the end.
set -euo pipefail
cd "$(dirname "$0")/.."
PLC_INPUT="${PLC_INPUT:-/tmp/plc.in}"
dotnet build stubs/Host -v q -nologo >/dev/null
dotnet build stubs/Plc -v q -nologo >/dev/null
rm -f "$PLC_INPUT" && mkfifo "$PLC_INPUT"
exec 3<>"$PLC_INPUT"
dotnet run --no-build --project stubs/Plc -- ${PLC_ARGS:-} <&3 >/tmp/plc.log 2>&1 &
PLC=$!
trap 'kill $PLC 2>/dev/null; exec 3>&-; rm -f "$PLC_INPUT"' EXIT
for _ in $(seq 150); do (exec 9<>/dev/tcp/127.0.0.1/8080) 2>/dev/null && break; sleep 0.2; done
dotnet run --no-build --project stubs/Host -- "$@"
