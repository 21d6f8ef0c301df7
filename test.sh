#!/usr/bin/env bash
# Installs what a new machine lacks, builds everything and runs all tests under Mono and Xvfb.
set -u
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth >/dev/null || exit 1
fi
export MONO_IOMAP=all
dotnet build GaldeNix.ImportManager.slnx -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed "s/^global-packages: //")
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Debug/net48/GaldeNix.ImportManager.Tests.dll -noappdomain -xml tests/bin/results.xml
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
try:
    a = ET.parse("tests/bin/results.xml").getroot().find("assembly")
    print("%s passed, %s failed" % (a.get("passed"), int(a.get("failed")) + int(a.get("errors", "0"))))
except Exception as e:
    print("0 passed, 1 failed")
PY
exit $rc
