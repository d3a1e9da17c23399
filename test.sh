#!/usr/bin/env bash
# Builds the stand-ins, the plug-in, the example host and the tests, then runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/Tests.csproj -nologo -v q -c Debug
[ -f examples/Host/ExampleHost.csproj ] && dotnet build examples/Host/ExampleHost.csproj -nologo -v q -c Debug
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe)
status=0
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -xml tests/bin/results.xml -noshadow || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('tests/bin/results.xml').getroot().find('assembly')
print(f"{a.get('passed')} passed, {a.get('failed')} failed, {a.get('skipped')} skipped")
PY
exit $status
