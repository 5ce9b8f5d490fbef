#!/bin/bash
# Builds every part (with stubs/win32) and runs all tests under mono: bash build.sh
set -euo pipefail
cd "$(dirname "$0")"
dotnet build build.proj -c Release -nologo -v:minimal
export MONO_IOMAP=all
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb=()
if [ -z "${DISPLAY:-}" ] && command -v xvfb-run >/dev/null; then xvfb=(xvfb-run -a); fi
log=$(mktemp)
status=0
for dll in tests/*/bin/Release/net48/*.Tests.dll; do
  (cd "$(dirname "$dll")" && "${xvfb[@]}" mono "$runner" "$(basename "$dll")" -nologo) 2>&1 | tee -a "$log" || status=1
done
# One closing line for all assemblies: 'N passed, N failed, N skipped'.
awk -F'[:,] *' '/Total: [0-9]+, Errors/ { t+=$2; e+=$4; f+=$6; s+=$8 }
  END { printf "tests: %d passed, %d failed, %d skipped\n", t-e-f-s, e+f, s; exit (t == 0 || e+f > 0) }' "$log" || status=1
rm -f "$log"
exit $status
