#!/usr/bin/env python3
"""Stand-in for the GePG control-number gateway (a billing service): accepts the bill JSON that
NewCOI/ProceControlNumber posts and answers with a control number. It never reports a bill paid."""
import json, sys, time
from http.server import BaseHTTPRequestHandler, HTTPServer

class Gateway(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            bill = json.loads(body)["gepgCtrlno"]
            answer = {"status": "OK", "BillId": bill["BillId"], "PayCntrNum": "99" + time.strftime("%y%m%d%H%M%S"),
                      "BillAmt": bill["BillAmt"], "Ccy": bill["Ccy"], "PaymentStatus": "Not Paid"}
            code = 200
        except (ValueError, KeyError, TypeError):
            answer, code = {"status": "Error", "message": "bill not understood"}, 400
        data = json.dumps(answer).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8090), Gateway).serve_forever()
