#!/usr/bin/python3
# Stand-in for the motion reference unit's application controller (a device): answers the
# application-control RPC on 127.0.0.1 in the Picd framing of Taltezo.SwlibWrapper Picd.cs (one UTF-8 line per
# message, its text fields separated by TAB). A reply echoes the request's command fields;
# a request it does not know is answered FAIL.
# Usage: appcontrol.py [port]   (default 30999, NavEngineConnection.ApplicationControl)
import socketserver
import sys

APPLICATION = "mru"
VERSION = "2.0.0"


def answer(fields):
    if fields == ["INFO", "VER"]:
        return fields + [APPLICATION, VERSION]
    if fields == ["APPCONTROL", "RESTART"]:
        return fields + ["OK"]
    return ["FAIL"] + fields


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        for line in self.rfile:
            fields = line.decode("utf-8").rstrip("\n").split("\t")
            self.wfile.write(("\t".join(answer(fields)) + "\n").encode("utf-8"))


port = int(sys.argv[1]) if len(sys.argv) > 1 else 30999
socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer.daemon_threads = True
socketserver.ThreadingTCPServer(("127.0.0.1", port), Handler).serve_forever()
