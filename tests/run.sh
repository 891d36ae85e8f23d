#!/bin/sh
# Starts the built launcher as a user would and checks what the add-in host reports from inside it.
cd "$(dirname "$0")/.."
bin=$(pwd -P)/src/bin
passed=0 failed=0
check() { # name, expected exit status, expected output, arguments
  name=$1 status=$2 expected=$3; shift 3
  out=$(mono src/bin/Debug/net48/ZalreVan.exe "$@" 2>/dev/null); rc=$?
  if [ "$rc" = "$status" ] && [ "$out" = "$expected" ]; then passed=$((passed + 1))
  else failed=$((failed + 1)); echo "FAIL $name: exit status $rc, output: $out"; fi
}
check "no switch" 0 "MainDomain
$bin/Debug/net48
a b" a b
check "/basepath" 0 "MainDomain
$bin
/basepath:$bin" "/basepath:$bin"
check "no argument" 1 ""
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
