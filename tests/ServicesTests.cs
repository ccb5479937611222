using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

using static DalteVel.Tests.Host;

namespace DalteVel.Tests
{
    // The service classes with no screen, called as a screen would call them, with the tables their callers hand in.
    public class ServicesTests
    {
        /// <summary>
        /// Two-digit year the numbers use, read once when the class is first used.
        /// </summary>
        static readonly string yy = DateTime.Now.ToString("yy");

        /// <summary>
        /// Columns.Add with a name makes a string column; the order given is the order the classes
        /// fill.
        /// </summary>
        static DataTable Table(params string[] columns)
        {
            var table = new DataTable();
            foreach (string c in columns) table.Columns.Add(c);
            return table;
        }


        static DataTable TRTable() => Table("ID", "Status", "TR No.", "Item Description", "Quantity", "UoM", "PR No.", "Category", "Remarks");

        [Fact]
        public void Transmittal_numbers_then_a_cart_posted_under_one_number_shows_in_the_list()
        {
            Host.Run(() =>
            {
                var tr = new Transmittal.transmittal_class();
                // Calaca numbers carry the CC- prefix and start at 00001; Calamba is at 00003
                // because the seed already has two this year.
                Assert.Equal("CC-TR-" + yy + "-00001", tr.Generate_TNo("Calaca"));
                Assert.Equal("TR-" + yy + "-00003", tr.Generate_TNo("Calamba"));

                tr.DTCart = Table("Item Description", "Quantity", "UoM", "PR No.", "Remarks");
                tr.DTCart.Rows.Add("Impeller sample", "1", "pcs", "PR-" + yy + "-00005", "");
                tr.DTCart.Rows.Add("Shaft drawing", "2", "pcs", "PR-" + yy + "-00005", "urgent");
                // Both cart rows are posted under the number generated above, so both appear under
                // TR-yy-00003.
                tr.transmittal_post(global.name, "Calamba");

                tr.DTList = TRTable();
                tr.TR_List("Calamba");
                var posted = tr.DTList.Select("[TR No.] = 'TR-" + yy + "-00003'");
                Assert.Equal(new[] { "Impeller sample", "Shaft drawing" }, posted.Select(r => r["Item Description"].ToString()));
                Assert.All(posted, r => Assert.Equal("For Received", r["Status"]));
                // The two new rows plus the seeded ones give 4 in For Received.
                Assert.Equal(4, tr.filter_transmittal("For Received").Rows.Count);
                // A status with no rows yields null, not an empty table.
                Assert.Null(tr.filter_transmittal("Declined"));

                tr.Notification("Calamba");
                Assert.Equal(new[] { "4", "1", "0" }, new[] { tr.For_Received, tr.PPD_Manila, tr.Picked_Up });
                // DTList is replaced because filter_category fills it.
                tr.DTList = TRTable();
                Assert.Equal("TR-" + yy + "-00002", tr.filter_category("To PPD Manila", "Calamba").Rows.Cast<DataRow>().Single()["TR No."]);

                tr.DTPR = Table("ID", "PR No.", "Item Code", "Item Description", "Quantity", "UoM", "Purpose");
                Assert.Equal(16, tr.fetch_PR("PMED", "Calamba").Rows.Count);
                tr.generate_uom();
                Assert.Equal(8, tr.UoM.Count);
            });
        }

        [Fact]
        public void Transmittal_received_declined_and_acknowledged()
        {
            Host.Run(() =>
            {
                var received = new Transmittal_Received.transmittal_received_class();
                received.DTList = Table("ID", "Item Description", "Quantity", "UoM", "PR No.", "Remarks");
                Assert.Equal(2, received.fetch_data("TR-" + yy + "-00001", "Calamba").Rows.Count);
                Assert.Equal("Juan Dela Cruz", received.Created_By);
                // Row 1 is received and row 2 declined; the checks below read both back.
                received.Received("Picked Up", "1");
                received.Declined_Method("2", "Wrong item", global.name);
                Assert.Equal(new[] { "Received", "Picked Up", "Juan Dela Cruz" }, new[] { "status", "category", "received_by" }.Select(f => Row("Transmittal", "1")[f].ToString()));
                Assert.Equal(new[] { "Declined", "Wrong item" }, new[] { "status", "declined_remarks" }.Select(f => Row("Transmittal", "2")[f].ToString()));

                var form = new Transmittal_Form.transmittal_form_class();
                // Populate_Column precedes every Data_Report; the table is never reused between
                // reports.
                form.Populate_Column();
                Assert.Single(form.Data_Report("TR-" + yy + "-00001", "", "Calamba", "Picked Up").Rows);
                form.Populate_Column();
                var report = form.Data_Report("TR-" + yy + "-00002", "PR-" + yy + "-00002", "Calamba", "");
                Assert.Equal(new object[] { "3", "TR-" + yy + "-00002", "To PPD Manila", "Mechanical seal 35mm (sample)", "Maria Santos" },
                    new[] { "id", "tr_no", "category", "item_description", "received_by" }.Select(c => report.Rows[0][c]));
                // Acknowledge acts on the report last loaded, TR 00002 with id 3.
                form.Acknowledge();
                Assert.Equal("Acknowledged", Row("Transmittal", "3")["status"].ToString());
                Assert.Equal("Juan Dela Cruz", Row("Transmittal", "3")["acknowledged_by"].ToString());
                form.Populate_Column();
                // An empty PR number gives every row of the transmittal.
                Assert.Equal(2, form.Data_Report("TR-" + yy + "-00001", "", "Calamba", "").Rows.Count);

                // a failed fetch gives an empty report, not a crash
                Host.Server.Map("GET", "Transmittal/Per_TR", r => StandInServer.Server.Error(500, "down"));
                form.Populate_Column();
                Assert.Empty(form.Data_Report("TR-" + yy + "-00002", "PR-" + yy + "-00002", "Calamba", "").Rows);
            });
        }

        [Fact]
        public void Incoming_numbers_stock_figures_and_what_a_delivery_updates()
        {
            Host.Run(() =>
            {
                var inc = new Incoming.incoming_class();
                Assert.Equal("IDS-" + yy + "-00002", inc.fetch_tno("SP"));
                string ips = inc.fetch_tno("PR");
                Assert.Equal("IPS-" + yy + "-00002", ips);
                inc.Notification();
                Assert.Equal(new[] { "1", "0", "0", "1" }, new[] { inc.For_PR_Review, inc.For_PR_Noted, inc.For_SP_Review, inc.For_SP_Noted });

                // Returns the quantity already delivered, 2, and sets the PPD id and quantity.
                Assert.Equal("2", inc.check_ppd_delivered("11", "4500001001"));
                Assert.Equal(new[] { "6", "5" }, new[] { inc.PPD_ID, inc.PPD_Qty });
                inc.new_incoming(ips, "11", "3", "4500001001", "DR-1", "N/A", "SI-1", "Laguna Bearings Trading", "320", "Complete", "", global.name, "Calamba", "6", "PR", "");
                var otb = Host.Rows("IncomingOTB").Last();
                // The OTB row begins at the 2 already delivered and ends at 5 after the 3
                // received.
                Assert.Equal(new[] { ips, "2", "5" }, new[] { "incoming_no", "beg_qty", "end_qty" }.Select(f => otb[f].ToString()));
                inc.add_pr_stock("11", "3");
                inc.add_pr_stock("16", "4");
                // Item 11 ends at 5 after adding 3; item 16 ends at 4.
                Assert.Equal(new[] { "5", "4" }, new[] { "11", "16" }.Select(i => Host.Rows("PRStock").Last(r => r["pr_item_id"].ToString() == i)["stock_qty"].ToString()));
                inc.update_pr_delivery("11", "3");
                // Delivered quantity becomes 2 + 3 = 5.
                Assert.Equal("5", Row("PRItems", "11")["delivered_qty"].ToString());
                // ppd_delivered is set to the given 5.
                inc.update_PPD_Delivery("Delivered", "5", "6");
                Assert.Equal(new[] { "Delivered", "5" }, new[] { "ppd_status", "ppd_delivered" }.Select(f => Row("PPD", "6")[f].ToString()));
                inc.update_PO("6", "4500001001");
                // The PO closes once its line is fully delivered.
                Assert.Equal("Closed", Row("PO_Details", "1")["status"].ToString());

                inc.update_SRS("1");
                Assert.Equal("For WS", Row("SRSItem", "1")["status"].ToString());
                // The history rows may land after update_SRS returns, so the test waits for them.
                Host.WaitFor(() => Host.Rows("SRSHistory").Any(r => r["action"].ToString() == "Ball bearing 6205-2RS - For WS")
                    && Host.Rows("PRHistory").Any(r => r["action"].ToString() == "Ball bearing 6205-2RS Waiting for Review"));

                string ids = inc.fetch_tno("SP");
                inc.new_incoming(ids, "", "2", "PCF-" + yy + "-00002", "N/A", "N/A", "OR-1", "JRC Auto Parts", "750", "Partial", "", global.name, "Calamba", "10", "SP", "1");
                var sp = Host.Rows("IncomingSP").Last();
                // Stock 12 plus 2 received gives an end of 14.
                Assert.Equal(new[] { "1", "12", "14" }, new[] { "item_id", "beg_qty", "end_qty" }.Select(f => sp[f].ToString()));
                inc.update_SP_Stock("1", "Calamba", "2", ids);
                Assert.Equal(14, inc.New_Stock);
                Assert.Equal("14", Row("ItemStock", "1")["stock"].ToString());
                var history = Host.Rows("ItemHistory").Last();
                // The history row shows 2 in, 0 out and a balance of 14.
                Assert.Equal(new[] { "11", ids, "2", "0", "14" }, new[] { "item_id", "reference_no", "item_in", "item_out", "balance" }.Select(f => history[f].ToString()));
            });
        }

        [Fact]
        public void Incoming_report_review_noted_then_cancel_logs_and_posts_history()
        {
            Host.Run(() =>
            {
                string ips = "IPS-" + yy + "-00001";
                var form = new Incoming_Form.incoming_form_class();
                form.populateTable();
                var row = form.Generate_Data("OTB", ips, "Calamba").Rows.Cast<DataRow>().Single();
                // DR and SI numbers are joined with their labels, each ending in a newline.
                Assert.Equal(new[] { "Ball bearing 6205-2RS", "DR # - DR-88213\nSI/PL/WB # - SI-55102\n", "PO", "1" },
                    new[] { "description", "docs_ref", "method", "incoming_id" }.Select(c => row[c].ToString()));
                Assert.Equal("Gasket sheet 1/16in", form.Generate_Data("SP", "IDS-" + yy + "-00001", "Calamba").Rows[0]["description"]);
                // a PR-type transaction (loaded from OTB) is reviewed and noted on OTB
                form.Review("1", "PR");
                Assert.Equal(new[] { "For Noted", "Juan Dela Cruz" }, new[] { "status", "reviewed_by" }.Select(f => Row("IncomingOTB", "1")[f].ToString()));
                form.Noted("1", "PR");
                Assert.Equal(new[] { "Noted", "Juan Dela Cruz" }, new[] { "status", "noted_by" }.Select(f => Row("IncomingOTB", "1")[f].ToString()));
                // The SP type acts on IncomingSP, not OTB.
                form.Noted("1", "SP");
                Assert.Equal("Noted", Row("IncomingSP", "1")["status"].ToString());
                form.update_Status("11", "Delivered");
                Assert.Equal("Delivered", Row("PRItems", "11")["pr_item_status"].ToString());

                var cancel = new Incoming_Cancel.incoming_cancel_class(ips);
                cancel.DTList = Table("ID", "Select", "Item Description", "Quantity", "UoM", "PR No.", "PO/PCF", "Supplier", "DR No.", "TR No.", "SI/PL/WB");
                Assert.Equal("4500001001", cancel.fetch_otb_list().Rows.Cast<DataRow>().Single()["PO/PCF"]);
                cancel.proceed("1", "Wrong delivery", "PR");
                Assert.Equal(new[] { "Cancelled", "Wrong delivery" }, new[] { "status", "cancel_remarks" }.Select(f => Row("IncomingOTB", "1")[f].ToString()));
                // The action text joins description, quantity and unit with dashes.
                string action = "Ball bearing 6205-2RS-2 pcs-Incoming Declined!";
                var log = Host.Rows("ActionLogs").Single();
                Assert.Equal(new[] { "Incoming", action, "Wrong delivery", ips }, new[] { "module", "action", "remarks", "transaction_id" }.Select(f => log[f].ToString()));
                // The PR history entry may arrive after proceed returns, so the test waits for it.
                Host.WaitFor(() => Host.Rows("PRHistory").Any(r => r["pr_id"].ToString() == "5" && r["action"].ToString() == action));
                // A cancelled transaction no longer appears in the report.
                Assert.Empty(form.Generate_Data("OTB", ips, "Calamba").Rows);
            });
        }

        [Fact]
        public void Return_numbers_a_posted_return_in_its_list_and_stock()
        {
            Host.Run(() =>
            {
                var rc = new Return.Return_Class { Branch = "Calamba" };
                string year = DateTime.Now.Year.ToString();
                // Return numbers use the four-digit year, unlike the other numbers.
                Assert.Equal("RD-" + year + "-00002", rc.transaction_no("Disposal"));
                string rs = rc.transaction_no("Stock");
                Assert.Equal("RS-" + year + "-00002", rs);
                rc.postData = new JObject { ["rs_no"] = rs, ["item_id"] = 12, ["return_qty"] = 1, ["remarks"] = "Spare", ["branch"] = "Calamba" };
                // Polls until the task completes, then reads Result, so the test never blocks
                // while waiting.
                Func<Task<bool>, bool> done = t => { Host.WaitFor(() => t.IsCompleted); return t.Result; };
                Assert.True(done(rc.post_Data("Stock")));
                Assert.Equal(2, Host.Rows("Return_Stock").Count());

                rc.DTList = Table("Status", "RS No.", "Item Code", "Item Description", "Quantity", "UoM", "Remarks", "Item ID");
                var listed = rc.return_list("Stock").Rows.Cast<DataRow>().Single(r => r["RS No."].ToString() == rs);
                Assert.Equal(new[] { "For Approval", "ITM-0002", "V-belt B-52", "1" }, new[] { "Status", "Item Code", "Item Description", "Quantity" }.Select(c => listed[c].ToString()));
                Assert.Equal("2", rc.notification("Stock")["For Approval"].ToString());
                Assert.Equal(2, rc.Latest_ID());

                // Stock goes from 4 to 5 with "5" passed, so Update_Stock sets the value rather
                // than adding it.
                Assert.Equal("4", rc.item_stock("12"));
                Assert.True(done(rc.Update_Stock("12", "5")));
                Assert.Equal("5", Row("ItemStock", "2")["stock"].ToString());
                rc.DTItems = Table("Item ID", "Item Code", "Item Description", "Stock", "UoM", "Location", "Parameters", "Type");
                Assert.Equal(new[] { "ITM-0001", "ITM-0002", "ITM-0003" }, rc.item_list().Rows.Cast<DataRow>().Select(r => r["Item Code"].ToString()));
                rc.DTEmployee = Table("Name", "Position");
                Assert.Equal(3, rc.employee_list("PMED").Rows.Count);

                // a rejected post or stock change is told to the caller
                Host.Server.Map("POST", "Return_Disposal", r => StandInServer.Server.Error(500, "down"));
                Host.Server.Map("PUT", "ItemStock/Change_Stock", r => StandInServer.Server.Error(500, "down"));
                // A rejected post or stock change returns false instead of throwing.
                Assert.False(done(rc.post_Data("Disposal")));
                Assert.False(done(rc.Update_Stock("12", "6")));
            });
        }

        [Fact]
        public void Item_request_lists_follow_the_approval_rules()
        {
            Host.Run(() =>
            {
                // An ACCT request, so it shows only when all departments are asked for.
                Host.Server.Insert("SRS", new JObject { ["srs_no"] = "SRS-" + yy + "-00004", ["deptcode"] = "ACCT", ["branch"] = "Calamba", ["status"] = "For Noted", ["shift_miller"] = "0" });
                Host.Server.Insert("SRSItem", new JObject { ["srs_id"] = 4, ["item_id"] = "", ["item_description"] = "Printer ink", ["qty_request"] = 3, ["qty_served"] = "1", ["uom"] = "btl", ["jo_id"] = "N/A", ["status"] = "For Noted" });
                var ir = new Item_Request.item_request_class();
                Func<bool, bool, string[]> srs = (all, approval) =>
                {
                    ir.DTSRS = Table("ID", "Status", "Item Status", "SRS No.", "JO", "Item Code", "Description", "Quantity", "UoM", "Served", "Balance", "Date Needed", "Purpose");
                    // Substring(7) drops "SRS-yy-" (7 characters), leaving the sequence number.
                    return ir.srsList("PMED", "Calamba", all, approval).Rows.Cast<DataRow>().Select(r => r["SRS No."].ToString().Substring(7)).Distinct().ToArray();
                };
                Assert.Equal(new[] { "00001", "00002" }, srs(false, false));
                // The approval flag adds request 00003; all departments add the ACCT request
                // 00004.
                Assert.Equal(new[] { "00001", "00002", "00003" }, srs(false, true));
                Assert.Equal(new[] { "00001", "00002", "00003", "00004" }, srs(true, false));
                var ink = ir.DTSRS.Rows.Cast<DataRow>().Last();
                // Balance is 3 requested minus 1 served = 2.
                Assert.Equal(new[] { "N/A", "", "1", "2" }, new[] { "JO", "Item Code", "Served", "Balance" }.Select(c => ink[c].ToString()));
                var bearing = ir.DTSRS.Rows[0];
                Assert.Equal(new[] { "JO-" + yy + "-0101", "ITM-0001", "0", "4" }, new[] { "JO", "Item Code", "Served", "Balance" }.Select(c => bearing[c].ToString()));
                Assert.Equal(2, ir.filterSRS("For Noted").Rows.Count);

                ir.Notification("Calamba", "PMED", true);
                Assert.Equal(new[] { "1", "1" }, new[] { ir.For_Noted, ir.For_Acknowledged });
                ir.DTJO = Table("ID", "JO No.", "Description");
                // The job list starts with an N/A entry ahead of the real jobs.
                Assert.Equal(new[] { "N/A", "JO-" + yy + "-0101", "JO-" + yy + "-0102", "SP-" + yy + "-0201" },
                    ir.joList("Calamba", "PMED").Rows.Cast<DataRow>().Select(r => r["JO No."].ToString()));
                ir.DTItem = Table("ID", "Item Code", "Item Description", "Stock", "UoM", "Parameters", "Remarks");
                Assert.Equal("Ball bearing 6205-2RS", ir.itemList("Calamba").Rows[0]["Item Description"]);
                ir.DTEmployee = Table("ID", "Name", "Position");
                Assert.Equal("Carlo Mendoza", ir.employeeList("Calaca", "PMED").Rows.Cast<DataRow>().Single()["Name"]);
            });
        }

        [Fact]
        public void Checking_IP_grants_an_authorized_address_its_branch_and_refuses_an_unknown_one()
        {
            Host.Run(() =>
            {
                var ir = new Item_Request.item_request_class();
                // Branch is emptied first so the check proves Checking_IP sets it.
                global.branch = "";
                global.ipaddress = "127.0.0.1";
                ir.Checking_IP();
                Assert.True(ir.Access);
                Assert.Equal("Calamba", global.branch);
                global.ipaddress = "10.1.2.3";
                ir.Checking_IP();
                Assert.False(ir.Access);
            });
        }

        [Fact]
        public void Audit_trail_reaches_the_backend()
        {
            Host.Run(() =>
            {
                new Audit_Trail("Logged in", global.name, "127.0.0.1").Create();
                Assert.Equal("Logged in", Host.Rows("Audit_Trail").Single()["action"].ToString());
            });
        }
    }
}
