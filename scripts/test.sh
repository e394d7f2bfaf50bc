#!/bin/bash
# Installs the 32-bit runtime, builds both parts and their tests, and runs the
# tests under 32-bit Mono with xunit's console runner.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
cd "$ROOT"
bash scripts/mono32.sh
for part in 001_part 002_part; do
  dotnet build "tests/$part.Tests" -nologo -v q -clp:ErrorsOnly
done
dotnet build examples/JisToSjis -nologo -v q -clp:ErrorsOnly
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
bash scripts/mono32.sh "$RUNNER" \
  tests/001_part.Tests/bin/Debug/net48/001_part.Tests.dll \
  tests/002_part.Tests/bin/Debug/net48/002_part.Tests.dll -noshadow
