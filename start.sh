#!/usr/bin/env bash
# Starts the program with its stand-ins (see README.md): stubs/cloudflare_api.py on port 8787 and
# stubs/smtp_server.py on port 2525, their files (records.json, mailbox.txt) beside the exe.
set -eu
cd "$(dirname "$0")"
out=src/bin/Debug
[ -f $out/Cloudflare_DDNS.exe ] || xbuild /nologo /v:minimal src/Cloudflare_DDNS.csproj
# Windows always has this key; Mono's registry gets it here.
mkdir -p "${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/microsoft/windows/currentversion/run"
[ -f $out/records.json ] || echo '{"zone0001":{"record0001":{"id":"record0001","type":"A","name":"home.example.com","content":"192.0.2.1","ttl":120,"proxied":false}}}' > $out/records.json
/usr/bin/python3 stubs/cloudflare_api.py 8787 token0001 $out/records.json &
/usr/bin/python3 stubs/smtp_server.py 2525 ddns@example.com secret0001 $out/mailbox.txt &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
# Points the program at the Cloudflare stand-in: API_URL in the INI's [Main] section.
ini=$out/Cloudflare_DDNS.ini api=API_URL=http://127.0.0.1:8787/client/v4
if [ ! -f $ini ]; then printf '[Main]\r\n%s\r\n' $api > $ini
elif grep -q '^API_URL=' $ini; then sed -i "s#^API_URL=.*#$api\r#" $ini
else sed -i "s#^\[Main\]\r*\$#&\n$api\r#" $ini; fi
export MONO_IOMAP=all
cd $out
if [ -n "${DISPLAY:-}" ]; then mono Cloudflare_DDNS.exe; else xvfb-run -a mono Cloudflare_DDNS.exe; fi
