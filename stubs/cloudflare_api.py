#!/usr/bin/python3
"""Stand-in for the Cloudflare DNS-records API (v4) and for a public-IP service.

Not Cloudflare: it serves only the calls this program makes, on 127.0.0.1.
    cloudflare_api.py PORT TOKEN RECORDS_FILE
GET  /client/v4/zones/{zone}/dns_records/{record}   the record
PUT  /client/v4/zones/{zone}/dns_records/{record}   stores the JSON body's fields in the record
     (both need "Authorization: Bearer TOKEN": 403 without it, 404 for an unknown zone or record)
GET  /ip                                            the caller's address, as plain text
RECORDS_FILE is JSON, read at each request and written after each PUT:
    {"zone id": {"record id": {"id": ..., "type": "A", "name": ..., "content": ..., "ttl": ..., "proxied": false}}}
"""
import json
import re
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

PORT, TOKEN, RECORDS = int(sys.argv[1]), sys.argv[2], sys.argv[3]
RECORD_PATH = re.compile(r'^/client/v4/zones/([^/]+)/dns_records/([^/?]+)$')


class Handler(BaseHTTPRequestHandler):
    def log_message(self, *args):
        pass

    def send(self, code, body, content_type='application/json'):
        if not isinstance(body, str):
            body = json.dumps(body, separators=(',', ':'))
        data = body.encode('utf-8')
        self.send_response(code)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if self.path == '/ip':
            self.send(200, self.client_address[0], 'text/plain')
        else:
            self.record(None)

    def do_PUT(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        self.record(json.loads(body))

    def record(self, fields):
        if self.headers.get('Authorization') != 'Bearer ' + TOKEN:
            return self.send(403, {'success': False, 'errors': [{'code': 10000, 'message': 'Authentication error'}]})
        match = RECORD_PATH.match(self.path)
        with open(RECORDS, encoding='utf-8') as f:
            zones = json.load(f)
        record = zones.get(match.group(1), {}).get(match.group(2)) if match else None
        if record is None:
            return self.send(404, {'success': False, 'errors': [{'code': 81044, 'message': 'Record does not exist.'}]})
        if fields is not None:
            record.update({k: v for k, v in fields.items() if k != 'id'})
            with open(RECORDS, 'w', encoding='utf-8') as f:
                json.dump(zones, f)
        self.send(200, {'success': True, 'errors': [], 'messages': [], 'result': record})


HTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
