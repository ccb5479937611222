/*
 * Loads the items of one PCF entry for the current global.branch into a DataTable the caller
 * supplies, totals their estimated amounts, and sends status updates back through the web API. The
 * entry number is fixed at construction. DTList must be assigned with matching columns before
 * fetch_data fills it. TotalAmount and Proceed then read it by column position: 4 is the amount, 7
 * the status, 9 the PR item id and 10 the item id.
 */
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using DalteVel.Login;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;

namespace DalteVel.PCF_Update
{
    class pcf_update_class
    {
        public string PCF_Entry
        {
            get { return pcf_entry; }
            set { pcf_entry = value; }
        }

        public DataTable DTList
        {
            get { return dtlist; }
            set { dtlist = value; }
        }

        public string Total_Amount
        {
            get { return total_amount; }     
            set { total_amount = value; }
        }

        public string Remarks
        {
            get { return remarks; }
        }

        API_GetData api = new API_GetData();
        private string pcf_entry, total_amount;
        public string remarks;
        DataTable dtlist;

        public pcf_update_class(string PCF_Entry)
        {
            this.pcf_entry = PCF_Entry;
        }

        public DataTable fetch_data()
        {    
            // When the API returns null, the table is not cleared and keeps its earlier rows.
            api.getList("PCF/Per_PCF?pcf_entry=" + pcf_entry + "&branch=" + global.branch);
            if (api.list != null)
            {
                dtlist.Rows.Clear();
                for (int i = 0; i < api.list.Count; i++)
                {
                    // For example, qty_request 3 and est_price 12.5 give 37.5, stored as the text
                    // "37.50". An amount of 1234.5 becomes "1,234.50".
                    double est_amount = double.Parse(api.list[i]["qty_request"].ToString()) * double.Parse(api.list[i]["est_price"].ToString());

                    string status = "";
                    // An empty pcf_status is shown as "Open".
                    if(string.IsNullOrEmpty(api.list[i]["pcf_status"].ToString()))
                    {
                        status = "Open";
                    }
                    else
                    {
                        status = api.list[i]["pcf_status"].ToString();
                    }

                    dtlist.Rows.Add(
                        api.list[i]["description"],
                        api.list[i]["qty_request"],
                        api.list[i]["uom"],
                        api.list[i]["est_price"],
                        est_amount.ToString("#,0.00"),
                        api.list[i]["supplier"],
                        api.list[i]["pr_no"],
                        status,
                        api.list[i]["srs_id"],
                        api.list[i]["pr_item_id"],
                        api.list[i]["id"]
                        );
                    // remarks is overwritten on each row, so after the loop it holds the last
                    // row's declined_remarks.
                    remarks = api.list[i]["declined_remarks"].ToString();
                }
            }
            return dtlist;
        }

        public string TotalAmount()
        {
            double total = 0;
            if(dtlist.Rows.Count > 0)
            {
                for (int i = 0; i < dtlist.Rows.Count; i++)
                {
                    // Rows with status "Cancel" are left out. Column 4 holds formatted text, so it
                    // is parsed back. For example, "37.50" and "1,234.50" total 1272, returned as
                    // "1,272.00" and also kept in total_amount.
                    if(dtlist.Rows[i][7].ToString() != "Cancel")
                    {
                        total += double.Parse(dtlist.Rows[i][4].ToString());
                    }
                    
                }
            }      

            total_amount = total.ToString("#,0.00");

            return total_amount;
        }

        /// <summary>
        /// Works through every row in table order, sending the item status to PCF_Items and then a
        /// matching status to PPD for its PR item with method PCF-Local. A "Cancel" row is sent as
        /// "Cancelled" with PPD "Pending". Any other status is sent unchanged with PPD "Waiting for
        /// Cash Release". An empty table sends nothing.
        /// </summary>
        public void Proceed()
        {
            for (int i = 0; i < dtlist.Rows.Count; i++)
            {
                string pcf_items_status = dtlist.Rows[i][7].ToString();
                string ppd_status = "Waiting for Cash Release";

                if(pcf_items_status == "Cancel")
                {
                    pcf_items_status = "Cancelled";
                    ppd_status = "Pending";
                }

                var pcf_item = new JObject();
                pcf_item.Add("status", pcf_items_status);
                api.updateData("PCF_Items/Status?id=" + dtlist.Rows[i][10].ToString(), pcf_item);

                var ppd = new JObject();
                ppd.Add("status", ppd_status);
                api.updateData("PPD/Update?pr_item_id=" + dtlist.Rows[i][9].ToString() + "&method=PCF-Local", ppd);
            }
        }

    }
}
