#!/bin/bash
# Stops the services that start.sh started (by their saved process ids) and waits until they have exited.
UNIT_RUN="${UNIT_RUN:-/tmp/mrc-unit}"
for pidfile in "$UNIT_RUN"/*.pid; do
    [ -f "$pidfile" ] || continue
    pid=$(cat "$pidfile")
    kill "$pid" 2>/dev/null
    for _ in $(seq 50); do
        kill -0 "$pid" 2>/dev/null || break
        sleep 0.1
    done
    rm -f "$pidfile"
done
exit 0
