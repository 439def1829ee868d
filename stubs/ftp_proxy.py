"""Stand-in for an FTP proxy (firewall), for the ClassFTP.ProxyAuthentification modes that no
proxy from Debian accepts as the client sends them. It checks the proxy user and password,
learns the target from the mode's form, connects to it and relays the control connection both
ways; PASV data goes straight to the target. A target without a port uses DEFAULT_PORT, and mode
1 (USER/PASS of the proxy only) goes to DEFAULT_HOST:DEFAULT_PORT.

The forms it reads, after its own 220:
  USER proxyuser, PASS proxypassword, then SITE host:port, USER user@host:port, or any command
  USER proxyuser@host:port (answered with the target's 220)
  USER proxyuser@host | user@host | user@host proxyuser | user@proxyuser@host, PASS proxypassword

Usage: /usr/bin/python3 stubs/ftp_proxy.py PORT PROXYUSER PROXYPASSWORD DEFAULT_HOST DEFAULT_PORT
"""
import socket
import sys
import threading


def relay(source, destination):
    try:
        while True:
            data = source.recv(4096)
            if not data:
                break
            destination.sendall(data)
    except OSError:
        pass
    for s in (source, destination):
        try:
            s.shutdown(socket.SHUT_RDWR)
        except OSError:
            pass


class Session:
    def __init__(self, client, settings):
        self.client = client
        self.reader = client.makefile("rb")
        self.proxy_user, self.proxy_password, self.default_host, self.default_port = settings

    def send(self, line):
        self.client.sendall((line + "\r\n").encode("latin-1"))

    def command(self):
        line = self.reader.readline().decode("latin-1").rstrip("\r\n")
        verb, _, arg = line.partition(" ")
        return verb.upper(), arg, line

    def target(self, text):
        host, _, port = text.partition(":")
        return host, int(port) if port else self.default_port

    def connect(self, host, port):
        server = socket.create_connection((host, port))
        reader = server.makefile("rb")
        greeting = read_reply(reader)
        return server, reader, greeting

    def run(self):
        self.send("220 FTP proxy ready")
        verb, arg, _ = self.command()
        if verb != "USER":
            return self.send("530 USER expected")
        user, _, rest = arg.partition(" ")
        names = user.split("@")
        if rest or len(names) == 3:
            # user@host proxyuser, or user@proxyuser@host
            proxy_user = rest if rest else names[1]
            host, port = self.target(names[-1])
            first_user = names[0]
        elif len(names) == 2:
            proxy_user = names[0] if names[0] == self.proxy_user else None
            host, port = self.target(names[1])
            first_user = None if proxy_user else names[0]
            if proxy_user and ":" in names[1]:
                # proxyuser@host:port: no proxy password, the target's 220 answers
                server, reader, greeting = self.connect(host, port)
                self.client.sendall(greeting)
                return self.pipe(server)
        else:
            proxy_user, host = user, None
        self.send("331 Proxy password required")
        verb, arg, _ = self.command()
        if verb != "PASS" or arg != self.proxy_password or (proxy_user or self.proxy_user) != self.proxy_user:
            return self.send("530 Proxy login incorrect")
        if host is not None:
            server, reader, _ = self.connect(host, port)
            if first_user:
                server.sendall(("USER %s\r\n" % first_user).encode("latin-1"))
                read_reply(reader)
            self.send("230 Proxy login ok, connected to %s" % host)
            return self.pipe(server)
        self.send("230 Proxy login ok")
        verb, arg, line = self.command()
        if verb == "SITE":
            server, reader, _ = self.connect(*self.target(arg))
            self.send("200 Connected to %s" % arg)
        elif verb == "USER" and "@" in arg:
            name, _, place = arg.rpartition("@")
            server, reader, _ = self.connect(*self.target(place))
            server.sendall(("USER %s\r\n" % name).encode("latin-1"))
            self.client.sendall(read_reply(reader))
        else:
            server, reader, _ = self.connect(self.default_host, self.default_port)
            server.sendall((line + "\r\n").encode("latin-1"))
        self.pipe(server)

    def pipe(self, server):
        threading.Thread(target=relay, args=(server, self.client), daemon=True).start()
        relay(self.client, server)


def read_reply(reader):
    """Reads one reply, multi-line ones included, and returns its bytes."""
    data = line = reader.readline()
    if line[3:4] == b"-":
        while not (line[:3] == data[:3] and line[3:4] == b" "):
            line = reader.readline()
            if not line:
                break
            data += line
    return data


def main():
    port, proxy_user, proxy_password, default_host, default_port = sys.argv[1:6]
    settings = (proxy_user, proxy_password, default_host, int(default_port))
    listener = socket.create_server(("127.0.0.1", int(port)))
    while True:
        client, _ = listener.accept()
        session = Session(client, settings)
        threading.Thread(target=lambda s=session: (s.run(), s.client.close()), daemon=True).start()


if __name__ == "__main__":
    main()
