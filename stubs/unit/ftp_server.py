#!/usr/bin/python3
# Stand-in for the motion reference unit's FTP server: serves a folder on 127.0.0.1 port 21
# (Debian's python3-pyftpdlib) with the users the MRC code logs in as.
# Usage: ftp_server.py <folder> [port]
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

folder = sys.argv[1]
port = int(sys.argv[2]) if len(sys.argv) > 2 else 21

authorizer = DummyAuthorizer()
authorizer.add_user("support", "baf", folder, perm="elradfmwMT")
authorizer.add_user("navigator", "navigator", folder, perm="elradfmwMT")
authorizer.add_anonymous(folder, perm="elradfmwMT")

handler = FTPHandler
handler.authorizer = authorizer
handler.banner = "Taltezo FTP server v2.0.0 (unit stand-in)"

FTPServer(("127.0.0.1", port), handler).serve_forever()
