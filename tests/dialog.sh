#!/usr/bin/env bash
# Starts the built dialog with mono on its own Xvfb display (no window manager), answers it as a
# user does and checks both the word on standard output and the exit code of each answer.
set -u
cd "$(dirname "$0")/.."
tmp=$(mktemp -d)
Xvfb -displayfd 3 -screen 0 800x600x24 -nolisten tcp 3>"$tmp/display" 2>/dev/null &
xvfb=$!
trap 'kill $xvfb; rm -rf "$tmp"' EXIT
for i in $(seq 100); do [ -s "$tmp/display" ] && break; sleep 0.1; done
export DISPLAY=:$(cat "$tmp/display")
passed=0
failed=0

# check WORD CODE XDOTOOL-COMMAND ARGS...: the command is sent to the dialog's window.
check()
{
    local word=$1 code=$2 command=$3
    shift 3
    timeout 60 mono bin/Release/net48/GarlaVio.exe >"$tmp/out" &
    local pid=$!
    # Mono writes the title's UTF-8 bytes into the Latin-1 WM_NAME, so only its ASCII part matches.
    local window=$(timeout 50 xdotool search --sync --name '^Desfazer organiza' | head -n 1)
    sleep 1
    [ -n "$window" ] && xdotool "$command" --window "$window" "$@" 2>/dev/null
    wait $pid
    local rc=$? out=$(cat "$tmp/out")
    if [ "$out" = "$word" ] && [ $rc = "$code" ]; then
        passed=$((passed + 1))
        echo "ok: $command $* -> $word/$code"
    else
        failed=$((failed + 1))
        echo "FAIL: $command $* -> '$out'/$rc, expected $word/$code"
    fi
}

# Button centres in the 490x150 client area: the bottom panel starts at y 102 and its buttons at
# y 10 with height 28; Yes spans x 127-232, No 240-370.
check YES 1 mousemove 179 126 click 1
check NO 2 mousemove 305 126 click 1
check CANCEL 0 key Escape
check YES 1 key Return

echo "$passed passed, $failed failed"
[ $failed = 0 ]
