#!/bin/bash
# End-to-end test: the built program on a temporary icon tree, against the stand-in site.
cd "$(dirname "$0")"; r=$PWD
dotnet build src -nologo -v q || exit 1
p=$((20000 + RANDOM % 20000)); t=$(mktemp -d)
python3 -m http.server $p -b 127.0.0.1 -d stubs/site >/dev/null 2>&1 & s=$!
trap 'kill $s; rm -rf $t' EXIT
mkdir -p $t/lorc/svg $t/delapouite/svg $t/run
touch $t/lorc/svg/acid.svg $t/delapouite/svg/hammer.svg $t/lorc/svg/nopage.svg
for i in {1..50}; do curl -s 127.0.0.1:$p >/dev/null && break; sleep 0.2; done
cd $t/run && ICONS_BASE_URL=http://127.0.0.1:$p/ dotnet run --no-build --project "$r/src" -- $t/out.json
if python3 -c "import json,sys; d={i['FileName'].split('/')[-1]: i['Tags'] for i in json.load(open(sys.argv[1]))}; sys.exit(d != {'acid.svg': ['acid', 'liquid'], 'hammer.svg': ['hammer']})" $t/out.json
then echo "1 passed, 0 failed"; else echo "0 passed, 1 failed"; exit 1; fi
