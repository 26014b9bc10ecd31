#!/usr/bin/env bash
# Builds the whole solution and runs the xunit tests under Mono; prints "N passed, N failed, N skipped".
set -eu
cd "$(dirname "$0")/.."
dotnet build IPCClient.slnx -nologo -v q
NUGET=$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: //')
cd bin/tests
rm -f result.xml
# The runner is copied beside the tests, so that Application.StartupPath (the program folder the
# code reads its data files from) is the test folder.
cp "$NUGET"/xunit.runner.console/2.9.3/tools/net48/xunit.* .
mono xunit.console.exe IPCTests.dll -xml result.xml || true
[ -s result.xml ] || { echo "0 passed, 1 failed, 0 skipped"; exit 1; }
awk -F'"' '/<assembly /{for(i=1;i<NF;i++){if($i~/ passed=$/)p+=$(i+1);if($i~/ failed=$/||$i~/ errors=$/)f+=$(i+1);if($i~/ skipped=$/)s+=$(i+1)}}END{printf "%d passed, %d failed, %d skipped\n",p,f,s; exit (f>0)}' result.xml
