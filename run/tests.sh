#!/usr/bin/env bash
# Builds everything, then runs the tests one test class per test host: several tests use
# AppDomains, and Mono 6.8 crashes now and then in a host that creates and unloads many of them.
# A class whose host crashes or has not finished after 15 minutes runs once more, then counts as
# failed. Prints each class's result and a closing "N passed, N failed"; exits 1 when a test fails.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build Enterprise.sln || exit 1
passed=0; failed=0
for class in $(grep -ho "^    public class [A-Za-z]*Tests\b" tests/Enterprise.Tests/*.cs | awk '{print $3}' | sort -u); do
    for try in 1 2; do
        out=$(timeout 900 dotnet test tests/Enterprise.Tests --no-build --filter "FullyQualifiedName~Enterprise.Tests.$class." 2>&1)
        summary=$(echo "$out" | grep -E "(Passed|Failed)!" | tail -1)
        echo "$out" | grep -q "Test Run Aborted" || [ -z "$summary" ] || break
        echo "$out" | grep -q "No test matches the given testcase filter" && break
    done
    # a class whose file the test project leaves out
    echo "$out" | grep -q "No test matches the given testcase filter" && continue
    if [ -z "$summary" ] || echo "$out" | grep -q "Test Run Aborted"; then
        echo "$out"
        echo "$class: the test host did not finish"
        failed=$((failed + 1))
        continue
    fi
    echo "$out" | grep -E "^\s+Failed |Error Message" -A3 || true
    echo "$class: $summary"
    passed=$((passed + $(echo "$summary" | sed -E 's/.*Passed: *([0-9]+).*/\1/')))
    failed=$((failed + $(echo "$summary" | sed -E 's/.*Failed: *([0-9]+), Passed.*/\1/')))
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
