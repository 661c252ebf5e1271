#!/usr/bin/env python3
"""Stand-in for FreeAT's update server (http://wwww.obvenix.example/freecom/), which is not here.

Usage: python3 stubs/update_server.py FOLDER [PORT]
Serves on 127.0.0.1:PORT (8080 if not given, any free port for 0; the line printed at start names it).
Start the program with http_proxy=http://127.0.0.1:PORT: its requests come here with the whole URL,
and each GET is answered with the file of FOLDER named like the URL's last part (FreeAT.txt, the newest
version, and FreeAT.exe, the program to update to), or 404 when FOLDER has no such file.
"""
import http.server
import os
import sys
import urllib.parse

folder = sys.argv[1]


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = os.path.join(folder, os.path.basename(urllib.parse.urlsplit(self.path).path))
        if not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


server = http.server.HTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 8080), Handler)
print("update server stand-in: serving %s on http://127.0.0.1:%d" % (folder, server.server_port), flush=True)
server.serve_forever()
