#!/bin/bash
# Starts the program: the unit stand-in (only what is not already running), a build of the program
# when its sources changed, then the program under Mono (inside xvfb-run when there is no display).
cd "$(dirname "$0")"
bash stubs/unit/start.sh || exit 1
dotnet build Taltezo.Apps.MRC.Configuration/Taltezo.Apps.MRC.Configuration.csproj -nologo -v q || exit 1
bash stubs/swlib/build.sh || exit 1
cd Taltezo.Apps.MRC.Configuration/bin/Debug/net48 || exit 1
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono Taltezo.Apps.MRC.Configuration.exe "$@"
fi
exec mono Taltezo.Apps.MRC.Configuration.exe "$@"
