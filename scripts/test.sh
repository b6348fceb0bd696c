#!/usr/bin/env bash
# Builds UID02201A and its tests, loads db/ into a fresh database ixlelin_test, runs the tests under Mono
# with xunit.runner.console and ends with the line "N passed, N failed". The trace goes to tests/bin/trace.log.
set -eu -o pipefail
cd "$(dirname "$0")/.."
bash scripts/db.sh ixlelin_test
dotnet build tests/UID02201A.Tests.csproj -c Release -o tests/bin/out -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
rc=0
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/out/UID02201A.Tests.dll \
	2> tests/bin/trace.log | tee tests/bin/result.txt || rc=$?
awk '/Total:/ { gsub(/,/, ""); for (i = 1; i < NF; i++) v[$i] = $(i + 1) }
	END { f = v["Failed:"] + v["Errors:"]; s = v["Skipped:"] + 0;
		printf "%d passed, %d failed%s\n", v["Total:"] - f - s, f, (s ? ", " s " skipped" : "") }' tests/bin/result.txt
exit $rc
