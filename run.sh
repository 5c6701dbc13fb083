#!/usr/bin/env bash
# Starts the built Log Reader under Mono from its own folder. MONO_IOMAP lets the code's
# backslash paths stand; the preloaded shim lets Mono's SerialPort open a pseudo-terminal.
cd "$(dirname "$0")/src/bin/Debug/net48"
export MONO_IOMAP=all
export LD_PRELOAD="$PWD/libptyioctl.so"
exec mono LogReader.exe
