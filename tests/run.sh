#!/usr/bin/env bash
# Builds and runs the tests under Xvfb with Mono. Mono hangs while it unloads the tests' AppDomain
# after these Windows Forms tests, so this waits for every test's result line, then ends the test
# host that this run started (the run is a session of its own) and prints the summary itself.
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build SdKp.sln -nologo -v q || exit 1
total=$(dotnet test tests/SdKp.Tests --no-build --list-tests | grep -c '^    SdKp\.')
[ "$total" -gt 0 ] || { echo "no tests found"; exit 1; }
log=$(mktemp)
setsid xvfb-run -a -s "-screen 0 1280x900x24" dotnet test tests/SdKp.Tests --no-build --logger "console;verbosity=normal" > "$log" 2>&1 &
runner=$!
end=$((SECONDS + 2400))
while kill -0 "$runner" 2>/dev/null && [ "$SECONDS" -lt "$end" ]; do
  [ "$(grep -a -cE '^ +(Passed|Failed|Skipped) SdKp\.' "$log")" -ge "$total" ] && break
  sleep 2
done
sleep 5
pkill -s "$runner" -f 'testhost.net48' 2>/dev/null
wait "$runner" 2>/dev/null
grep -a -E '^ +(Passed|Failed|Skipped) SdKp\.|^ +(Error Message:|Expected:|Actual:|at SdKp)|^ {3}[A-Z][A-Za-z.]+Exception' "$log"
passed=$(grep -a -cE '^ +Passed SdKp\.' "$log")
failed=$(grep -a -cE '^ +Failed SdKp\.' "$log")
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -eq "$total" ]
