#!/usr/bin/python3
"""Stand-in SMTP server for the program's e-mail alerts, on Debian's python3-aiosmtpd.

    smtp_server.py PORT ACCOUNT PASSWORD MAILBOX_FILE
Listens on 127.0.0.1, requires STARTTLS, accepts AUTH only for ACCOUNT/PASSWORD (535 for any
other login) and appends each message it receives to MAILBOX_FILE: a "From " line, then From, To
and Subject, a blank line and the text, headers and text decoded.
At start it trusts its self-signed certificate for localhost for Mono (cert-sync --user), made with
openssl on the first start, so the program's server setting is "localhost".
"""
import email
import email.policy
import os
import ssl
import subprocess
import sys
import threading
import time

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

PORT, ACCOUNT, PASSWORD, MAILBOX = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]

# Made once and kept: Mono's store keeps the first certificate of a name and ignores later ones.
folder = os.path.expanduser('~/.cache/smtp-stand-in')
key, cert = os.path.join(folder, 'key.pem'), os.path.join(folder, 'cert.pem')
if not os.path.exists(cert):
    os.makedirs(folder, exist_ok=True)
    subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '3650',
                    '-subj', '/CN=localhost/O=SMTP stand-in %s' % os.urandom(4).hex(),
                    '-addext', 'subjectAltName=DNS:localhost', '-keyout', key, '-out', cert],
                   check=True, capture_output=True)
subprocess.run(['cert-sync', '--user', cert], check=True, capture_output=True)
context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(cert, key)
# Mono's TLS offers signature algorithms that OpenSSL 3 refuses at its default level.
context.set_ciphers('DEFAULT:@SECLEVEL=0')


def authenticator(server, session, envelope, mechanism, auth_data):
    ok = auth_data.login == ACCOUNT.encode() and auth_data.password == PASSWORD.encode()
    # handled=False: aiosmtpd answers a refused login with 535 itself.
    return AuthResult(success=ok, handled=False, auth_data=auth_data)


class Mailbox:
    async def handle_DATA(self, server, session, envelope):
        message = email.message_from_bytes(envelope.original_content, policy=email.policy.default)
        text = message.get_body(('plain',)).get_content()
        with open(MAILBOX, 'a', encoding='utf-8') as f:
            f.write('From %s %s\nFrom: %s\nTo: %s\nSubject: %s\n\n%s\n\n' % (
                envelope.mail_from, time.asctime(), message['From'], ', '.join(envelope.rcpt_tos),
                message['Subject'], text))
        return '250 Message accepted for delivery'


controller = Controller(Mailbox(), hostname='127.0.0.1', port=PORT, tls_context=context,
                        require_starttls=True, authenticator=authenticator, auth_require_tls=True)
controller.start()
print('SMTP stand-in on 127.0.0.1:%d' % PORT, flush=True)
threading.Event().wait()
