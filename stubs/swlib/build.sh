#!/bin/bash
# Builds the swlibDLL.dll stand-in and puts it where Mono looks for "swlibDLL.dll": beside the test
# assembly and beside the program.
set -e
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libswlibDLL.so zone.c mru5pdecode.c
for dir in ../../tests/bin/Debug/net48 ../../Taltezo.Apps.MRC.Configuration/bin/Debug/net48; do
    mkdir -p "$dir"
    cp bin/libswlibDLL.so "$dir/"
done
