#!/usr/bin/env bash
# Builds the solution and runs every test under Mono (within Xvfb when there is no display).
set -uo pipefail
cd "$(dirname "$0")"
dotnet build DalteVel.sln -v q -nologo || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
display=""
[ -z "${DISPLAY:-}" ] && display="xvfb-run -a"
$display mono "$runner" tests/bin/Debug/net48/DalteVel.Tests.dll -parallel none -noshadow "$@" | tee /tmp/daltevel-tests.log
status=${PIPESTATUS[0]}
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" /tmp/daltevel-tests.log | tail -1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $status
