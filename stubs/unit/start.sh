#!/bin/bash
# Starts the unit stand-in's services in the background on 127.0.0.1 (each only if it is not
# already running) and waits until they listen. stop.sh stops what this script started.
# The FTP server serves a copy of files/ in $UNIT_RUN/files, so uploads leave the tracked files alone.
cd "$(dirname "$0")"
UNIT_RUN="${UNIT_RUN:-/tmp/mrc-unit}"
mkdir -p "$UNIT_RUN"

listening() {
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null
}

# start_service NAME PORT COMMAND...
start_service() {
    local name=$1 port=$2
    shift 2
    listening "$port" && return 0
    "$@" >"$UNIT_RUN/$name.log" 2>&1 &
    echo $! >"$UNIT_RUN/$name.pid"
    for _ in $(seq 100); do
        listening "$port" && return 0
        kill -0 "$(cat "$UNIT_RUN/$name.pid")" 2>/dev/null || break
        sleep 0.1
    done
    echo "unit stand-in: $name did not start on port $port" >&2
    cat "$UNIT_RUN/$name.log" >&2
    return 1
}

if ! listening 21; then
    rm -rf "$UNIT_RUN/files"
    cp -r files "$UNIT_RUN/files"
fi
start_service ftp 21 /usr/bin/python3 ftp_server.py "$UNIT_RUN/files" 21 || exit 1
start_service appcontrol 30999 /usr/bin/python3 appcontrol.py 30999 || exit 1

# SFTP (Debian's openssh-server): the user support (password baf) has the served folder as its home.
if ! listening 22; then
    id support >/dev/null 2>&1 || useradd -M -s /usr/sbin/nologin support || exit 1
    usermod -d "$UNIT_RUN/files" support 2>/dev/null; echo support:baf | chpasswd || exit 1
    [ -f "$UNIT_RUN/ssh_host_key" ] || ssh-keygen -q -t ed25519 -N '' -f "$UNIT_RUN/ssh_host_key" || exit 1
    mkdir -p /run/sshd
fi
chown -R support "$UNIT_RUN/files"
start_service sftp 22 /usr/sbin/sshd -D -e -f "$PWD/sshd_config" -h "$UNIT_RUN/ssh_host_key" || exit 1
