// Stand-in for the program's backend (ERP REST API): purchasing plan. PPD lines (method PO or PCF-Local),
// PCF requests and their items, PO details, PO suppliers.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public partial class Server
    {
        static readonly string[] Approved = { "Pending", "Staggered", "Initially Closed" };

        /// <summary>The PCF item made for a PPD line (by ppd_id, else by PR item): the latest not cancelled one.</summary>
        public JObject PcfItemFor(JObject ppd)
        {
            return Table("PCF_Items").LastOrDefault(i => (S(i, "ppd_id") != "" ? Is(i, "ppd_id", S(ppd, "id"))
                                                                              : Is(i, "pr_item_id", S(ppd, "pr_item_id"))) && !Is(i, "pcf_status", "Cancelled"));
        }

        /// <summary>A PPD line joined with its PR item (PR fields, then the line's own; pr_item_status from the item)
        /// and its PCF item (pcf_entry, pcf_status, pcf_id, pcf_item_id, est_price). id stays the line's id; ppd_id too.</summary>
        public JObject PpdView(JObject ppd)
        {
            var v = new JObject();
            var item = Out("PRItems", Find("PRItems", S(ppd, "pr_item_id")));
            if (item != null) foreach (var p in item.Properties()) v[p.Name] = p.Value;
            foreach (var p in Out("PPD", ppd).Properties()) v[p.Name] = p.Value;
            v["pr_item_status"] = S(item, "pr_item_status");
            v["ppd_id"] = ppd["id"];
            foreach (var f in new[] { "pcf_entry", "pcf_status", "pcf_id", "pcf_item_id", "est_price" }) v[f] = S(ppd, f);
            var pi = S(ppd, "method") == "PCF-Local" ? PcfItemFor(ppd) : null;
            if (pi != null)
            {
                v["pcf_entry"] = S(pi, "pcf_entry"); v["pcf_status"] = S(pi, "pcf_status");
                v["pcf_id"] = S(pi, "pcf_id"); v["pcf_item_id"] = S(pi, "id");
                if (S(pi, "est_price") != "") v["est_price"] = pi["est_price"];
            }
            if (S(v, "est_price") == "") v["est_price"] = S(ppd, "unit_price");
            return v;
        }

        IEnumerable<JObject> PpdOfBranch(string branch) =>
            Table("PPD").Where(p => branch == null || Is(Find("PRItems", S(p, "pr_item_id")), "branch", branch)).ToList();

        bool ItemApproved(JObject ppd) => Approved.Any(s => Is(Find("PRItems", S(ppd, "pr_item_id")), "pr_item_status", s));

        void Register_PPD()
        {
            // PPD lines: {id, pr_item_id, method, ppd_qty, committed_date, supplier, unit_price, total_price, ppd_status, po_pcf, ppd_delivered, actual_price}
            Map("POST", "PPD", r =>
            {
                var b = r.Body;
                if (b["status"] != null) { b["ppd_status"] = b["status"]; b.Remove("status"); }
                return Out("PPD", Insert("PPD", b));
            });
            Map("PUT", "PPD", r => Out("PPD", Merge("PPD", Find("PPD", r.Q("id")), r.Body, "ppd_status")));
            Map("GET", "PPD/Per_PR", r => new JArray(Table("PPD").Where(p => Is(Find("PRItems", S(p, "pr_item_id")), "pr_id", r.Q("pr_id") ?? "-"))
                .Where(p => r.Q("status") == null || Is(p, "ppd_status", r.Q("status"))).ToList().Select(PpdView)));
            Map("GET", "PPD/Per_PR_Item", r => new JArray(Rows("PPD", ("pr_item_id", r.Q("pr_item_id") ?? "")).Select(PpdView)));
            Map("GET", "PPD/Delete", r =>
            {
                var gone = Rows("PPD", ("pr_item_id", r.Q("pr_item_id") ?? "")).ToList();
                gone.ForEach(p => Remove("PPD", p));
                return new JObject { ["deleted"] = gone.Count };
            });
            // grid rows: id is the PR item's id (the grid's pr_item_id column), ppd_id the line's
            Map("GET", "PPD/Filter", r => new JArray(PpdOfBranch(r.Q("branch")).Where(p => r.Q("status") == null || Is(p, "ppd_status", r.Q("status")))
                .Select(p => { var v = PpdView(p); v["id"] = p["pr_item_id"]; return v; })));
            Map("GET", "PPD/PCF_List", r => new JArray(PpdOfBranch(r.Q("branch")).Where(p => Is(p, "method", "PCF-Local") && ItemApproved(p)).Select(PpdView)));
            Map("GET", "PPD/Notification", r =>
            {
                var lines = PpdOfBranch(r.Q("branch"));
                Func<string, int> c = st => lines.Count(p => Is(p, "ppd_status", st));
                return new JObject
                {
                    ["PO"] = lines.Count(p => Is(p, "method", "PO") && Is(p, "ppd_status", "Waiting for PO")),
                    ["PCF"] = lines.Count(p => Is(p, "method", "PCF-Local") && Is(p, "ppd_status", "Pending") && ItemApproved(p)
                                               && PcfItemFor(p) == null),
                    ["for_liquidation"] = c("Item for Local Purchase"),
                    ["pcf_declined"] = c("Declined PCF")
                };
            });
            // PUT PPD/Update|Status?pr_item_id=&method=[&id=] body {status, po_pcf, ...}: the item's lines of that method
            Func<Req, bool, object> setLines = (r, byPo) =>
            {
                var b = r.Body;
                var lines = Rows("PPD", ("pr_item_id", r.Q("pr_item_id")), ("method", r.Q("method")), ("id", r.Q("id"))).ToList();
                if (r.Q("pr_item_id") == null && r.Q("id") == null) lines.Clear();
                if (byPo && S(b, "po_pcf") != "" && lines.Any(p => Is(p, "po_pcf", S(b, "po_pcf"))))
                    lines = lines.Where(p => Is(p, "po_pcf", S(b, "po_pcf"))).ToList();
                lines.ForEach(p => Merge("PPD", p, b, "ppd_status"));
                return new JArray(lines.Select(PpdView));
            };
            Map("PUT", "PPD/Update", r => setLines(r, false));
            Map("PUT", "PPD/Status", r => setLines(r, true));
            Map("PUT", "PPD/Delivered", r => Out("PPD", Merge("PPD", Find("PPD", r.Q("id")), r.Body, "ppd_status")));

            // PCF requests: {id, pcf_entry, branch, status, declined_remarks, requested_by, total_amount}
            Map("GET", "PCF/Get_Number", r => Count(NextNumber("PCF", "pcf_entry", r.Q("branch"), r.Q("year"))));
            Map("POST", "PCF", r =>
            {
                var b = r.Body;
                if (S(b, "pcf_entry") == "")
                    b["pcf_entry"] = Number("PCF", DateTime.Now.ToString("yy"), NextNumber("PCF", "pcf_entry", S(b, "branch") == "" ? null : S(b, "branch"), null));
                if (S(b, "status") == "") b["status"] = "For Approval";
                return Out("PCF", Insert("PCF", b));
            });
            // PCF/Per_PCF?pcf_entry=&branch=: the request's items with the request's remarks
            Map("GET", "PCF/Per_PCF", r =>
            {
                var heads = Rows("PCF", ("pcf_entry", r.Q("pcf_entry") ?? ""), ("branch", r.Q("branch"))).ToList();
                return new JArray(Table("PCF_Items").Select(i => (i, h: heads.FirstOrDefault(h => Is(i, "pcf_id", S(h, "id")) || Is(i, "pcf_entry", S(h, "pcf_entry")))))
                    .Where(x => x.h != null).Select(x =>
                    {
                        var o = Out("PCF_Items", x.i);
                        o["pcf_entry"] = x.h["pcf_entry"]; o["pcf_id"] = x.h["id"];
                        o["declined_remarks"] = S(x.h, "declined_remarks"); o["request_status"] = S(x.h, "status");
                        return o;
                    }));
            });

            // PCF items: {id, pcf_id, pcf_entry, ppd_id, pr_item_id, srs_id, pr_no, description, qty_request, uom, est_price, actual_price, supplier, pcf_status}
            Map("POST", "PCF_Items", r =>
            {
                var b = r.Body;
                var h = Find("PCF", S(b, "pcf_id")) ?? Rows("PCF", ("pcf_entry", S(b, "pcf_entry"))).LastOrDefault();
                if (h != null) { b["pcf_id"] = h["id"]; b["pcf_entry"] = h["pcf_entry"]; }
                var it = Find("PRItems", S(b, "pr_item_id"));
                if (it != null && S(b, "pr_no") == "") b["pr_no"] = it["pr_no"];
                if (b["status"] != null) { b["pcf_status"] = b["status"]; b.Remove("status"); }
                return Out("PCF_Items", Insert("PCF_Items", b));
            });
            Map("PUT", "PCF_Items/Status", r => Out("PCF_Items", Merge("PCF_Items", Find("PCF_Items", r.Q("id")), r.Body, "pcf_status")));

            // PO details: {id, ppd_id, pr_item_id, po_number, supplier, qty, status}
            Map("PUT", "PO_Details/Status", r => new JArray(Rows("PO_Details", ("ppd_id", r.Q("ppd_id")), ("po_number", r.Q("po_number")), ("id", r.Q("id")))
                .Where(_ => r.Q("ppd_id") != null || r.Q("po_number") != null || r.Q("id") != null)
                .Select(p => Out("PO_Details", Merge("PO_Details", p, r.Body)))));
            Map("GET", "Purchase_Order/Supplier", r => new JArray(Table("PO_Details").Select(p => S(p, "supplier"))
                .Concat(Table("PPD").Where(p => Is(p, "method", "PO")).Select(p => S(p, "supplier")))
                .Where(s => s != "").Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(s => s).Select(s => new JObject { ["supplier"] = s })));
        }
    }
}
