#!/bin/bash
# Stops the services that start.sh started (by their saved process ids).
UNIT_RUN="${UNIT_RUN:-/tmp/mrc-unit}"
for pidfile in "$UNIT_RUN"/*.pid; do
    [ -f "$pidfile" ] || continue
    kill "$(cat "$pidfile")" 2>/dev/null
    rm -f "$pidfile"
done
exit 0
