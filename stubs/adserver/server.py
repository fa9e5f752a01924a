#!/usr/bin/env python3
"""Plain stand-in for the game's ad server (not the real one): a small HTTP server on 127.0.0.1
that answers requests sent through it as an HTTP proxy, as WWW_PROXY makes the game's fixed ad
addresses do. /ad/1.json and /ad/2.json are the banner slots files beside this script; every
image address gets the blank placeholder blank.png. Writes the port it took to the file named
by its one argument."""
import http.server
import os
import sys
import urllib.parse

HERE = os.path.dirname(os.path.abspath(__file__))
FILES = {"/ad/1.json": "1.json", "/ad/2.json": "2.json"}


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        name = FILES.get(path) or ("blank.png" if path.startswith("/img/") else None)
        if name is None:
            self.send_error(404)
            return
        with open(os.path.join(HERE, name), "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "image/png" if name.endswith(".png") else "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Connection", "close")
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


http.server.ThreadingHTTPServer.request_queue_size = 64
server = http.server.ThreadingHTTPServer(("127.0.0.1", 0), Handler)
with open(sys.argv[1], "w") as f:
    f.write(str(server.server_address[1]))
server.serve_forever()
