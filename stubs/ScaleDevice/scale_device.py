#!/usr/bin/env python3
"""Stand-in for an Eagle serial scale: a pseudo-terminal that answers each "$" with a weight line
("ST,GS   1.250kg"), in two pieces as a slow serial line delivers it, the second 0.3 s later. It
prints the port to give the scale plug-in, and the LD_PRELOAD line under which Mono's SerialPort
can open a pseudo-terminal (ptyshim.c, built here with gcc when missing). A number
typed on standard input becomes the weight it reports.

usage: python3 stubs/ScaleDevice/scale_device.py [WEIGHT]
"""
import os, pty, select, subprocess, sys, termios, time, tty

here = os.path.dirname(os.path.abspath(__file__))
shim = os.path.join(here, "ptyshim.so")
if not os.path.exists(shim) or os.path.getmtime(shim) < os.path.getmtime(os.path.join(here, "ptyshim.c")):
    subprocess.run(["gcc", "-shared", "-fPIC", "-o", shim, os.path.join(here, "ptyshim.c"), "-ldl"], check=True)

weight = sys.argv[1] if len(sys.argv) > 1 else "1.250"
master, slave = pty.openpty()
tty.setraw(slave)
print("port: " + os.ttyname(slave), flush=True)
print("LD_PRELOAD=" + shim, flush=True)
inputs = [master, sys.stdin]
while True:
    ready, _, _ = select.select(inputs, [], [])
    if sys.stdin in ready:
        line = sys.stdin.readline()
        if not line:
            inputs.remove(sys.stdin)
        elif line.strip():
            weight = line.strip()
            print("weight set to " + weight, flush=True)
    if master in ready:
        data = os.read(master, 1024)
        for _ in range(data.count(b"$")):
            print("received $, answering " + weight, flush=True)
            line = ("ST,GS   %skg\r\n" % weight).encode()
            os.write(master, line[:-5])
            time.sleep(0.3)
            os.write(master, line[-5:])
