#!/bin/bash
# Builds the library, the bridge, the tests, the IdeHost example and the stand-ins of stubs/ into build/.
# "bash build.sh test" then runs all the tests under Mono (xunit console runner, under Xvfb where
# there is no display), with a HOME and a Mono registry of their own under build/; the results are written to
# build/test-results.xml.
set -e
cd "$(dirname "$0")"
mkdir -p build
gcc -shared -fPIC -O2 -o build/libkernel32.so stubs/kernel32/kernel32.c
gcc -shared -fPIC -O2 -o build/libmsvcstl.so stubs/msvcstl/msvcstl.c
install -m 755 stubs/CvsConflictEditor/CvsConflictEditor.sh build/CvsConflictEditor.exe
dotnet build -nologo -v q tests/SeldaFen.GitSccLib.Tests/SeldaFen.GitSccLib.Tests.csproj
dotnet build -nologo -v q examples/IdeHost/IdeHost.csproj

if [ "$1" = "test" ]; then
	export MONO_IOMAP=all
	runner=$(ls "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
	# The user's and the machine's settings (Mono's registry, the recent lists, the log) go to build/.
	export HOME="$PWD/build/home" MONO_REGISTRY_PATH="$PWD/build/registry"
	rm -rf "$HOME" "$MONO_REGISTRY_PATH"
	mkdir -p "$HOME" "$MONO_REGISTRY_PATH"
	x=""
	[ -z "$DISPLAY" ] && x="xvfb-run -a"
	$x mono "$runner" build/SeldaFen.GitSccLib.Tests.dll -noshadow -parallel none -xml build/test-results.xml
fi
