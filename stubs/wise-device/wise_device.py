#!/usr/bin/env python3
"""Stand-in for the I/O modules that WISE_Utility talks to, on this machine only.

One process plays every module in a config file (modules.json beside this file, or the path
given as the first argument): each module serves XML over HTTP at its own 127.0.0.x address
(port 80, or WISE_DEVICE_PORT), and all of them answer the UDP search on 127.0.0.1:57188 (or
the loopback address in USEARCH_TARGET) with one datagram each of "key=value" lines, which
stubs/usearch reads.

Files the stand-in defines:
- a firmware file is valid when its first line is "WISE-FW <new version>";
- a web UI package is valid when it is a zip archive holding entries under "UIFile.zip";
- a rules file is the WISE document that /xml/rules gives; its "check" attribute binds it to
  the admin password of the module that saved it, and only that password opens it again.
"""
import hashlib
import io
import json
import os
import re
import secrets
import socket
import sys
import threading
import zipfile
import xml.etree.ElementTree as ET
from email.parser import BytesParser
from email.policy import HTTP
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse

GROUPS = ['name', 'network', 'account', 'server', 'snmp', 'vpn', 'ddns', 'iotstar']


def rules_check(password):
    return hashlib.sha256(('wise-rules:' + password).encode()).hexdigest()


def xml(tag, children=(), **attrs):
    element = ET.Element(tag, {k: str(v) for k, v in attrs.items()})
    element.extend(children)
    return ET.tostring(element, encoding='unicode')


class Module:
    def __init__(self, cfg, poll_steps, restart_polls):
        self.cfg = cfg
        self.poll_steps = poll_steps
        self.restart_polls = restart_polls
        self.rules = cfg.get('rules')
        self.certificates = None
        if cfg.get('certificates'):
            buf = io.BytesIO()
            with zipfile.ZipFile(buf, 'w') as z:
                for name, text in cfg['certificates'].items():
                    z.writestr(name, text)
            self.certificates = buf.getvalue()
        self.sessions = {}      # login key -> state of that login's work
        self.uploads = {}       # name given to the upload -> (local file name, content)
        self.restarting = 0     # ALIVE polls still answered "wait" after settings were applied
        self.lock = threading.Lock()

    def nickname(self):
        return (self.rules or {}).get('name', {}).get('name', 'null')

    def rules_document(self, **extra):
        if not self.rules:
            return xml('RULE', reply='empty')
        attrs = dict(series=self.cfg['series'], check=rules_check(self.cfg['password']), **extra)
        if self.certificates:
            attrs['certificates'] = '1'
        groups = [ET.Element(g, v) for g, v in self.rules.items()]
        return xml('WISE', groups, **attrs)

    def upload_named(self, local_name):
        for name, (local, content) in reversed(list(self.uploads.items())):
            if local == local_name:
                return name, content
        return None, None

    def handle(self, text):
        root = ET.fromstring(re.sub(r'^\s*<\?xml[^>]*\?>', '', text))
        tag = root.tag
        if tag == 'NAME':
            return xml('NAME', name=self.nickname(), series=self.cfg['series'])
        if tag == 'VERSION':
            return xml('VERSION', ver=self.cfg['version'])
        if tag == 'LOGIN':
            if root.get('pw') != self.cfg['password']:
                return xml('LOGIN', reply='error')
            key = secrets.token_hex(8)
            self.sessions[key] = {}
            return xml('LOGIN', reply='admin', key=key)
        session = self.sessions.get(root.get('key'))
        if session is None:
            return xml(tag, reply='kick')
        if tag == 'LOGOUT':
            del self.sessions[root.get('key')]
            return xml('LOGOUT', reply='ok')
        if tag == 'ALIVE':
            if self.restarting > 0:
                self.restarting -= 1
                return xml('ALIVE', reply='wait')
            return xml('ALIVE', reply='ok')
        if tag in ('FW', 'WEBUI'):
            return self.update(tag, root, session)
        if tag == 'RULE_EXPORT':
            return xml('RULE_EXPORT', reply='ok', backup=1 if self.certificates else 0)
        if tag == 'RULE_IMPORT':
            return self.rule_import(root, session)
        if tag == 'RULE_IMPORT_ITEMS':
            return self.rule_import_items(root, session)
        if tag == 'WISE':
            self.rules = dict(self.rules or {})
            for group in root:
                self.rules[group.tag] = dict(group.attrib)
            if 'certificates' in session:
                self.certificates = session.pop('certificates')
            self.restarting = self.restart_polls
            return xml('WISE', reply='waiting')
        return xml(tag, reply='error')

    def valid(self, tag, content):
        if tag == 'FW':
            first = content.split(b'\n', 1)[0].decode('utf-8', 'replace').strip()
            return first[8:].strip() if first.startswith('WISE-FW ') else None
        try:
            with zipfile.ZipFile(io.BytesIO(content)) as z:
                return 'ok' if any(n.startswith('UIFile.zip') for n in z.namelist()) else None
        except zipfile.BadZipFile:
            return None

    def poll(self, session, job):
        session[job] = session.get(job, 0) + 1
        done = session[job] >= self.poll_steps
        return done, session[job] * 100 // self.poll_steps

    def update(self, tag, root, session):
        cmd = root.get('cmd')
        if cmd == '0':
            if root.get('success') != '1':
                return xml(tag, reply='ok')
            name, _ = self.upload_named(root.get('file'))
            if name is None:
                return xml(tag, reply='error')
            session[tag + 'registered'] = name
            return xml(tag, reply='ok')
        if cmd == '1':
            name = root.get('file')
            if session.get(tag + 'registered') != name or name not in self.uploads:
                return xml(tag, reply='error', status=1)
            new = self.valid(tag, self.uploads[name][1])
            if new is None:
                return xml(tag, reply='error', status=1)
            done, progress = self.poll(session, tag + 'write')
            if not done:
                return xml(tag, reply='-1', progress=progress)
            session[tag + 'written'] = new
            return xml(tag, reply='ok')
        if cmd == '2':
            new = session.get(tag + 'written')
            if new is None:
                return xml(tag, reply='failed' if tag == 'FW' else 'error')
            done, progress = self.poll(session, tag + 'apply')
            if not done:
                return xml(tag, reply='-1', progress=progress)
            if tag == 'WEBUI':
                return xml(tag, reply='ok')
            old, self.cfg['version'] = self.cfg['version'], new
            return xml(tag, reply='success', oldver=old, appver=new)
        if cmd == '-1' and tag == 'WEBUI':
            if root.get('status') == '0':
                session['reset'] = True
                return xml(tag, reply='ok')
            if not session.get('reset'):
                return xml(tag, reply='error')
            done, progress = self.poll(session, 'resetting')
            return xml(tag, reply='ok') if done else xml(tag, reply='-1', progress=progress)
        return xml(tag, reply='error')

    def rule_import(self, root, session):
        _, content = self.upload_named(root.get('file'))
        try:
            document = ET.fromstring(re.sub(rb'^\s*<\?xml[^>]*\?>', b'', content))
        except (ET.ParseError, TypeError):
            return xml('RULE_IMPORT', reply='error')
        if document.tag != 'WISE':
            return xml('RULE_IMPORT', reply='error')
        if document.get('series') != self.cfg['series']:
            return xml('RULE_IMPORT', reply='module_error')
        if document.get('check') != rules_check(root.get('password') or ''):
            return xml('RULE_IMPORT', reply='password_error')
        session['import'] = document
        items = [g.tag for g in document if g.tag in GROUPS]
        if document.get('certificates') == '1':
            items.append('certificates')
        return xml('RULE_IMPORT', reply='ok', items=','.join(items))

    def rule_import_items(self, root, session):
        document = session.get('import')
        if document is None:
            return xml('RULE_IMPORT_ITEMS', reply='error')
        chosen = [g for g in document if g.tag in GROUPS and (root.get('all') == '1' or root.get(g.tag) == '1')]
        if root.get('certificates') is not None:
            _, content = self.upload_named(root.get('certificates'))
            if content is None:
                return xml('RULE_IMPORT_ITEMS', reply='error')
            session['certificates'] = content
        settings = ET.Element('WISE')
        settings.extend(chosen)
        return xml('RULE_IMPORT_ITEMS', [settings], reply='ok')

    def upload(self, filename, content):
        name = 'upload_%s.bin' % secrets.token_hex(4)
        self.uploads[name] = (filename, content)
        return xml('UPLOAD', filename=name)


class Handler(BaseHTTPRequestHandler):
    def reply(self, body, content_type='text/xml; charset=utf-8', status=200):
        data = body.encode('utf-8') if isinstance(body, str) else body
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        module = self.server.module
        url = urlparse(self.path)
        with module.lock:
            if url.path == '/xml/rules':
                return self.reply(module.rules_document())
            if url.path == '/xml/rules_debug':
                return self.reply(module.rules_document(debug=1, version=module.cfg['version']))
            if url.path == '/file/certificates' and module.certificates:
                return self.reply(module.certificates, 'application/zip')
        self.reply('', 'text/plain', 404)

    def do_POST(self):
        module = self.server.module
        url = urlparse(self.path)
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        with module.lock:
            if url.path == '/dll/wise.dll':
                try:
                    return self.reply(module.handle(body.decode('utf-8')))
                except ET.ParseError:
                    return self.reply('', 'text/plain', 400)
            if url.path == '/dll/upload.dll':
                head = b'Content-Type: ' + self.headers['Content-Type'].encode() + b'\r\n\r\n'
                for part in BytesParser(policy=HTTP).parsebytes(head + body).iter_parts():
                    if part.get_param('name', header='content-disposition') == 'file':
                        return self.reply(module.upload(part.get_filename(), part.get_payload(decode=True)))
        self.reply('', 'text/plain', 404)

    def log_message(self, *args):
        pass


def search(modules, address):
    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    sock.bind((address, 57188))
    while True:
        data, sender = sock.recvfrom(2048)
        fields = dict(line.split('=', 1) for line in data.decode('utf-8', 'replace').splitlines() if '=' in line)
        if data.startswith(b'config'):
            for m in modules:
                if m.cfg['mac'].lower() == fields.get('mac', '').lower():
                    with m.lock:
                        m.cfg.update(alias=fields['alias'], ip=fields['ip'], mask=fields['mask'],
                                     gateway=fields['gateway'], dhcp=int(fields['dhcp']))
            continue
        for m in modules:
            c = m.cfg
            sock.sendto(('name=%s\nalias=%s\nip=%s\nmask=%s\ngateway=%s\nmac=%s\ndhcp=%d\n' % (
                c['name'], c['alias'], c['ip'], c['mask'], c['gateway'], c['mac'], c['dhcp'])).encode(), sender)


def main():
    path = sys.argv[1] if len(sys.argv) > 1 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'modules.json')
    with open(path, encoding='utf-8') as f:
        config = json.load(f)
    modules = [Module(c, config.get('poll_steps', 2), config.get('restart_polls', 1)) for c in config['modules']]
    port = int(os.environ.get('WISE_DEVICE_PORT', '80'))
    for m in modules:
        server = ThreadingHTTPServer((m.cfg['ip'], port), Handler)
        server.module = m
        threading.Thread(target=server.serve_forever, daemon=True).start()
    print('modules ready', flush=True)
    search(modules, os.environ.get('USEARCH_TARGET') or '127.0.0.1')


if __name__ == '__main__':
    main()
