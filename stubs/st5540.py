#!/usr/bin/env python3
"""Stand-in for the ST5540 on its serial line.

`python3 stubs/st5540.py COM1` opens a pseudo-terminal, links it as COM1 in the working directory
and answers until it is stopped: "<header> <value>" stores the value, "<header>?" answers the
stored value; a header never set gets no answer. Commands end with CR/LF.
"""
import os
import pty
import sys
import tty


def main(port):
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(port):
        os.remove(port)
    os.symlink(os.ttyname(slave), port)
    values = {}
    pending = b""
    while True:
        pending += os.read(master, 1024)
        while b"\n" in pending:
            line, pending = pending.split(b"\n", 1)
            command = line.decode().strip()
            if command.endswith("?"):
                header = command[:-1].strip()
                if header in values:
                    os.write(master, (values[header] + "\r\n").encode())
            elif " " in command:
                header, value = command.split(" ", 1)
                values[header] = value.strip()


if __name__ == "__main__":
    main(sys.argv[1])
