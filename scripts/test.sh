#!/bin/sh
# Installs what is missing, builds the program and its tests, and runs the tests under Mono
# and Xvfb, with HOME in a new folder that holds a copy of the stand-in presets.xml.
set -e
cd "$(dirname "$0")/.."
missing=""
for package in mono-complete xvfb xauth handbrake-cli ffmpeg; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    sudo=$(test "$(id -u)" = 0 || echo sudo)
    $sudo apt-get update -qq
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq $missing
fi
dotnet build tests/HandBrake_Encoder.Tests -c Release
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
home=$(mktemp -d)
mkdir -p "$home/.config/HandBrake"
cp stubs/HandBrake/presets.xml "$home/.config/HandBrake/"
cd tests/HandBrake_Encoder.Tests/bin/Release/net48
HOME=$home MONO_IOMAP=all xvfb-run -a mono "$runner" HandBrake_Encoder.Tests.dll -parallel none "$@"
