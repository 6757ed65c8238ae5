#!/bin/sh
# Builds the program and starts it under Mono, in a virtual display where there is none.
# A user without a presets.xml first gets a copy of the stand-in.
set -e
cd "$(dirname "$0")/.."
presets="${XDG_CONFIG_HOME:-$HOME/.config}/HandBrake"
if [ ! -f "$presets/presets.xml" ]; then
    mkdir -p "$presets"
    cp stubs/HandBrake/presets.xml "$presets/"
fi
dotnet build src -c Release -v quiet -nologo
cd src/bin/Release/net48
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    exec mono HandBrake_Encoder.exe
else
    exec xvfb-run -a -s "-screen 0 1024x768x24" mono HandBrake_Encoder.exe
fi
