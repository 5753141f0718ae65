#!/usr/bin/env bash
# Runs the built exe as a user does, against CUPS, with a fresh HOME (Mono's registry and the CUPS user default).
cd "$(dirname "$0")/.."
exe=$PWD/src/eDocDefaultPrinter/eDocDefaultPrinter/bin/Debug/net48/eDocDefaultPrinter.exe
export HOME=$(mktemp -d)
trap 'rm -rf "$HOME"' EXIT
running() { lpstat -r 2>/dev/null | grep -q "is running"; }
running || cupsd
for i in $(seq 50); do running && break; sleep 0.2; done
for p in eDocTestA eDocTestB; do lpadmin -p $p -E -v lpd://localhost/$p || exit 1; done

passed=0 failed=0
check() {
    if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1: got '$2', want '$3'"; fi
}
run() { xvfb-run -a mono "$exe" "$@"; }
default() { lpstat -d | sed 's/.*: //'; }
saved() { sed -n 's/.*>\(.*\)<\/value>.*/\1/p' "$HOME/.mono/registry/CurrentUser/software/galvivel/edocprintpro/values.xml"; }

lpoptions -d eDocTestA >/dev/null
run /getdefaultprn
check "GET, in lower case, saves the default" "$(saved)" eDocTestA

lpoptions -d eDocTestB >/dev/null
run /SETDEFAULTPRN
check "SET makes the saved printer the default" "$(default)" eDocTestA

# Nothing saved: SET hands on an empty name, and the default stays.
rm -rf "$HOME/.mono"
lpoptions -d eDocTestB >/dev/null
run /SETDEFAULTPRN
check "SET with nothing saved exits 0" "$?" 0
check "SET with nothing saved keeps the default" "$(default)" eDocTestB

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
