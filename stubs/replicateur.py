#!/usr/bin/env python3
# Stand-in for the replication server, which this project cannot have: it holds the program's
# link connections open on the link port, and on the web port answers GET /name with a small
# page naming that web app. Stopping it drops the links. Usage: replicateur.py [link] [web]
import html, socket, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

LINK_PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8090
WEB_PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 8091


def hold(conn):
    # The link carries nothing here: it stays open until the program closes it.
    with conn:
        while conn.recv(256):
            pass


def links():
    server = socket.create_server(("127.0.0.1", LINK_PORT))
    while True:
        conn, _ = server.accept()
        threading.Thread(target=hold, args=(conn,), daemon=True).start()


class WebApp(BaseHTTPRequestHandler):
    def do_GET(self):
        name = html.escape(self.path.strip("/"))
        body = f"<html><body><h1>Application web : {name}</h1></body></html>".encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


threading.Thread(target=links, daemon=True).start()
ThreadingHTTPServer(("127.0.0.1", WEB_PORT), WebApp).serve_forever()
