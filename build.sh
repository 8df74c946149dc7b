#!/bin/bash
# Builds the library, the bridge, the tests, the IdeHost example and the native stand-ins of stubs/ into build/.
# "bash build.sh test" then runs all the tests under Mono (xunit console runner, under Xvfb where
# there is no display); the results are written to build/test-results.xml.
set -e
cd "$(dirname "$0")"
mkdir -p build
gcc -shared -fPIC -O2 -o build/libkernel32.so stubs/kernel32/kernel32.c
gcc -shared -fPIC -O2 -o build/libmsvcstl.so stubs/msvcstl/msvcstl.c
dotnet build -nologo -v q tests/SeldaFen.GitSccLib.Tests/SeldaFen.GitSccLib.Tests.csproj
dotnet build -nologo -v q examples/IdeHost/IdeHost.csproj

if [ "$1" = "test" ]; then
	export MONO_IOMAP=all
	runner=$(ls "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
	x=""
	[ -z "$DISPLAY" ] && x="xvfb-run -a"
	$x mono "$runner" build/SeldaFen.GitSccLib.Tests.dll -noshadow -parallel none -xml build/test-results.xml
fi
