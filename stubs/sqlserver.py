# Stand-in for SQL Server: answers SqlClient over TDS on 127.0.0.1:1433 and runs
# the statements it receives on an in-memory SQLite database loaded from db.sql.
import re, socketserver, sqlite3, struct

db = sqlite3.connect(':memory:', check_same_thread=False)
db.executescript(re.sub(r"\bN'", "'", open('db.sql', encoding='utf-8').read()))
C = b'\x09\x04\xd0\x00\x34'
DONE = b'\xfd' + bytes(12)


def u(s):
    return s.encode('utf-16le')


def bv(s):
    return bytes([len(s)]) + u(s)


def token(t, d):
    return t + struct.pack('<H', len(d)) + d


def rpc(m):
    p, v = struct.unpack('<I', m[:4])[0] + 6, []
    while p < len(m):
        n = m[p] * 2
        k = m[p + 1:p + 1 + n].decode('utf-16le')[1:]
        p += n + 2
        if m[p] == 0xE7:
            l = struct.unpack('<H', m[p + 8:p + 10])[0]
            x = m[p + 10:p + 10 + l].decode('utf-16le')
            p += 10 + l
        else:
            l = m[p + 2]
            x = int.from_bytes(m[p + 3:p + 3 + l], 'little', signed=True)
            p += 3 + l
        v.append((k, x))
    c = db.execute(v[0][1], dict(v[2:]))
    out = b'\x81' + struct.pack('<H', len(c.description))
    out += b''.join(bytes(6) + b'\xe7\x40\x1f' + C + bv(d[0]) for d in c.description)
    for row in c:
        out += b'\xd1' + b''.join(token(b'', u(str(x))) for x in row)
    return out + DONE


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        r = self.request.makefile('rb')
        while True:
            m = b''
            while True:
                h = r.read(8)
                if len(h) < 8:
                    return
                m += r.read(struct.unpack('>H', h[2:4])[0] - 8)
                if h[1] & 1:
                    break
            if h[0] == 0x12:
                out = b'\0\0\x0b\0\x06\x01\0\x11\0\x01\xff\x0b' + bytes(5) + b'\x02'
            elif h[0] == 0x10:
                out = token(b'\xad', b'\x01\x74\0\0\x04' + bv('stub') + bytes(4))
                out += token(b'\xe3', b'\x07\x05' + C + b'\0') + DONE
            else:
                out = rpc(m)
            for i in range(0, len(out), 4000):
                c = out[i:i + 4000]
                last = i + 4000 >= len(out)
                self.request.sendall(struct.pack('>BBHHBB', 4, last, len(c) + 8, 0, 1, 0) + c)


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Handler).serve_forever()
