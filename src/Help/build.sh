#!/usr/bin/env bash
# Builds Help/{english,german,russian}.chm from Help/source with chmcmd (Debian package fp-utils).
set -e
cd "$(dirname "$0")"
for name in english german russian; do
    (cd "source/$name" && chmcmd "$name.hhp" >/dev/null && mv "$name.chm" ../../)
done
