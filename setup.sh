#!/usr/bin/env bash
# Installs, when missing, the Debian packages that building, testing and running Log Reader need:
# Mono with Windows Forms, Xvfb for a display, and gcc for the native stand-ins.
set -euo pipefail
missing=""
for package in mono-devel libmono-system-windows-forms4.0-cil xvfb xauth gcc; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
