#!/usr/bin/env bash
# Builds the program and the tests, then runs the tests under xvfb-run (see README.md).
set -eu
cd "$(dirname "$0")"
xbuild /nologo /v:minimal tests/Cloudflare_DDNS.Tests.csproj
out=tests/bin/Debug
# The INI lands beside the runner's exe, and Mono loads libkernel32.so beside the program's exe.
cp /usr/lib/nunit/nunit-console.exe /usr/lib/nunit/nunit-console.exe.config src/bin/Debug/libkernel32.so $out/
export MONO_REGISTRY_PATH=$PWD/$out/registry MONO_IOMAP=all
rm -rf "$MONO_REGISTRY_PATH"
mkdir -p "$MONO_REGISTRY_PATH/LocalMachine/software/microsoft/windows/currentversion/run"
cd $out
xvfb-run -a mono nunit-console.exe -nologo -noshadow Cloudflare_DDNS.Tests.dll "$@"
