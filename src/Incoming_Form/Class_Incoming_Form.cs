/*
 * Loads posted incoming lines for one reference number into a DataTable for a report, and stamps
 * entries or PR items with review, noted or status updates through the remote API. populateTable
 * has to run first, because Generate_Data clears and fills the table it creates. Type "OTB" or
 * "PR" selects the OTB endpoints, and any other value selects the SP endpoints.
 */
using DevExpress.XtraReports.UI;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;

namespace DalteVel.Incoming_Form
{
    class incoming_form_class
    {
        /// <summary>
        /// Every request replaces this object's response, so rows are read from api.list within the
        /// same method.
        /// </summary>
        DalteVel.Login.API_GetData api = new Login.API_GetData();

        /// <summary>
        /// Built by populateTable and refilled on each Generate_Data call; it is null until
        /// populateTable runs.
        /// </summary>
        DataTable report_data;
        public DataTable Report_Data
        {
            get
            {
                return report_data;
            }
        }

        /// <summary>
        /// Rows are added by position, so the 23 columns here must stay in the same order as the
        /// values passed to Rows.Add in Generate_Data. The beg and end columns are filled with
        /// empty text, while beg_qty and end_qty carry the stored quantities.
        /// </summary>
        public void populateTable()
        {
            report_data = new DataTable();
            report_data.Columns.Add("reference_no");
            report_data.Columns.Add("date");
            report_data.Columns.Add("item_code");
            report_data.Columns.Add("description");
            report_data.Columns.Add("qty");
            report_data.Columns.Add("uom");
            report_data.Columns.Add("pr");
            report_data.Columns.Add("po_pcf");
            report_data.Columns.Add("supplier");
            report_data.Columns.Add("docs_ref");
            report_data.Columns.Add("beg");
            report_data.Columns.Add("end");
            report_data.Columns.Add("remarks");
            report_data.Columns.Add("custodian");
            report_data.Columns.Add("reviewed");
            report_data.Columns.Add("noted");
            report_data.Columns.Add("pr_item_id");
            report_data.Columns.Add("item_id");
            report_data.Columns.Add("ppd_id");
            report_data.Columns.Add("method");
            report_data.Columns.Add("beg_qty");
            report_data.Columns.Add("end_qty");
            report_data.Columns.Add("incoming_id");
        }

        /// <summary>
        /// Clears the table and adds one row per incoming line that is not Cancelled. A null list
        /// leaves the table empty.
        /// </summary>
        public DataTable Generate_Data(string Type, string Reference_No, string Branch)
        {
            // Declared outside the loop, so remarks build up across rows. Each row carries every
            // remark collected so far, and only the last row holds the full list.
            string remarks = "";
            if (Type == "OTB" || Type == "PR")
            {
                api.getList("Incoming/OTB/Transaction?tno=" + Reference_No + "&branch=" + Branch);
                report_data.Rows.Clear();
                for (int i = 0; api.list != null && i < api.list.Count; i++)
                {
                    if (api.list[i]["status"].ToString() != "Cancelled")
                    {
                        string dr = "";
                        // A document number is skipped when it is blank or contains "n/a" in any
                        // letter case. Each kept number ends with a newline. For example, dr_no
                        // "123", tr_no "N/A" and an empty si_pl_wb give "DR # - 123\n".
                        if (api.list[i]["dr_no"].ToString().ToLower().Contains("n/a") || String.IsNullOrWhiteSpace(api.list[i]["dr_no"].ToString()))
                        {
                        }
                        else
                        {
                            dr = "DR # - " + api.list[i]["dr_no"].ToString() + "\n";
                        }

                        if (api.list[i]["tr_no"].ToString().ToLower().Contains("n/a") || String.IsNullOrWhiteSpace(api.list[i]["tr_no"].ToString()))
                        {
                        }
                        else
                        {
                            dr = dr + "TR # - " + api.list[i]["tr_no"].ToString() + "\n";
                        }

                        if (api.list[i]["si_pl_wb"].ToString().ToLower().Contains("n/a") || String.IsNullOrWhiteSpace(api.list[i]["si_pl_wb"].ToString()))
                        {
                        }
                        else
                        {

                            dr = dr + "SI/PL/WB # - " + api.list[i]["si_pl_wb"].ToString() + "\n";
                        }

                        if (!String.IsNullOrEmpty(api.list[i]["remarks"].ToString()))
                        {
                            // Each remark is added as "description-remark" plus a newline.
                            remarks = remarks + api.list[i]["item_description"] + "-" + api.list[i]["remarks"] + "\n";
                        }

                        // OTB rows leave item_code and item_id empty, because those lines are tied
                        // to a PR item.
                        report_data.Rows.Add(Reference_No,
                            api.list[i]["date_incoming"],
                            "",
                            api.list[i]["item_description"],
                            api.list[i]["deliver_qty"],
                            api.list[i]["uom"],
                            api.list[i]["pr_no"],
                            api.list[i]["pcf_po"],
                            api.list[i]["supplier"],
                            dr,
                            "",
                            "",
                            remarks,
                            api.list[i]["incoming_by"],
                            api.list[i]["reviewed_by"],
                            api.list[i]["noted_by"],
                            api.list[i]["pr_item_id"],
                            "",
                            api.list[i]["ppd_id"],
                            api.list[i]["method"],
                            api.list[i]["beg_qty"],
                            api.list[i]["end_qty"],
                            api.list[i]["id"]);
                    }
                }
            }
            else
            {
                // SP lines follow the same steps as OTB lines, but their document numbers carry no
                // label.
                api.getList("Incoming/SP/Transaction?tno=" + Reference_No + "&branch=" + Branch);
                report_data.Rows.Clear();
                for (int i = 0; api.list != null && i < api.list.Count; i++)
                {
                    if (api.list[i]["status"].ToString() != "Cancelled")
                    {
                        string dr = "";

                        if (api.list[i]["dr_no"].ToString().ToLower().Contains("n/a") || String.IsNullOrWhiteSpace(api.list[i]["dr_no"].ToString()))
                        {
                        }
                        else
                        {
                            dr = api.list[i]["dr_no"].ToString() + "\n";
                        }

                        if (api.list[i]["tr_no"].ToString().ToLower().Contains("n/a") || String.IsNullOrWhiteSpace(api.list[i]["tr_no"].ToString()))
                        {
                        }
                        else
                        {
                            dr = dr + api.list[i]["tr_no"].ToString() + "\n";
                        }

                        if (api.list[i]["si_pl_wb"].ToString().ToLower().Contains("n/a") || String.IsNullOrWhiteSpace(api.list[i]["si_pl_wb"].ToString()))
                        {
                        }
                        else
                        {
                            dr = dr + api.list[i]["si_pl_wb"].ToString() + "\n";
                        }

                        if (!String.IsNullOrEmpty(api.list[i]["remarks"].ToString()))
                        {
                            remarks = remarks + api.list[i]["item_description"] + "-" + api.list[i]["remarks"] + "\n";
                        }

                        // SP rows also fill item_code and item_id from the response.
                        report_data.Rows.Add(Reference_No,
                            api.list[i]["date_incoming"],
                            api.list[i]["item_code"],
                            api.list[i]["item_description"],
                            api.list[i]["deliver_qty"],
                            api.list[i]["uom"],
                            api.list[i]["pr_no"],
                            api.list[i]["pcf_po"],
                            api.list[i]["supplier"],
                            dr,
                            "",
                            "",
                            remarks,
                            api.list[i]["incoming_by"],
                            api.list[i]["reviewed_by"],
                            api.list[i]["noted_by"],
                            api.list[i]["pr_item_id"],
                            api.list[i]["item_id"],
                            api.list[i]["ppd_id"],
                            api.list[i]["method"],
                            api.list[i]["beg_qty"],
                            api.list[i]["end_qty"],
                            api.list[i]["id"]);
                    }
                }
            }
            return report_data;
        }

        /// <summary>
        /// Stores the current user's name as reviewer on one incoming entry.
        /// </summary>
        public void Review(string ID, string Type)
        {
            JObject obj = new JObject();
            obj.Add("reviewed_by", global.name);

            if (Type == "OTB" || Type == "PR")
            {
                api.updateData("Incoming/OTB/Review?id=" + ID, obj);
            }
            else
            {
                api.updateData("Incoming/SP/Review?id=" + ID, obj);
            }
        }

        /// <summary>
        /// Stores the current user's name as the one who noted one incoming entry.
        /// </summary>
        public void Noted(string ID, string Type)
        {
            JObject obj = new JObject();
            obj.Add("noted_by", global.name);

            if (Type == "OTB" || Type == "PR")
            {
                api.updateData("Incoming/OTB/Noted?id=" + ID, obj);
            }
            else
            {
                api.updateData("Incoming/SP/Noted?id=" + ID, obj);
            }
        }

        /// <summary>
        /// Sets the given status on a PR item.
        /// </summary>
        public void update_Status(string PR_Item_ID, string Status)
        {
            JObject obj = new JObject();
            obj.Add("status", Status);
            api.updateData("PRItems/Status?id=" + PR_Item_ID, obj);
        }

    }
}
