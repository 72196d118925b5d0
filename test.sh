#!/bin/bash
# Builds everything and runs all tests (xunit under Mono); the tests start the site themselves
# when it is not running, and stop what they started.
set -e
cd "$(dirname "$0")"
./build.sh
PACKAGES=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mkdir -p run
export MONO_IOMAP=all
status=0
mono "$PACKAGES/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/BCC.Tests.dll -parallel none -noshadow -xml run/test-results.xml "$@" || status=$?
if [ -f run/test-results.xml ]; then
    passed=$(grep -o 'result="Pass"' run/test-results.xml | wc -l)
    failed=$(grep -o 'result="Fail"' run/test-results.xml | wc -l)
    echo "$passed passed, $failed failed"
fi
exit $status
