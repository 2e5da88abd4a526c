#!/bin/bash
# Builds the example host and runs both jobs of HyInstaller through it.
cd "$(dirname "$0")/.." && dotnet build -v q src/Customer_Setup/Example >/dev/null || exit 1
ex=$PWD/src/Customer_Setup/Example/bin/Debug/net48/Example.exe d=$(mktemp -d) p=0 f=0
check() { if eval "$2"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
check "install without whatsnew.txt" "mono $ex $d"
touch $d/whatsnew.txt
o=$(MONO_LOG_LEVEL=debug MONO_LOG_MASK=io-layer-process mono $ex $d 2>&1)
check "install opens whatsnew.txt" '[[ $o == *"Exec prog [$d/whatsnew.txt]"* ]]'
r=$d/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
mkdir -p $r && echo '<values><value name="HooYou" type="string">a</value><value name="Other" type="string">b</value></values>' >$r/values.xml
o=$(HOME=$d PATH=$PWD/stubs:$PATH mono $ex /u $d)
check "uninstall opens feedback page" '[[ $o == *"http://www.vendor.example/main/userfeedback?type=UninstallHooyou"* ]]'
check "uninstall removes HooYou only" '! grep -q HooYou $r/values.xml && grep -q Other $r/values.xml'
echo "$p passed, $f failed"; [ $f = 0 ]
