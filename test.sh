#!/bin/bash
# Builds everything and runs the tests under Mono inside a virtual X display.
# Extra arguments go to the xunit console (e.g. -class Taltezo.Tests.DrawingTests).
set -o pipefail
cd "$(dirname "$0")"
dotnet build MRC.slnx -nologo -v q || exit 1
[ -f stubs/swlib/build.sh ] && { bash stubs/swlib/build.sh || exit 1; }
if [ -f stubs/unit/start.sh ]; then
    (exec 3<>/dev/tcp/127.0.0.1/21) 2>/dev/null || trap 'bash stubs/unit/stop.sh' EXIT
    bash stubs/unit/start.sh || exit 1
fi
RUNNER="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)"
export MONO_IOMAP=all
xvfb-run -a mono "$RUNNER" tests/bin/Debug/net48/Taltezo.Tests.dll -parallel none -noappdomain "$@"
