#!/usr/bin/env bash
# Builds the portal and its tests, starts a copy of the web root with a fresh database on port 8181,
# runs the xunit tests against it and prints "N passed, N failed".
# Settings: PORT (default 8181); arguments go to the xunit console (e.g. -class LANVIRIA.Tests.StartTests).
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
bash "$root/scripts/install.sh"
dotnet build "$root/tests/LANVIRIA.Tests/LANVIRIA.Tests.csproj" -nologo -v q
export PORT=${PORT:-8181}
web="$root/.run/test-web-$PORT"
rm -rf "$web"; mkdir -p "$web"
cp -r "$root/src/." "$web/"
rm -rf "$web/obj" "$web/App_Data/OSS.db" "$web/App_Data/Mail" "$web/App_Data/Attachments"
WEBROOT="$web" bash "$root/scripts/start.sh"
trap 'bash "$root/scripts/start.sh" stop' EXIT
export LANVIRIA_URL=http://127.0.0.1:$PORT/ LANVIRIA_ROOT="$web"
set +e
mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    "$root/tests/LANVIRIA.Tests/bin/Debug/net48/LANVIRIA.Tests.dll" -parallel none -noshadow "$@" | tee "$root/.run/test-$PORT.log"
rc=${PIPESTATUS[0]}
line=$(grep -E "Total: [0-9]+" "$root/.run/test-$PORT.log" | tail -1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -n "$line" ] || { total=0; failed=1; errors=0; skipped=0; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
