#!/usr/bin/env bash
# The one command: installs what the build and the tests need, builds the solution, runs every test.
# net10.0 tests run with `dotnet test`; net48 tests with xunit.runner.console under Mono and Xvfb.
set -uo pipefail
cd "$(dirname "$0")"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1 MONO_IOMAP=all

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
[ -x /usr/lib/postgresql/15/bin/pg_ctl ] || need+=(postgresql)
if [ ${#need[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -q >/dev/null && apt-get install -y -q "${need[@]}" >/dev/null || { echo "apt-get install ${need[*]} failed"; exit 1; }
fi
# Services the tests use (each start script is idempotent).
for s in stubs/*/start.sh tests/*/start-*.sh; do [ -f "$s" ] && { bash "$s" || { echo "$s failed"; exit 1; }; }; done

dotnet build Brivitro.slnx -c Release -nologo -clp:ErrorsOnly || { echo "build failed"; exit 1; }

passed=0; failed=0; rc=0
for proj in tests/*/*.csproj; do
  [ -f "$proj" ] || continue
  name=$(basename "$proj" .csproj)
  if grep -q '<TargetFramework>net48</TargetFramework>' "$proj"; then
    dll=$(ls "$(dirname "$proj")"/bin/Release/net48/"$name".dll 2>/dev/null | head -1)
    runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
    out=$(xvfb-run -a mono "$runner" "$dll" -noappdomain 2>&1); r=$?
    # An X server that fails to start gives no summary at all: one more try then.
    echo "$out" | grep -q 'TEST EXECUTION SUMMARY' || { out=$(xvfb-run -a mono "$runner" "$dll" -noappdomain 2>&1); r=$?; }
    echo "$out" | tail -n 30
    line=$(echo "$out" | grep -E '^\s*=== TEST EXECUTION SUMMARY' -A 3 | grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+' | tail -1)
    t=$(echo "$line" | sed -E 's/Total: ([0-9]+).*/\1/'); e=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+)/\1/')
    [ -n "$line" ] && { passed=$((passed + t - e - f)); failed=$((failed + e + f)); }
  else
    out=$(dotnet test "$proj" -c Release --no-build -nologo 2>&1); r=$?
    echo "$out" | grep -vE '^\s*$' | tail -n 30
    line=$(echo "$out" | grep -oE 'Failed: +[0-9]+, Passed: +[0-9]+' | tail -1)
    [ -n "$line" ] && { failed=$((failed + $(echo "$line" | sed -E 's/Failed: +([0-9]+).*/\1/'))); passed=$((passed + $(echo "$line" | sed -E 's/.*Passed: +([0-9]+)/\1/'))); }
  fi
  [ $r -ne 0 ] && { rc=1; echo "FAILED: $proj"; }
done
echo "$passed passed, $failed failed"
exit $rc
