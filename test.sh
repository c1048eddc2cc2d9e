#!/bin/sh
# Builds the game, the editor and the tests, then runs every test under Mono.
# Tests that draw need an X display: run under a desktop, or as `xvfb-run -a ./test.sh`.
set -e
cd "$(dirname "$0")"
dotnet build ST3.slnx
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# The game keeps its files under $HOME/StarTropics III; the tests get a scratch home of their own.
# -noshadow keeps the game's assembly beside libOggWrapper.so, where Mono looks for it.
rm -rf bin/testhome && mkdir -p bin/testhome
HOME="$PWD/bin/testhome" MONO_IOMAP=all ALSOFT_DRIVERS=null mono "$runner" tests/*/bin/Debug/net48/*.Tests.dll -parallel none -noshadow
