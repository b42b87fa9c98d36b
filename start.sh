#!/usr/bin/env bash
# The README's start command: builds the program and the DMS stand-in when needed, starts the DMS stand-in
# on 127.0.0.1:8642 and an SMTP sink on 127.0.0.1:2525 (each mail it gets is printed), points the Task
# Scheduler setting at stubs/schtasks, and runs the program (under Xvfb when there is no display).
# Arguments are handed to the program, e.g. -login 127.0.0.1:8642 dealer secret.
set -eu
cd "$(dirname "$0")"
here=$(pwd)
exe=src/bin/Debug/net48/ZentaNor.exe
[ -f "$exe" ] || dotnet build src/ZentaNor.csproj -v q -nologo
[ -f stubs/DmsServer/bin/Debug/net48/DmsServer.exe ] || dotnet build stubs/DmsServer/DmsServer.csproj -v q -nologo
sed -i "s#key=\"SchtasksPath\" value=\"[^\"]*\"#key=\"SchtasksPath\" value=\"$here/stubs/schtasks/schtasks\"#" "$exe.config"
mono stubs/DmsServer/bin/Debug/net48/DmsServer.exe 8642 /tmp/DmsServer > /tmp/DmsServer.log 2>&1 &
dms=$!
python3 -W ignore -m smtpd -n -c DebuggingServer 127.0.0.1:2525 > /tmp/smtp-sink.log 2>&1 &
sink=$!
trap 'kill $dms $sink 2>/dev/null' EXIT
echo "DMS stand-in: log in with domain 127.0.0.1:8642, login dealer, password secret (log: /tmp/DmsServer.log)"
echo "SMTP sink: mails are printed to /tmp/smtp-sink.log; scheduled tasks are recorded in /tmp/schtasks"
# Mono's X11 input method is not safe while two threads run windows (a later launch asks on its own thread).
export MONO_WINFORMS_XIM_STYLE=disabled
if [ -n "${DISPLAY:-}" ]; then
    MONO_IOMAP=all mono "$exe" "$@"
else
    MONO_IOMAP=all xvfb-run -a -s "-screen 0 1400x1000x24" mono "$exe" "$@"
fi
