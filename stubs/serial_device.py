#!/usr/bin/env python3
"""Stand-in for the serial device at the far end of the cable (a loopback plug with a keyboard).

python3 stubs/serial_device.py [COMn]   (COM3 when not given)

Makes a raw pseudo-terminal pair, links ./COMn in the current folder to the program's end and prints
where it points. Every byte that comes in is printed as hex and sent back; each line typed on standard
input is sent followed by CR LF. The link is removed when it ends (Ctrl+C, end of input or a signal).
"""
import os, pty, select, signal, sys, tty

name = sys.argv[1] if len(sys.argv) > 1 else "COM3"
master, slave = pty.openpty()
tty.setraw(master)
tty.setraw(slave)
path = os.ttyname(slave)
if os.path.lexists(name):
    os.remove(name)
os.symlink(path, name)
print(f"{name} -> {path}", flush=True)
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
signal.signal(signal.SIGHUP, lambda *_: sys.exit(0))
try:
    inputs, pending = [master, sys.stdin], b""
    while True:
        for source in select.select(inputs, [], [])[0]:
            if source is master:
                data = os.read(master, 4096)
                print("in:", data.hex(" ").upper(), flush=True)
                os.write(master, data)
            else:
                data = os.read(sys.stdin.fileno(), 4096)
                if not data and not pending:
                    raise SystemExit
                *lines, pending = (pending + (data or b"\n")).split(b"\n")  # at the end of input the last part is a line too
                for line in lines:
                    os.write(master, line.rstrip(b"\r").decode(sys.stdin.encoding, "replace").encode("gb2312", "replace") + b"\r\n")
except KeyboardInterrupt:
    pass
finally:
    os.remove(name)
    os.close(slave)
    os.close(master)
