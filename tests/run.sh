#!/usr/bin/env bash
# The README's test command: installs Mono and Xvfb when missing, builds the tests with the program and the
# stand-ins they reference, and runs them under Mono with a virtual display. Its last line is "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || [ ! -e /usr/lib/libgdiplus.so ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete xvfb libgdiplus
fi
dotnet build tests/ZentaNor.Tests/ZentaNor.Tests.csproj -v q -nologo
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
set +e
# Mono's X11 input method is not safe while two threads run windows (a later launch asks on its own thread).
MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled timeout 1800 xvfb-run -a mono "$runner" tests/ZentaNor.Tests/bin/Debug/net48/ZentaNor.Tests.dll -parallel none 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
set -e
summary=$(grep -E "Total: [0-9]+" "$log" | tail -1 || true)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
total=${total:-0} failed=${failed:-0} errors=${errors:-1}
echo "$((total - failed)) passed, $((failed + errors)) failed"
exit $status
