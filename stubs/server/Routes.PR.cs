// Stand-in for the program's backend (ERP REST API): purchase requests. PR headers, PR items and their
// status flow, PR history, PR attachments, PR stock.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public partial class Server
    {
        void Register_PR()
        {
            // PR headers: {id, pr_no, branch, dept_code, created_by, date_created}
            Map("POST", "PR", r =>
            {
                var b = r.Body;
                if (S(b, "pr_no") == "")
                {
                    string br = S(b, "branch");
                    b["pr_no"] = Number(br == "Calaca" ? "CC-PR" : "PR", DateTime.Now.ToString("yy"), NextNumber("PR", "pr_no", br == "" ? null : br, null));
                }
                return Out("PR", Insert("PR", b));
            });

            // PR items
            Map("GET", "PRItems/PRItem_List", r => Out("PRItems", Rows("PRItems", ("branch", r.Q("branch")))));
            Map("GET", "PRItems/Filter", r => Out("PRItems", Rows("PRItems", ("branch", r.Q("branch")), ("pr_item_status", r.Q("status")))));
            Map("GET", "PRItems/Filter_Dept", r => Out("PRItems", Rows("PRItems", ("branch", r.Q("branch")),
                ("dept_code", r.Q("dept_code") ?? r.Q("deptcode")), ("pr_item_status", r.Q("status")))));
            Map("GET", "PRItems/Per_ID", r => Out("PRItems", Find("PRItems", r.Q("id"))));
            Map("GET", "PRItems/Per_PR", r => Out("PRItems", Rows("PRItems", ("pr_id", r.Q("pr_id") ?? "")).Concat(
                r.Q("pr_no") != null ? Rows("PRItems", ("pr_no", r.Q("pr_no"))) : Enumerable.Empty<JObject>()).Distinct()));
            Map("GET", "PRItems/Notification", r =>
            {
                bool all = Truthy(r.Q("pr_all"));
                string dept = r.Q("deptcode") ?? r.Q("dept_code");
                var items = Rows("PRItems", ("branch", r.Q("branch"))).Where(x => all || Is(x, "dept_code", dept)).ToList();
                Func<string, int> c = st => items.Count(x => Is(x, "pr_item_status", st));
                return new JObject
                {
                    ["For Noted"] = c("PR Created"), ["For Acknowledged"] = c("PR Noted"), ["For Review"] = c("PR Acknowledged"),
                    ["For Revise"] = c("For Revision"), ["PR Decline"] = c("PR Declined"), ["For Approved"] = c("PR Reviewed"),
                    ["For Approved1"] = c("PR Initial Approved"), ["For HO"] = c("HO For Approval")
                };
            });
            Map("POST", "PRItems", r =>
            {
                var b = r.Body;
                var pr = Find("PR", S(b, "pr_id"));
                foreach (var f in new[] { "pr_no", "branch", "dept_code" })
                    if (S(b, f) == "" && pr != null) b[f] = pr[f];
                if (S(b, "pr_item_status") == "") b["pr_item_status"] = S(b, "status") != "" ? S(b, "status") : "PR Created";
                b.Remove("status");
                return Out("PRItems", Insert("PRItems", b));
            });
            // PUT bodies: {"status": ...} (or "pr_item_status") plus any other fields to set
            Map("PUT", "PRItems/Status", r => Out("PRItems", Merge("PRItems", Find("PRItems", r.Q("id")), r.Body, "pr_item_status")));
            Map("PUT", "PRItems/Revision", r =>
            {
                var b = r.Body;
                if (S(b, "status") == "" && S(b, "pr_item_status") == "") b["pr_item_status"] = "PR Acknowledged";
                return Out("PRItems", Merge("PRItems", Find("PRItems", r.Q("id")), b, "pr_item_status"));
            });
            Map("PUT", "PRItems/Purchasing_Update", r => Out("PRItems", Merge("PRItems", Find("PRItems", r.Q("id")), r.Body)));
            Map("PUT", "PRItems/Update_Order", r => Out("PRItems", Merge("PRItems", Find("PRItems", r.Q("id")), r.Body)));

            // PR history: {id, pr_id, action, user_name, remarks, log_date}
            Map("POST", "PRHistory", r =>
            {
                var b = r.Body;
                if (S(b, "log_date") == "") b["log_date"] = Now();
                return Out("PRHistory", Insert("PRHistory", b));
            });
            Map("GET", "PRHistory/Per_PR", r => Out("PRHistory", Rows("PRHistory", ("pr_id", r.Q("pr_id") ?? ""))));

            // PR attachments: {id, pr_item_id, filename, ext_name, gcp_name}
            Map("POST", "PRAttachment", r => Out("PRAttachment", Insert("PRAttachment", r.Body)));
            Map("GET", "PRAttachment/List", r => Out("PRAttachment", Rows("PRAttachment", ("pr_item_id", r.Q("pr_item_id") ?? ""))));
            Map("DELETE", "PRAttachment/Delete", r =>
            {
                string g = (r.Q("gcp_name") ?? "").Trim();
                var gone = Table("PRAttachment").Where(x => g != "" && (Is(x, "gcp_name", g) || S(x, "gcp_name").EndsWith("/" + g) || g.EndsWith("/" + S(x, "gcp_name")))).ToList();
                gone.ForEach(x => Remove("PRAttachment", x));
                return new JObject { ["deleted"] = gone.Count };
            });

            // PR stock (delivered PR items on hand): {id, pr_item_id, stock_qty}
            Map("POST", "PRStock", r => Out("PRStock", Insert("PRStock", r.Body)));
            Map("GET", "PRStock/Per_PR_Item", r => Out("PRStock", Rows("PRStock", ("pr_item_id", r.Q("pr_item_id") ?? "")).LastOrDefault()));
            // the caller passes the PR item id as id
            Map("PUT", "PRStock/Update", r => Out("PRStock", Merge("PRStock",
                Rows("PRStock", ("pr_item_id", r.Q("id") ?? "")).LastOrDefault() ?? Find("PRStock", r.Q("id")), r.Body)));
        }
    }
}
