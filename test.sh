#!/bin/bash
# Builds the site, starts it on loopback from a scratch copy with a fresh database, drives it over HTTP,
# stops all it started and ends with the line "N passed, N failed".
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/src/Term_Project_View" -v q -nologo || exit 1
tmp=$(mktemp -d)
cp -r "$here/src/Term_Project_View" "$tmp/site"
rm -f "$tmp/site/App_Data/Shop.db"
port=${TEST_PORT:-8090}
base=http://127.0.0.1:$port
SITE_ROOT=$tmp/site PORT=$port setsid "$here/start.sh" > "$tmp/site.log" 2>&1 &
site=$!
trap 'kill -- -$site; sleep 1; rm -rf "$tmp"' EXIT
for i in $(seq 90); do curl -s -o /dev/null "$base/Home/Error" && break; sleep 1; done

passed=0 failed=0
check() { local name=$1; shift; if "$@"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $name"; fi; }
# as WHO PATH [curl options]: fetches PATH with WHO's cookies, following redirects, into $page
as() { local who=$1 path=$2; shift 2; page=$(curl -s -L -b "$tmp/$who" -c "$tmp/$who" "$@" "$base$path"); }
has() { for s; do [[ $page == *"$s"* ]] || return 1; done; }
lacks() { ! has "$@"; }

as guest /
check "home page shows the search and login forms" has 'action="/Home/Search"' 'name="ItemName"' 'action="/Home/Login"' 'name="password"'
as guest /Home/Error
check "Home/Error shows the error page" has 'an error occurred'
if [ "$(uname -m)" != x86_64 ]; then
    echo "The database checks need linux-x64: skipped here."
else
    as guest /Home/Login -d 'userName=admin&password=wrong'
    check "a wrong password lands back on the home page" has 'action="/Home/Login"'
fi

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
