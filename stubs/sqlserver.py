#!/usr/bin/env python3
"""Stand-in for the SQL Server that the data layer (DataManager, DBMain) talks to.

It listens on 127.0.0.1 at the port of the connection strings in Resources (11433), speaks enough
of TDS 7.4 for System.Data.SqlClient (PRELOGIN without encryption, LOGIN7, SQL batches and
sp_executesql RPCs), runs the schema on an empty SQLite database at start and hands each
statement to SQLite, which does the SQL work. Text (nvarchar) columns compare case-insensitively,
as under SQL Server's default collation. Rows, row counts and errors go back as TDS tokens for the
column types the schema uses: int, nvarchar, datetime and varbinary.

    python3 stubs/sqlserver.py [--port 11433] [--schema BusinessLogicUnit/Data/HedgehogStorage.sql]
"""
import argparse
import datetime
import os
import re
import socketserver
import sqlite3
import struct
import threading

PACKET_SIZE = 4096
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # Latin1_General_CI_AS
SQL_BATCH, RPC, TABULAR, LOGIN7, PRELOGIN = 0x01, 0x03, 0x04, 0x10, 0x12
DONE_MORE, DONE_ERROR, DONE_COUNT = 0x01, 0x02, 0x10
INTN, FLTN, DATETIMN, BITN, NVARCHAR, BIGVARBIN, BIGVARCHR, DATETIME2N = (
    0x26, 0x6D, 0x6F, 0x68, 0xE7, 0xA5, 0xA7, 0x2A)
EPOCH = datetime.datetime(1900, 1, 1)


class Database:
    """One SQLite database shared by all connections; T-SQL is translated only where SQLite
    cannot take it."""

    def __init__(self, schema):
        self.lock = threading.Lock()
        self.connection = sqlite3.connect(":memory:", check_same_thread=False)
        self.connection.isolation_level = None
        # SQLite's NOCASE stands for the case-insensitive collation that COLLATION announces.
        schema = re.sub(r"\bnvarchar\s*\(\s*\w+\s*\)", r"\g<0> COLLATE NOCASE", schema, flags=re.I)
        self.connection.executescript(self.translate(schema))
        self.types = {}
        for (table,) in self.connection.execute("SELECT name FROM sqlite_master WHERE type = 'table'"):
            for column in self.connection.execute("PRAGMA table_info([%s])" % table):
                self.types[column[1].lower()] = column[2].lower()

    @staticmethod
    def translate(sql):
        sql = re.sub(r"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+PRIMARY\s+KEY",
                     "INTEGER PRIMARY KEY AUTOINCREMENT", sql, flags=re.I)
        return re.sub(r"\(\s*max\s*\)", "", sql, flags=re.I)

    def execute(self, sql, parameters):
        """Returns (columns, rows, row count)."""
        with self.lock:
            cursor = self.connection.execute(self.translate(sql), parameters)
            rows = cursor.fetchall()
            columns = [d[0] for d in cursor.description] if cursor.description else None
            return columns, rows, (len(rows) if columns else cursor.rowcount)


def ucs2(text):
    return text.encode("utf-16-le")


def b_varchar(text):
    return bytes([len(text)]) + ucs2(text)


def us_varchar(text):
    return struct.pack("<H", len(text)) + ucs2(text)


def done(token, status, count=0, command=0):
    return struct.pack("<BHHQ", token, status, command, count)


def error_token(message):
    body = (struct.pack("<iBB", 50000, 1, 16) + us_varchar(message) + b_varchar("sqlserver.py") +
            b_varchar("") + struct.pack("<i", 1))
    return struct.pack("<BH", 0xAA, len(body)) + body


def env_change(kind, new, old=""):
    body = bytes([kind]) + b_varchar(new) + b_varchar(old)
    return struct.pack("<BH", 0xE3, len(body)) + body


class Reader:
    def __init__(self, data):
        self.data, self.at = data, 0

    def take(self, n):
        value = self.data[self.at:self.at + n]
        self.at += n
        return value

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def plp(self):
        if self.unpack("<Q") == 0xFFFFFFFFFFFFFFFF:
            return None
        chunks = []
        while True:
            size = self.unpack("<I")
            if size == 0:
                return b"".join(chunks)
            chunks.append(self.take(size))

    def value(self):
        """Reads a TYPE_INFO and the value that follows it, as a Python value."""
        kind = self.unpack("B")
        if kind in (INTN, FLTN, BITN, DATETIMN):
            self.take(1)
            size = self.unpack("B")
            raw = self.take(size)
            if size == 0:
                return None
            if kind == INTN:
                return int.from_bytes(raw, "little", signed=True)
            if kind == BITN:
                return raw[0]
            if kind == FLTN:
                return struct.unpack("<d" if size == 8 else "<f", raw)[0]
            days, ticks = struct.unpack("<iI", raw)
            moment = EPOCH + datetime.timedelta(days=days, milliseconds=ticks * 10 / 3)
            return moment.isoformat(" ", "milliseconds")
        if kind == DATETIME2N:
            scale = self.unpack("B")
            size = self.unpack("B")
            if size == 0:
                return None
            raw = self.take(size)
            ticks = int.from_bytes(raw[:-3], "little")
            days = int.from_bytes(raw[-3:], "little")
            moment = datetime.datetime(1, 1, 1) + datetime.timedelta(
                days=days, microseconds=ticks * 10 ** 6 // 10 ** scale)
            return moment.isoformat(" ", "milliseconds")
        if kind in (NVARCHAR, BIGVARCHR, BIGVARBIN):
            max_size = self.unpack("<H")
            if kind != BIGVARBIN:
                self.take(5)
            raw = self.plp() if max_size == 0xFFFF else self.take_short()
            if raw is None or kind == BIGVARBIN:
                return raw
            return raw.decode("utf-16-le" if kind == NVARCHAR else "latin-1")
        raise ValueError("parameter type 0x%02X is not supported" % kind)

    def take_short(self):
        size = self.unpack("<H")
        return None if size == 0xFFFF else self.take(size)


def column_type(name, values, types):
    """The TDS type of a result column: the schema's type of a column of that name, else the
    type of its values."""
    declared = types.get(name.lower(), "")
    sample = next((v for v in values if v is not None), None)
    if "int" in declared or (not declared and isinstance(sample, int)):
        wide = any(v is not None and not -2 ** 31 <= v < 2 ** 31 for v in values)
        return (INTN, 8 if wide else 4)
    if "date" in declared:
        return (DATETIMN, 8)
    if "binary" in declared or (not declared and isinstance(sample, bytes)):
        return (BIGVARBIN, 8000)
    if not declared and isinstance(sample, float):
        return (FLTN, 8)
    return (NVARCHAR, 8000)


def encode_value(column, value):
    kind, size = column
    if kind == INTN:
        return b"\x00" if value is None else bytes([size]) + int(value).to_bytes(size, "little", signed=True)
    if kind == FLTN:
        return b"\x00" if value is None else b"\x08" + struct.pack("<d", float(value))
    if kind == DATETIMN:
        if value is None:
            return b"\x00"
        moment = datetime.datetime.fromisoformat(str(value))
        delta = moment - EPOCH
        ticks = round((delta.seconds * 1000 + delta.microseconds / 1000) * 3 / 10)
        return b"\x08" + struct.pack("<iI", delta.days, ticks)
    if value is None:
        return b"\xff\xff"
    raw = bytes(value) if kind == BIGVARBIN else ucs2(str(value))
    return struct.pack("<H", len(raw)) + raw


def result_tokens(columns, rows, types):
    kinds = [column_type(name, [row[i] for row in rows], types) for i, name in enumerate(columns)]
    out = bytearray(struct.pack("<BH", 0x81, len(columns)))
    for name, (kind, size) in zip(columns, kinds):
        out += struct.pack("<IH", 0, 0x0009)  # no user type; nullable and updatable
        if kind in (INTN, FLTN, DATETIMN):
            out += bytes([kind, size])
        else:
            out += struct.pack("<BH", kind, size) + (COLLATION if kind == NVARCHAR else b"")
        out += b_varchar(name)
    for row in rows:
        out += b"\xd1" + b"".join(encode_value(k, v) for k, v in zip(kinds, row))
    return bytes(out)


class Connection(socketserver.BaseRequestHandler):
    def handle(self):
        while True:
            message = self.receive()
            if message is None:
                return
            kind, data = message
            if kind == PRELOGIN:
                self.send(self.prelogin())
            elif kind == LOGIN7:
                self.send(self.login(data))
            elif kind == SQL_BATCH:
                self.send(self.run(skip_headers(data).decode("utf-16-le"), {}, in_proc=False))
            elif kind == RPC:
                self.send(self.rpc(skip_headers(data)))
            else:
                self.send(done(0xFD, 0x20))  # an attention: the request is cancelled

    def receive(self):
        kind, payload = None, bytearray()
        while True:
            header = self.read(8)
            if header is None:
                return None
            kind, status, length = header[0], header[1], struct.unpack(">H", header[2:4])[0]
            body = self.read(length - 8)
            if body is None:
                return None
            payload += body
            if status & 0x01:
                return kind, bytes(payload)

    def read(self, n):
        data = bytearray()
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return bytes(data)

    def send(self, payload):
        step = PACKET_SIZE - 8
        parts = [payload[i:i + step] for i in range(0, len(payload), step)] or [b""]
        for number, part in enumerate(parts, 1):
            status = 0x01 if number == len(parts) else 0x00
            header = struct.pack(">BBHHBB", TABULAR, status, len(part) + 8, 0, number % 256, 0)
            self.request.sendall(header + part)

    @staticmethod
    def prelogin():
        options = [(0, struct.pack(">IH", 0x0F000000, 0)), (1, b"\x02"), (2, b"\x00"), (3, b""), (4, b"\x00")]
        offset = len(options) * 5 + 1
        head, body = bytearray(), bytearray()
        for token, value in options:
            head += struct.pack(">BHH", token, offset + len(body), len(value))
            body += value
        return bytes(head) + b"\xff" + bytes(body)

    @staticmethod
    def login(data):
        def field(offset_at):
            offset, length = struct.unpack_from("<HH", data, offset_at)
            return data[offset:offset + length * 2].decode("utf-16-le")
        database = field(68) or "master"
        ack = b"\x01" + struct.pack(">I", 0x74000004) + b_varchar("Microsoft SQL Server") + bytes([15, 0, 0, 1])
        out = env_change(1, database, "master") + env_change(4, str(PACKET_SIZE), "4096")
        collation = bytes([7, len(COLLATION)]) + COLLATION + b"\x00"
        out += struct.pack("<BH", 0xE3, len(collation)) + collation
        out += struct.pack("<BH", 0xAD, len(ack)) + ack
        if data[27] & 0x10:
            out += b"\xae\xff"  # FEATUREEXTACK: no optional feature taken
        return out + done(0xFD, 0)

    def rpc(self, data):
        reader = Reader(data)
        name_length = reader.unpack("<H")
        procedure = reader.unpack("<H") if name_length == 0xFFFF else reader.take(name_length * 2).decode("utf-16-le")
        reader.take(2)
        parameters = []
        while reader.at < len(data):
            name = reader.take(reader.unpack("B") * 2).decode("utf-16-le")
            reader.take(1)
            parameters.append((name, reader.value()))
        if procedure not in (10, "sp_executesql"):
            return error_token("Only sp_executesql is served here") + done(0xFE, DONE_ERROR)
        statement = parameters[0][1]
        values = {name.lstrip("@"): value for name, value in parameters[2:]}
        return self.run(statement, values, in_proc=True)

    def run(self, sql, parameters, in_proc):
        inner = 0xFF if in_proc else 0xFD
        try:
            columns, rows, count = self.server.database.execute(sql, parameters)
        except (sqlite3.Error, ValueError) as problem:
            out = error_token(str(problem)) + done(inner, DONE_ERROR)
        else:
            out = result_tokens(columns, rows, self.server.database.types) if columns else b""
            # The client takes a statement's row count as rows affected unless it is a SELECT.
            command = 0xC1 if columns else {"insert": 0xC3, "delete": 0xC4, "update": 0xC5}.get(
                sql.split(None, 1)[0].lower(), 0)
            out += done(inner, DONE_COUNT, max(count, 0), command)
        if in_proc:
            out += b"\x79" + struct.pack("<i", 0) + done(0xFE, 0)
        return out


def skip_headers(data):
    return data[struct.unpack_from("<I", data)[0]:]


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    arguments = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    arguments.add_argument("--port", type=int, default=11433)
    arguments.add_argument("--schema", default=os.path.join(
        here, "..", "BusinessLogicUnit", "Data", "HedgehogStorage.sql"))
    options = arguments.parse_args()
    with open(options.schema) as schema:
        database = Database(schema.read())
    with Server(("127.0.0.1", options.port), Connection) as server:
        server.database = database
        print("SQL Server stand-in on 127.0.0.1:%d" % options.port, flush=True)
        server.serve_forever()


if __name__ == "__main__":
    main()
