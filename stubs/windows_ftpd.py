"""Stand-in for an FTP server on Windows NT: Debian's pyftpdlib that answers SYST with
Windows_NT and lists folders in DOS style (date, time with AM/PM, <DIR> or the size, name),
the form ClassFTPFileAndDirectory.ListFileWindows parses.

Usage: /usr/bin/python3 stubs/windows_ftpd.py PORT FOLDER USER PASSWORD
"""
import os
import sys
import time

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.filesystems import AbstractedFS
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class WindowsFS(AbstractedFS):
    def format_list(self, basedir, listing, ignore_err=True):
        for name in listing:
            try:
                st = self.lstat(os.path.join(basedir, name))
            except OSError:
                if ignore_err:
                    continue
                raise
            when = time.strftime("%m-%d-%y  %I:%M%p", time.localtime(st.st_mtime))
            if os.path.isdir(os.path.join(basedir, name)):
                line = "%s       <DIR>          %s\r\n" % (when, name)
            else:
                line = "%s %20d %s\r\n" % (when, st.st_size, name)
            yield line.encode("utf8", self.cmd_channel.unicode_errors)


class WindowsHandler(FTPHandler):
    abstracted_fs = WindowsFS

    def ftp_SYST(self, line):
        self.respond("215 Windows_NT")


def main():
    port, folder, user, password = sys.argv[1:5]
    authorizer = DummyAuthorizer()
    authorizer.add_user(user, password, folder, perm="elradfmwMT")
    WindowsHandler.authorizer = authorizer
    FTPServer(("127.0.0.1", int(port)), WindowsHandler).serve_forever()


if __name__ == "__main__":
    main()
