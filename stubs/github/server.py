#!/usr/bin/env python3
"""Stand-in for GitHub's release API, written from the library's own calls; not GitHub.

Usage: python3 stubs/github/server.py <port> <releases folder> <token>   (bound to 127.0.0.1)
<releases folder>/<owner>/<repo>/<tag>/ is one release: each file in it is an asset, and each
sub-folder named <name>.amp is the asset <name>.amp, zipped from its files when asked for.
Routes (with or without /api/v3): GET /repos/<owner>/<repo>/releases/tags/<tag> and
GET /repos/<owner>/<repo>/releases/assets/<id>. A request without the token gets 404."""
import io, json, mimetypes, os, sys, zipfile, zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

PORT, ROOT, TOKEN = int(sys.argv[1]), sys.argv[2], sys.argv[3]


def ident(*parts):
    return zlib.crc32("/".join(parts).encode()) & 0x7FFFFFFF


def content(path):
    if os.path.isfile(path):
        with open(path, "rb") as f:
            return f.read()
    buffer = io.BytesIO()
    with zipfile.ZipFile(buffer, "w", zipfile.ZIP_DEFLATED) as archive:
        for folder, _, files in sorted(os.walk(path)):
            for name in sorted(files):
                archive.write(os.path.join(folder, name), os.path.relpath(os.path.join(folder, name), path))
    return buffer.getvalue()


def assets(owner, repo, tag):
    """Asset id -> (name, path) for one release."""
    folder = os.path.join(ROOT, owner, repo, tag)
    names = sorted(n for n in os.listdir(folder) if os.path.isfile(os.path.join(folder, n)) or n.endswith(".amp"))
    return {ident(owner, repo, tag, n): (n, os.path.join(folder, n)) for n in names}


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, body, content_type="application/json"):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        parts = [unquote(p) for p in urlsplit(self.path).path.split("/") if p]
        if parts[:2] == ["api", "v3"]:
            parts = parts[2:]
        authorized = self.headers.get("Authorization", "").split()[-1:] == [TOKEN]
        if not authorized or len(parts) != 6 or parts[0] != "repos" or parts[3] != "releases":
            return self.reply(404, b'{"message": "Not Found"}')
        owner, repo, kind, key = parts[1], parts[2], parts[4], parts[5]
        base = f"http://127.0.0.1:{PORT}/repos/{owner}/{repo}/releases"
        repo_folder = os.path.join(ROOT, owner, repo)
        tags = sorted(os.listdir(repo_folder)) if os.path.isdir(repo_folder) else []

        def describe(tag, id, name, path):
            return {"id": id, "name": name, "size": len(content(path)),
                    "content_type": mimetypes.guess_type(name)[0] or "application/octet-stream",
                    "url": f"{base}/assets/{id}",
                    "browser_download_url": f"http://127.0.0.1:{PORT}/{owner}/{repo}/releases/download/{tag}/{name}"}

        if kind == "tags" and key in tags:
            release = {"id": ident(owner, repo, key), "tag_name": key, "name": key,
                       "assets": [describe(key, id, *asset) for id, asset in assets(owner, repo, key).items()]}
            return self.reply(200, json.dumps(release).encode())
        for tag in tags if kind == "assets" else []:
            asset = assets(owner, repo, tag).get(int(key) if key.isdigit() else -1)
            if asset and "application/octet-stream" in self.headers.get("Accept", ""):
                return self.reply(200, content(asset[1]), "application/octet-stream")
            if asset:
                return self.reply(200, json.dumps(describe(tag, int(key), *asset)).encode())
        self.reply(404, b'{"message": "Not Found"}')


ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
