#!/usr/bin/env python3
"""Stand-in for a GSM mobile phone (a device, not rebuilt here).

Answers the AT commands that libgnokii's AT driver sends, over TCP on 127.0.0.1, with an identity,
an SMS centre, a phonebook and an SMS store held in memory. Each PDU sent with AT+CMGS is appended,
as one hex line, to the log file.

    python3 stubs/phone.py PORT LOGFILE
"""
import re
import socketserver
import sys

MANUFACTURER = "Stand-in"
MODEL = "SP-100"
REVISION = "V 1.00"
IMEI = "356938035643809"
SMSC = "+447785016005"
PHONEBOOK_SIZE = 100
# location: (number, type, name), memory ME
PHONEBOOK = {1: ("+447700900123", 145, "Alice"), 2: ("07700900456", 129, "Bob"),
             3: ("+447700900789", 145, "Carol")}
SMS_STORE_SIZE = 50
# index: [stat, hex PDU with SMSC]; stat 0 received unread, 1 received read, 2 stored unsent, 3 stored sent
SMS_STORE = {1: [1, "0791447758100650040C9144770009103200006210102143050014"
                    "C8329BFD0699E5EF36888E2E83E0E8B7BB0C"]}
INVALID_INDEX = "+CMS ERROR: 321"
# commands whose PDU follows the "> " prompt
PDU_COMMAND = re.compile(r"AT\+(CMGS|CMGW)=\d+(?:,(\d))?")


def tpdu_length(pdu):
    return len(pdu) // 2 - 1 - int(pdu[:2], 16)


def answer(command, pdu=None):
    """Reply lines for one command line, the last one being the final result."""
    cmd = command.upper()
    identity = {"AT+GMM": MODEL, "AT+CGMM": MODEL, "AT+CGMI": MANUFACTURER, "AT+GMI": MANUFACTURER,
                "AT+CGMR": REVISION, "AT+GMR": REVISION, "AT+CGSN": IMEI, "AT+GSN": IMEI}
    if cmd in identity:
        return [identity[cmd], "OK"]
    if cmd in ("AT", "ATZ", "ATE1", "AT+CMEE=1", "AT+CMGF=0") or cmd.startswith(("AT+CSCS=\"", "AT+CPBS=\"ME\"")):
        return ["OK"]
    if cmd == "AT+CSCS?":
        return ['+CSCS: "GSM"', "OK"]
    if cmd == "AT+CSCS=?":
        return ['+CSCS: ("GSM")', "OK"]
    if cmd == "AT+CSCA?":
        return ['+CSCA: "%s",145' % SMSC, "OK"]
    if cmd == "AT+CPBS?":
        return ['+CPBS: "ME",%d,%d' % (len(PHONEBOOK), PHONEBOOK_SIZE), "OK"]
    if cmd == "AT+CPBS=?":
        return ['+CPBS: ("ME")', "OK"]
    if cmd == "AT+CPBR=?":
        return ["+CPBR: (1-%d),40,20" % PHONEBOOK_SIZE, "OK"]
    if cmd.startswith("AT+CPMS"):
        used = len(SMS_STORE)
        if cmd == "AT+CPMS?":
            return ['+CPMS: "ME",%d,%d,"ME",%d,%d,"ME",%d,%d' % ((used, SMS_STORE_SIZE) * 3), "OK"]
        if cmd == "AT+CPMS=?":
            return ['+CPMS: ("ME"),("ME"),("ME")', "OK"]
        return ["+CPMS: %d,%d,%d,%d,%d,%d" % ((used, SMS_STORE_SIZE) * 3), "OK"]
    match = re.fullmatch(r"AT\+(CPBR|CPBW|CMGR|CMGD)=(\d+)", cmd)
    if match:
        what, index = match.group(1), int(match.group(2))
        if what == "CPBR":
            if not 1 <= index <= PHONEBOOK_SIZE:
                return ["+CME ERROR: 21"]
            if index not in PHONEBOOK:
                return ["OK"]
            number, kind, name = PHONEBOOK[index]
            return ['+CPBR: %d,"%s",%d,"%s"' % (index, number, kind, name), "OK"]
        if what == "CPBW":
            PHONEBOOK.pop(index, None)
            return ["OK"]
        if index not in SMS_STORE:
            return [INVALID_INDEX]
        if what == "CMGD":
            del SMS_STORE[index]
            return ["OK"]
        stat, stored = SMS_STORE[index]
        return ["+CMGR: %d,,%d" % (stat, tpdu_length(stored)), stored, "OK"]
    match = PDU_COMMAND.fullmatch(cmd)
    if match and pdu is not None:
        if match.group(1) == "CMGS":
            with open(sys.argv[2], "a") as log:
                log.write(pdu + "\n")
            answer.reference = getattr(answer, "reference", 0) + 1
            return ["+CMGS: %d" % answer.reference, "OK"]
        free = [i for i in range(1, SMS_STORE_SIZE + 1) if i not in SMS_STORE]
        if not free:
            return ["+CMS ERROR: 322"]
        SMS_STORE[free[0]] = [int(match.group(2) or 2), pdu]
        return ["+CMGW: %d" % free[0], "OK"]
    return ["ERROR"]


class Phone(socketserver.StreamRequestHandler):
    def handle(self):
        buffer = b""
        command = None
        while True:
            data = self.request.recv(4096)
            if not data:
                return
            buffer += data
            while True:
                if command is not None:
                    # PDU mode: the hex PDU after the "> " prompt ends with Ctrl-Z, Esc cancels it
                    end = re.search(b"[\x1a\x1b]", buffer)
                    if not end:
                        break
                    pdu, buffer = buffer[:end.start()].decode().strip(), buffer[end.end():]
                    self.request.sendall(pdu.encode() + b"\x1a")
                    lines = answer(command, pdu) if end.group() == b"\x1a" else ["OK"]
                    command = None
                else:
                    end = buffer.find(b"\r")
                    if end < 0:
                        break
                    line, buffer = buffer[:end].decode().strip(), buffer[end + 1:].lstrip(b"\n")
                    self.request.sendall(line.encode() + b"\r")
                    if not line:
                        continue
                    if PDU_COMMAND.fullmatch(line.upper()):
                        command = line
                        self.request.sendall(b"\r\n> ")
                        continue
                    lines = answer(line)
                self.request.sendall(b"".join(b"\r\n" + l.encode() + b"\r\n" for l in lines))


if __name__ == "__main__":
    socketserver.TCPServer.allow_reuse_address = True
    with socketserver.TCPServer(("127.0.0.1", int(sys.argv[1])), Phone) as server:
        print("phone listening on 127.0.0.1:%s" % sys.argv[1], flush=True)
        server.serve_forever()
