#!/bin/bash
# Builds everything and runs the tests under Mono inside a virtual X display.
set -o pipefail
cd "$(dirname "$0")"
dotnet build MRC.slnx -nologo -v q || exit 1
RUNNER="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)"
export MONO_IOMAP=all
xvfb-run -a mono "$RUNNER" tests/bin/Debug/net48/Taltezo.Tests.dll -parallel none -noappdomain "$@"
