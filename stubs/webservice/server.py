#!/usr/bin/env python3
"""Stand-in for the maker's SOAP web service (the Services.asmx behind the program's web reference:
EmailCollage and ReportError) and for the public web sites that NetworkConnections.CheckInternet fetches.

Usage: server.py [PORT [OUTBOX]]   (defaults 8731 and $TMPDIR/outbox/webservice)
- SOAP POST (any path): the call's arguments go to OUTBOX/<time>-<method>.txt, the e-mailed collage to
  OUTBOX/<time>-<method>.jpg; the answer is "OK".
- Run the program with http_proxy=http://127.0.0.1:PORT: Mono then sends the Internet check's GETs here,
  and each GET is answered 200 without going anywhere.
"""
import base64, datetime, http.server, os, sys, tempfile
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8731
OUTBOX = sys.argv[2] if len(sys.argv) > 2 else os.path.join(tempfile.gettempdir(), "outbox", "webservice")
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, body, ctype="text/plain"):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.reply(200, "OK")

    def do_POST(self):
        request = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        call = ET.fromstring(request).find("{%s}Body" % SOAP)[0]
        ns, method = call.tag[1:].split("}")
        try:
            result = store(method, [(arg.tag.split("}")[-1], arg.text or "") for arg in call])
        except Exception as e:
            result = str(e)
        self.reply(200, '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>'
                   '<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse></soap:Body></soap:Envelope>'
                   % (SOAP, method, ns, method, escape(result), method, method), "text/xml; charset=utf-8")


def store(method, args):
    os.makedirs(OUTBOX, exist_ok=True)
    base = os.path.join(OUTBOX, datetime.datetime.now().strftime("%Y%m%d-%H%M%S-%f-") + method)
    with open(base + ".txt", "w", encoding="utf-8") as f:
        for name, value in args:
            if name == "data":
                with open(base + ".jpg", "wb") as jpg:
                    jpg.write(base64.b64decode(value))
                value = base + ".jpg"
            f.write("%s: %s\n" % (name, value))
    return "OK"


if __name__ == "__main__":
    http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
