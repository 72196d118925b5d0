#!/bin/bash
# Builds the site's assemblies into src/bin/ and the tests into tests/bin/.
set -e
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v quiet "$@"
