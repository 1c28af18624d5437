#!/usr/bin/env bash
# 编译网站和测试，启动网站运行全部测试，最后一行是 "N passed, N failed"
set -u
cd "$(dirname "$0")/.."
dotnet build VALVIDEX.csproj -nologo -v q || exit 1
dotnet build Tests/VALVIDEX.Tests.csproj -nologo -v q || exit 1
RUNNER=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
XML=$(mktemp)
mono "$RUNNER" Tests/bin/VALVIDEX.Tests.dll -noshadow -xml "$XML" "$@"
passed=$(grep -o 'result="Pass"' "$XML" | wc -l)
failed=$(grep -o 'result="Fail"' "$XML" | wc -l)
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
