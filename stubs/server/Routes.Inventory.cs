// Stand-in for the program's backend (ERP REST API): inventory. Item maintenance, item stock per branch,
// item history, incoming deliveries (OTB = PR items, SP = spare parts), returns to stock and disposals, UoM.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public partial class Server
    {
        /// <summary>A stock row with its item's item_code, item_description, uom (and the maintenance fields the row lacks).</summary>
        public JObject StockView(JObject stock)
        {
            if (stock == null) return null;
            var o = Out("ItemMaintenance", Find("ItemMaintenance", S(stock, "item_id"))) ?? new JObject();
            o.Remove("id");
            foreach (var p in Out("ItemStock", stock).Properties()) if (p.Value.ToString() != "" || o[p.Name] == null) o[p.Name] = p.Value;
            return o;
        }

        /// <summary>An incoming row with its PR item's (or stock item's) description, uom, pr_no, item_code and its PPD line's method.</summary>
        JObject IncomingView(string table, JObject x)
        {
            var o = Out(table, x);
            var it = Find("PRItems", S(x, "pr_item_id"));
            var st = it == null ? StockView(Find("ItemStock", S(x, "item_id"))) : null;
            var src = it ?? st;
            foreach (var f in new[] { "item_description", "uom", "pr_no", "item_code", "item_id" })
                if (S(o, f) == "") o[f] = S(src, f);
            if (S(o, "method") == "") o["method"] = S(Find("PPD", S(x, "ppd_id")), "method");
            return o;
        }

        void Register_Inventory()
        {
            // item maintenance: {id, item_code, item_description, uom, item_category, specification, min_qty, max_qty}
            Map("GET", "ItemMaintenance/Per_ID", r => Out("ItemMaintenance", Find("ItemMaintenance", r.Q("id"))));

            // item stock: {id, item_id, branch, stock, item_location, parameters, item_type, remarks}
            Map("GET", "ItemStock/List", r => new JArray(Rows("ItemStock", ("branch", r.Q("branch"))).Select(StockView)));
            Map("GET", "ItemStock/Per_ID", r => StockView(Find("ItemStock", r.Q("id"))));
            Map("GET", "ItemStock/ItemID", r => StockView(Rows("ItemStock", ("item_id", r.Q("item_id") ?? ""), ("branch", r.Q("branch"))).FirstOrDefault()));
            Map("PUT", "ItemStock/Change_Stock", r => StockView(Merge("ItemStock",
                Rows("ItemStock", ("item_id", r.Q("item_id") ?? ""), ("branch", r.Q("branch"))).FirstOrDefault(), r.Body)));

            // item history: {id, item_action, item_id, reference_no, item_in, item_out, balance, issued_by, deptcode, branch}
            Map("POST", "ItemHistory", r => Out("ItemHistory", Insert("ItemHistory", r.Body)));

            // incoming: {id, incoming_no, pr_item_id, item_id, deliver_qty, pcf_po, dr_no, tr_no, si_pl_wb, supplier, unit_price,
            //            type_of_delivery, remarks, incoming_by, branch, ppd_id, beg_qty, end_qty, status, reviewed_by, noted_by, date_incoming}
            foreach (var kind in new[] { "OTB", "SP" })
            {
                string t = "Incoming" + kind, route = "Incoming/" + kind, prefix = kind == "OTB" ? "IPS" : "IDS";
                Map("POST", route, r =>
                {
                    var b = r.Body;
                    if (S(b, "incoming_no") == "") b["incoming_no"] = Number(prefix, DateTime.Now.ToString("yy"), NextNumber(t, "incoming_no", S(b, "branch"), null));
                    if (S(b, "status") == "") b["status"] = "For Review";
                    if (S(b, "date_incoming") == "") b["date_incoming"] = Now();
                    return IncomingView(t, Insert(t, b));
                });
                Map("GET", route + "/Transaction", r => new JArray(Rows(t, ("incoming_no", r.Q("tno") ?? ""), ("branch", r.Q("branch"))).Select(x => IncomingView(t, x))));
                Map("GET", route + "/Per_ID", r => { var x = Find(t, r.Q("id")); return x == null ? null : IncomingView(t, x); });
                Map("GET", route + "/Reference_No", r => Count(NextNumber(t, "incoming_no", r.Q("branch"), r.Q("year"))));
                Map("GET", route + (kind == "OTB" ? "/Notification" : "/SP_Notification"), r =>
                {
                    var rows = Rows(t, ("branch", r.Q("branch")));
                    Func<string, int> c = st => rows.Where(x => Is(x, "status", st)).Select(x => S(x, "incoming_no")).Distinct().Count();
                    return new JObject { ["For Review"] = c("For Review"), ["For Noted"] = c("For Noted") };
                });
                Map("PUT", route + "/Review", r => Out(t, Merge(t, Find(t, r.Q("id")), new JObject(r.Body.Properties()) { ["status"] = "For Noted" })));
                Map("PUT", route + "/Noted", r => Out(t, Merge(t, Find(t, r.Q("id")), new JObject(r.Body.Properties()) { ["status"] = "Noted" })));
                Map("PUT", route + "/Cancel", r => Out(t, Merge(t, Find(t, r.Q("id")), new JObject(r.Body.Properties()) { ["status"] = "Cancelled" })));
            }

            // returns to stock {id, rs_no, item_id, item_code, item_description, return_qty, uom, remarks, status, branch}
            // and disposals {id, rd_no, item_id, item_code, item_description, qty, uom, remarks, status, branch}
            foreach (var (t, no) in new[] { ("Return_Stock", "rs_no"), ("Return_Disposal", "rd_no") })
            {
                Func<JObject, JObject> view = x =>
                {
                    var o = Out(t, x);
                    var m = Find("ItemMaintenance", S(x, "item_id"));
                    if (m != null) foreach (var f in new[] { "item_code", "item_description", "uom" }) if (S(o, f) == "") o[f] = m[f];
                    return o;
                };
                Map("GET", t + (t == "Return_Stock" ? "/Get_Number" : "/Check_TNO"), r => Count(NextNumber(t, no, r.Q("branch"), r.Q("year"))));
                Map("POST", t, r =>
                {
                    var b = r.Body;
                    if (S(b, no) == "") b[no] = (t == "Return_Stock" ? "RS-" : "RD-") + DateTime.Now.Year + "-" + NextNumber(t, no, S(b, "branch"), null).ToString("00000");
                    if (S(b, "status") == "") b["status"] = "For Approval";
                    return view(Insert(t, b));
                });
                Map("GET", t + "/List", r => new JArray(Rows(t, ("branch", r.Q("branch"))).Select(view)));
                Map("GET", t + "/Notification", r =>
                {
                    var o = new JObject();
                    foreach (var g in Rows(t, ("branch", r.Q("branch"))).GroupBy(x => S(x, "status"))) o[g.Key] = g.Count();
                    return o;
                });
            }
            Map("GET", "Return_Stock/Latest_ID", r => new JObject { ["Latest ID"] = Table("Return_Stock").Select(x => (int)Num(x, "id")).DefaultIfEmpty(0).Max() });

            // units of measure: {id, uom, description}
            Map("GET", "UoM/List", r => Out("UoM", Table("UoM")));
        }
    }
}
