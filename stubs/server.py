"""Stand-in for the game's download server: serves stubs/server/ by the request's path, whatever the
host, so that it also answers proxy-form requests. Start it with `python3 stubs/server.py PORT`
and reach it with http_proxy=http://127.0.0.1:PORT."""
import http.server
import os
import sys
import urllib.parse

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "server")


class Handler(http.server.SimpleHTTPRequestHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, directory=ROOT, **kwargs)

    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)


port = int(sys.argv[1]) if len(sys.argv) > 1 else 8000
http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
