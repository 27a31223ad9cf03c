#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono (xvfb-run gives the dialogs a display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build CivilView.sln -c Release -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/CivilView.Tests/bin/Release/net48/CivilView.Tests.dll -noshadow
