#!/usr/bin/env bash
# Installs the Debian packages the build, the start and the tests need, where they are missing.
set -e
pkgs="mono-devel mono-fastcgi-server4 nginx-light libmono-microsoft-web-infrastructure1.0-cil libmono-sqlite4.0-cil sqlite3 python3"
missing=""
for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
