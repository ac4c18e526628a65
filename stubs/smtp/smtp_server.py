#!/usr/bin/env python3
"""Stand-in for a mail server: a small SMTP server on this machine that takes what SmartStart's
MailUtils sends and keeps each message as a file (<folder>/<n>.eml).

    python3 stubs/smtp/smtp_server.py [port] [folder]      (defaults: 2525, ./mail)
"""
import os, socketserver, sys

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 2525
FOLDER = sys.argv[2] if len(sys.argv) > 2 else "mail"


class Session(socketserver.StreamRequestHandler):
    def reply(self, line):
        self.wfile.write((line + "\r\n").encode())

    def handle(self):
        self.reply("220 localhost SMTP stand-in")
        for raw in self.rfile:
            command = raw.decode("utf-8", "replace").strip().upper()
            if command.startswith(("EHLO", "HELO")):
                self.reply("250 localhost")
            elif command == "DATA":
                self.reply("354 end with <CRLF>.<CRLF>")
                lines = []
                for line in self.rfile:
                    if line.rstrip(b"\r\n") == b".":
                        break
                    lines.append(line[1:] if line.startswith(b".") else line)
                os.makedirs(FOLDER, exist_ok=True)
                name = os.path.join(FOLDER, "%d.eml" % len(os.listdir(FOLDER)))
                with open(name, "wb") as f:
                    f.writelines(lines)
                self.reply("250 kept as " + name)
            elif command == "QUIT":
                self.reply("221 bye")
                return
            else:
                self.reply("250 ok")


socketserver.ThreadingTCPServer.allow_reuse_address = True
with socketserver.ThreadingTCPServer(("localhost", PORT), Session) as server:
    server.serve_forever()
