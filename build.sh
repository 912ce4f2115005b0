#!/bin/bash
# Builds every part (the .NET projects and the native stand-ins in stubs/) and runs all the tests
# with the NUnit console under Mono, in the console's own process, inside xvfb-run for the WinForms tests.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Scenario.slnx -nologo -v:q
NUNIT="$HOME/.nuget/packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
cd tests/bin/Debug
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$NUNIT" Scenario.Tests.dll --process=InProcess --noresult --noheader "$@"
