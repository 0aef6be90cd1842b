#!/usr/bin/env python3
"""Stands for the devices on the panel's serial lines: the piezocone probe (with its optional S3X
seismic module or geophone boxes) on COM3 and the depth encoder on COM1. Each line is a
pseudo-terminal whose slave is linked as <dir>/COM1 and <dir>/COM3 (the program then needs
stubs/ptyshim.c preloaded). The readings follow the stand-in's own depth in a simple soil
profile; the seismic records are computed from that depth, the source distance and the wave speed.

  python3 stubs/device.py --dir RUNDIR [--settings FILE] [--name CP0417] [--type none|SC|DSC]
      [--temp yes|no] [--speed 9600|115200] [--caldate YYYY-MM-DD] [--push 2.0] [--source 200]
      [--vs 200] [--vp 1500] [--cal QC,FS,U2,TILT,TEMP] [--mute]
The settings file holds "key = value" lines with the same keys; options given on the line win.
"""
import argparse, datetime, math, os, pty, random, select, signal, sys, termios, time, tty

BAUD = {termios.B9600: 9600, termios.B115200: 115200}
ZERO = (20000, 15000, 30000)   # raw counts of Qc, Fs, U2 with no load
WATER = 1.5                    # water table, m
# Layers: top (m), Qc (MPa), Fs (kPa), excess pore pressure per MPa of Qc (x100 kPa)
LAYERS = [(0.0, 2.0, 60, 0.0), (1.5, 0.6, 20, 2.0), (6.0, 9.0, 70, 0.0),
          (9.0, 1.2, 35, 1.5), (14.0, 18.0, 120, 0.0)]


def settings():
    p = argparse.ArgumentParser(description="probe, encoder and seismic stand-in")
    p.add_argument("--dir", required=True)
    p.add_argument("--settings")
    p.add_argument("--name", default="CP0417")
    p.add_argument("--type", default="none", choices=["none", "SC", "DSC"])
    p.add_argument("--temp", default="yes", choices=["yes", "no"])
    p.add_argument("--speed", type=int, default=9600, choices=[9600, 115200])
    p.add_argument("--caldate", default=str(datetime.date.today() - datetime.timedelta(days=30)))
    p.add_argument("--push", type=float, default=2.0, help="cm/s")
    p.add_argument("--source", type=float, default=200, help="source distance, cm")
    p.add_argument("--vs", type=float, default=200, help="shear-wave speed, m/s")
    p.add_argument("--vp", type=float, default=1500, help="compression-wave speed, m/s")
    p.add_argument("--cal", default="")
    p.add_argument("--mute", action="store_true", help="the geophone boxes do not answer the trigger")
    argv = sys.argv[1:]
    a = p.parse_args(argv)
    if a.settings:
        extra = []
        for line in open(a.settings):
            if "=" in line and not line.strip().startswith("#"):
                k, v = line.split("=", 1)
                extra += ["--" + k.strip(), v.strip()]
        a = p.parse_args(extra + argv)
    tiltcal = "001000" if "N" in a.name else "200200"   # N probes: Fs correction coefficient
    a.cal = [int(x) for x in (a.cal or "200000,20000,10000," + tiltcal + ",900200").split(",")]
    return a


class Port:
    """Master side of one pty; the slave is linked at path. Sends only while the slave is open."""
    def __init__(self, path):
        self.m, s = pty.openpty()
        tty.setraw(s)
        self.slave = os.ttyname(s)
        os.close(s)                         # POLLHUP on the master now tells "nobody has it open"
        os.set_blocking(self.m, False)
        if os.path.lexists(path):
            os.remove(path)
        os.symlink(self.slave, path)
        self.path, self.open, self.out, self.closed = path, False, bytearray(), time.time()

    def speed(self):
        return BAUD.get(termios.tcgetattr(self.m)[5], 0)

    def poll(self):
        ev = select.poll()
        ev.register(self.m, select.POLLIN)
        flags = sum(f for _, f in ev.poll(0))
        data = b""
        if flags & select.POLLIN:
            try:
                data = os.read(self.m, 65536)
            except OSError:
                pass
        if flags & select.POLLHUP:
            if self.open:                   # the program closed it: drop what it did not read
                fd = os.open(self.slave, os.O_RDWR | os.O_NOCTTY | os.O_NONBLOCK)
                termios.tcflush(fd, termios.TCIFLUSH)
                os.close(fd)
                self.open, self.closed = False, time.time()
                self.out.clear()
        else:
            self.open = True
        return data

    def send(self):
        if self.open and self.out:
            try:
                del self.out[:os.write(self.m, self.out[:4096])]
            except (BlockingIOError, OSError):
                pass


def ricker(t, f):
    x = (math.pi * f * t) ** 2
    return (1 - 2 * x) * math.exp(-x)


class Device:
    def __init__(self, a):
        self.a = a
        self.probe, self.enc = Port(os.path.join(a.dir, "COM3")), Port(os.path.join(a.dir, "COM1"))
        self.depth, self.next_cm = 0.0, 1           # cone depth (cm), next centimetre to report
        self.run = self.paused = False              # encoder
        self.speaking, self.tilt0 = True, [1.0, 0.5]  # probe; tilt0: sensor offset, degrees
        self.tag, self.last_frame = 0, 0.0
        self.s3x = {"type": 83, "gain": 0, "armed": False}
        self.geo, self.boxes = False, {}            # geophone mode, set-up bytes per box
        d = datetime.date.fromisoformat(a.caldate)
        t = a.type.replace("none", "") + ("T" if a.temp == "yes" else "")
        name = (a.name[:6]).rjust(6, "0")
        self.records = ["a" + name] + ["%s%06d" % x for x in zip("bcdefghi", a.cal + [d.day, d.month, d.year])] \
            + ["j" + t.rjust(6, "0"), "k000104"]

    # ---- probe readings -------------------------------------------------------------------
    def soil(self, z):
        top, q0, f0, ex = [l for l in LAYERS if l[0] <= z][-1]
        ramp = min(1.0, z / 0.1)                    # nothing on the cone above ground
        qc, fs = q0 * (1 + 0.04 * z) * ramp, f0 * (1 + 0.04 * z) * ramp
        return qc, fs, (9.81 * max(0.0, z - WATER) + ex * 100 * qc) * ramp

    def tilt(self, z):
        return [abs(self.tilt0[0] + 0.08 * z), abs(self.tilt0[1] + 0.05 * z)]

    def frame(self):
        a, z = self.a, self.depth / 100
        cq, cf, cu, ct, ctemp = a.cal
        qc, fs, u2 = self.soil(z)
        if "N" in a.name:                           # Calcola: Qc x5, Fs x3 less Qc x Tilt/10000
            fs, qc = (fs + qc * ct / 10000) / 3, qc / 5
        raw = [ZERO[0] + round(qc * cq / 1000), ZERO[1] + round(fs * cf / 1000), ZERO[2] + round(u2 * cu / 1000)]
        tx, ty = self.tilt(z)
        raw.append(min(999, round(tx * (ct // 20000))) * 1000 + min(999, round(ty * ((ct % 1000) // 20))))
        lo, hi, temp = ctemp % 1000, ctemp // 1000, 18 - 6 * (1 - math.exp(-z / 2))
        raw.append(round(lo + (10 * temp - 100) * (hi - lo) / 400) if a.temp == "yes" else 0)
        rec = self.records[self.tag]
        self.tag = (self.tag + 1) % len(self.records)
        return ("AAA" + "".join("%06d" % max(0, v) for v in raw) + "BBBXXX" + rec + "\r\n").encode()

    # ---- seismic ----------------------------------------------------------------------------
    def wave(self, zcm, t, s, gain, amp):
        """Velocity (counts) at depth zcm (cm) and time t (s) after the shot."""
        r = math.hypot(zcm, self.a.source) / 100
        v, f = (self.a.vs, 40.0) if s else (self.a.vp, 100.0)
        return amp * 2 ** gain / max(r, 1) * ricker(t - r / v - 1 / f, f) + random.gauss(0, amp / 400)

    def s3x_record(self):
        s, gain = self.s3x["type"] == 83, self.s3x["gain"]
        rec = bytearray(72014)
        rec[0:3] = bytes([2, self.s3x["type"], 60 + gain])
        for ch, z, sign in ((0, self.depth, -1 if s else 1), (1, self.depth - 50, 1)):
            base, k, g = 3 + ch * 36004, int(time.time() * 1000) % 18000, 32768
            for i in range(18000):
                v = g + sign * round(self.wave(z, i / 30000, s, gain, 3000))
                p = base + 2 * ((k + i) % 18000)
                rec[p:p + 2] = min(65535, max(0, v)).to_bytes(2, "big")
            rec[base + 36000:base + 36004] = g.to_bytes(2, "big") + k.to_bytes(2, "big")
        rec[72011:] = b"\x03\r\n"
        return bytes(rec)

    def geo_record(self, box):
        b = self.boxes[box]
        s, gain = (b[0] & 16) == 0, b[-1] & 7       # S: 8+gain before 24+gain, P: the reverse
        z = self.depth - 50 * box
        if s:   # two interleaved channels, 2400 samples at 0.25 ms, the second 2 cm higher
            smp = [self.wave(z - 2 * (i % 2), (i // 2) * 0.00025, True, gain, 2000) for i in range(4800)]
        else:   # one channel, 4800 samples at 0.0625 ms
            smp = [self.wave(z, i * 0.0000625, False, gain, 2000) for i in range(4800)]
        data = bytearray()
        for v in smp:
            u = max(-32768, min(32767, round(v))) & 0xFFFF
            hi, lo = u >> 8, u & 255
            data += bytes([hi >> 2, lo >> 2, ((hi & 3) << 2) | (lo & 3)])
        return bytes([box, 3, 0x12, 0xC0]) + bytes(data) + (sum(data) & 0xFFFFFFFF).to_bytes(4, "big")

    # ---- commands ---------------------------------------------------------------------------
    def on_probe(self, data, speed):
        a, out = self.a, self.probe.out
        boxes = {"none": 0, "SC": 1, "DSC": 2}[a.type]
        for c in data:
            if self.geo and speed == 115200:       # geophone boxes
                if c == 40:
                    self.geo = False
                elif c == 116:
                    out += b"" if a.mute else bytes(range(1, boxes + 1))
                elif c in self.boxes and c <= boxes:
                    out += self.geo_record(c)
                elif 8 <= c < 128 and c & 8 and (c >> 6) + 1 <= boxes:
                    self.boxes.setdefault((c >> 6) + 1, [])
                    b = self.boxes[(c >> 6) + 1]
                    b[:] = (b + [c])[-2:]
                    out.append(c)
                continue
            if c == 41 and speed == 9600 and boxes:
                self.geo, self.boxes = True, {}
            elif c == 40:
                self.geo = False
            elif speed != a.speed:
                continue
            elif c == 0x18:
                self.tilt0 = [-0.08 * self.depth / 100, -0.05 * self.depth / 100]
            elif c == 48:
                self.speaking = False
                out.clear()
            elif c == 49:
                self.speaking, self.s3x["armed"] = True, False
            elif speed == 115200:                   # S3X seismic module
                if c in (115, 112):
                    self.s3x["type"] = 83 if c == 115 else 80
                elif 60 <= c < 70:
                    self.s3x["gain"] = c - 60
                elif c in (83, 80):
                    self.s3x["type"], self.s3x["armed"] = c, True
                elif c == 120 and self.s3x["armed"]:
                    self.s3x["armed"] = False
                    out += self.s3x_record()
                elif c == 120:
                    out += bytes([120, self.s3x["type"], 60 + self.s3x["gain"], 0, 0, 13, 10])

    def on_enc(self, data):
        for c in data:
            if c == ord("a"):
                self.run, self.paused, self.next_cm = True, False, int(self.depth) + 1
                self.enc.out += b"999999"
            elif c == ord("b"):
                self.paused = True
            elif c == ord("c"):
                self.paused = False

    def step(self, dt):
        p, e, now = self.probe, self.enc, time.time()
        d = p.poll()
        if d:
            self.on_probe(d, p.speed())
        d = e.poll()
        if d and e.speed() == 115200:
            self.on_enc(d)
        if not e.open:
            self.run = False
            if now - e.closed > 1:                  # the rods come out once the encoder is let go
                self.depth, self.next_cm = 0.0, 1
        reading = p.open and p.speed() == self.a.speed and self.speaking
        if self.run and not self.paused and reading:  # the rig pushes while both are read
            self.depth += self.a.push * dt
            while self.depth >= self.next_cm:
                self.next_cm += 1
                v = self.a.push * (1 + 0.05 * math.sin(self.depth / 13))
                e.out += b"%06d" % round(v * 10)
        if reading and now - self.last_frame >= 0.05 and len(p.out) < 100:
            self.last_frame = now
            p.out += self.frame()
        p.send()
        e.send()


def main():
    a = settings()
    dev = Device(a)
    signal.signal(signal.SIGTERM, lambda *x: sys.exit(0))
    print("COM3 -> %s, COM1 -> %s" % (dev.probe.slave, dev.enc.slave), flush=True)
    try:
        last = time.time()
        while True:
            time.sleep(0.005)
            now = time.time()
            dev.step(now - last)
            last = now
    finally:
        for port in (dev.probe, dev.enc):
            if os.path.islink(port.path):
                os.remove(port.path)


if __name__ == "__main__":
    main()
