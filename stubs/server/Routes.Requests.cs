// Stand-in for the program's backend (ERP REST API): requests and reference data. Job orders, local
// suppliers, employees, SRS (store requisition slips) and their items, transmittals, requestor
// authorization by IP address, action logs, audit trail, PQ items.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public partial class Server
    {
        /// <summary>An SRS item with its slip's srs_no, deptcode/dept_code, branch, srs status and its stock item's item_code.</summary>
        JObject SrsItemView(JObject x)
        {
            var o = Out("SRSItem", x);
            var h = Find("SRS", S(x, "srs_id"));
            o["srs_no"] = S(h, "srs_no"); o["deptcode"] = S(h, "deptcode"); o["dept_code"] = S(h, "deptcode");
            o["branch"] = S(h, "branch"); o["srs_status"] = S(h, "status");
            if (S(o, "item_code") == "") o["item_code"] = S(StockView(Find("ItemStock", S(x, "item_id"))), "item_code");
            return o;
        }

        void Register_Requests()
        {
            // job orders: {id, JO_Ref_No, JO_DescWork, branch, dept, jo_type ("JO" or "SP")}
            Func<string, Func<Req, object>> jo = type => r => Out("JobOrder", Rows("JobOrder", ("branch", r.Q("branch")),
                ("dept", r.Q("dept") ?? r.Q("deptcode")), ("jo_type", type)));
            Map("GET", "JobOrder", jo("JO"));
            Map("GET", "JobOrder/SP", jo("SP"));
            Map("GET", "JobOrder/PerID", r => { var j = Find("JobOrder", r.Q("id")); return j == null ? null : new JObject { ["jo"] = Out("JobOrder", j) }; });

            // local suppliers: {id, supplier_name, contact_person, contact_number, address}
            Map("GET", "Supplier/List", r => Out("Supplier", Table("Supplier")));
            Map("GET", "supplier", r => new JArray(Table("Supplier").Select(s => { var o = Out("Supplier", s); o["supplier"] = S(s, "supplier_name"); return o; })));

            // employees: {id, Name, Position, dept, branch}
            Map("GET", "Employee/per_dept", r => Out("Employee", Rows("Employee", ("dept", r.Q("dept") ?? r.Q("deptcode")), ("branch", r.Q("branch")))));

            // SRS slips: {id, srs_no, deptcode, branch, status, shift_miller, requested_by}
            Map("GET", "SRS/List", r => Out("SRS", Rows("SRS", ("deptcode", r.Q("deptcode") ?? r.Q("dept_code")), ("branch", r.Q("branch")))));
            Map("GET", "SRS/Spareparts_List", r => Out("SRS", Rows("SRS", ("branch", r.Q("branch")))));
            Map("GET", "SRS/Notification", r => new JObject
            {
                ["for noted"] = Rows("SRS", ("branch", r.Q("branch")), ("status", "For Noted")).Count(s => Is(s, "deptcode", r.Q("deptcode"))
                    || (Truthy(r.Q("add_approval")) && S(s, "shift_miller") == "1"))
            });
            Map("GET", "SRS/Spareparts", r => new JObject { ["for acknowledge"] = Rows("SRS", ("branch", r.Q("branch")), ("status", "For Acknowledge")).Count() });

            // SRS items: {id, srs_id, item_id, item_description, qty_request, qty_served, uom, jo_id, date_needed, purpose, status}
            Map("GET", "SRSItem/List", r => new JArray(Rows("SRSItem", ("srs_id", r.Q("srs_id") ?? "")).Select(SrsItemView)));
            // items waiting for a PR, of the branch's (and department's) slips
            Map("GET", "SRSItem/For_PR", r => new JArray(Rows("SRSItem", ("status", "For PR")).Select(SrsItemView)
                .Where(o => (r.Q("branch") == null || Is(o, "branch", r.Q("branch")))
                            && (r.Q("dept_code") ?? r.Q("deptcode")) is var d && (d == null || Is(o, "deptcode", d)))));
            Map("PUT", "SRSItem/Status", r => Out("SRSItem", Merge("SRSItem", Find("SRSItem", r.Q("id")), r.Body)));
            Map("PUT", "SRSItem/JO", r => Out("SRSItem", Merge("SRSItem", Find("SRSItem", r.Q("id")), new JObject { ["jo_id"] = S(r.Body, "jo_id") })));

            // SRS history: {id, srs_id, action, user_name, remarks, log_date}
            Map("POST", "SRSHistory", r => { var b = r.Body; if (S(b, "log_date") == "") b["log_date"] = Now(); return Out("SRSHistory", Insert("SRSHistory", b)); });

            // transmittals, one row per item: {id, tno, item_description, qty, uom, pr_no, remarks, created_by, branch, dept_code,
            //   status ("For Received", "Received", "Acknowledged", "Declined"), category, received_by, acknowledged_by, declined_remarks, declined_by}
            Map("GET", "Transmittal/Generate_TNo", r => Count(NextNumber("Transmittal", "tno", r.Q("branch"), r.Q("year"))));
            Map("POST", "Transmittal", r =>
            {
                var b = r.Body;
                if (S(b, "status") == "") b["status"] = "For Received";
                return Out("Transmittal", Insert("Transmittal", b));
            });
            Map("GET", "Transmittal/List", r => Out("Transmittal", Rows("Transmittal", ("branch", r.Q("branch")))));
            Map("GET", "Transmittal/Category_List", r => Out("Transmittal", Rows("Transmittal", ("category", r.Q("category") ?? ""), ("branch", r.Q("branch")))));
            Func<Req, object> perTr = r => Out("Transmittal", Rows("Transmittal", ("tno", r.Q("tr_no") ?? r.Q("tno") ?? ""),
                ("branch", r.Q("branch")), ("category", string.IsNullOrEmpty(r.Q("category")) ? null : r.Q("category"))));
            Map("GET", "Transmittal/Per_TR", perTr);
            Map("GET", "Transmittal/NoPR_Per_TR", perTr);
            Map("GET", "Transmittal/Per_ID", r => Out("Transmittal", Find("Transmittal", r.Q("tid") ?? r.Q("id"))));
            Map("GET", "Transmittal/Notification", r =>
            {
                var rows = Rows("Transmittal", ("branch", r.Q("branch")));
                Func<string, int> cat = c => rows.Count(x => Is(x, "status", "Received") && Is(x, "category", c));
                return new JObject
                {
                    ["For Received"] = rows.Count(x => Is(x, "status", "For Received")),
                    ["To PPD Manila"] = cat("To PPD Manila"), ["Picked Up"] = cat("Picked Up"), ["Local Purchase"] = cat("Local Purchase")
                };
            });
            Map("PUT", "Transmittal/Received", r => Out("Transmittal", Merge("Transmittal", Find("Transmittal", r.Q("id")),
                new JObject(r.Body.Properties()) { ["status"] = "Received", ["date_received"] = Now() })));
            Map("PUT", "Transmittal/Acknowledged", r => Out("Transmittal", Merge("Transmittal", Find("Transmittal", r.Q("id")),
                new JObject(r.Body.Properties()) { ["status"] = "Acknowledged" })));
            Map("PUT", "Transmittal/Declined", r => Out("Transmittal", Merge("Transmittal", Find("Transmittal", r.Q("id")),
                new JObject(r.Body.Properties()) { ["status"] = "Declined" })));

            // requestor authorization: {id, ip_address, branch, deptcode}
            Map("GET", "Requestor_Authorization", r => Out("Requestor_Authorization", Rows("Requestor_Authorization", ("ip_address", r.Q("ip_address") ?? "")).FirstOrDefault()));

            // logs: ActionLogs {module, action, personel, branch, remarks, transaction_id}; Audit_Trail {action, personel, ip_address}
            Map("POST", "ActionLogs", r => Out("ActionLogs", Insert("ActionLogs", r.Body)));
            Map("POST", "Audit_Trail", r => Out("Audit_Trail", Insert("Audit_Trail", r.Body)));

            // PQ items (the older update form): POST PQitem/Update?id= sets the fields of that row (made when missing)
            Map("POST", "PQitem/Update", r =>
            {
                var row = Find("PQitem", r.Q("id"));
                if (row == null) { row = Insert("PQitem", new JObject()); if (int.TryParse(r.Q("id"), out int id) && Find("PQitem", r.Q("id")) == null) { row["id"] = id; if (id >= ids["PQitem"]) ids["PQitem"] = id + 1; } }
                return Out("PQitem", Merge("PQitem", row, r.Body));
            });
        }
    }
}
