/*
 * Loads transmittal and purchase-request rows from the web API into caller-supplied DataTables,
 * posts cart rows as transmittal entries, builds transmittal numbers and reads status counts for a
 * branch. The caller must assign DTPR, DTList and DTCart, with columns in the order the Rows.Add
 * and row-index calls expect, before the methods that use them. Loaders append rows and never
 * clear a table, so repeated calls add duplicate rows. One API_GetData instance is shared by every
 * method, and each method reads its data or list right after its own request.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using DalteVel.Login;

namespace DalteVel.Transmittal
{
    class transmittal_class
    {
        /// <summary>
        /// Shared by every method, so a method's reads of api.data or api.list refer to that
        /// method's own preceding request.
        /// </summary>
        API_GetData api = new API_GetData();
        private DataTable dtcart;
        public DataTable DTCart
        {
            get { return dtcart; }
            set { dtcart = value; }
        }
        private DataTable dtpr;
        public DataTable DTPR
        {
            get { return dtpr; }
            set { dtpr = value; }
        }
        private DataTable dtlist;
        public DataTable DTList
        {
            get { return dtlist; }
            set { dtlist = value; }
        }
        /// <summary>
        /// Holds the result of the last filter_transmittal call, or null when that filter failed.
        /// </summary>
        private DataTable dtfilter;

        private JArray uom;
        public JArray UoM
        {
            get { return uom; }
        }

        /// <summary>
        /// Set by Generate_TNo and read by transmittal_post for every posted row.
        /// </summary>
        private string tno;

        private string for_received;
        public string For_Received
        {
            get { return for_received; }
        }

        private string ppd_manila;
        public string PPD_Manila
        {
            get { return ppd_manila; }
        }

        private string picked_up;
        public string Picked_Up
        {
            get { return picked_up; }
        }

        private string local_purchase;
        public string Local_Purchase
        {
            get { return local_purchase; }
        }

        public void generate_uom()
        {
            uom = api.getList("UoM/List");
        }

        /// <summary>
        /// Pads the server count with zeros to five digits, or leaves it as is from five digits up.
        /// For example, Calaca with Count 7 gives "CC-TR-YY-00007", where YY is the two-digit
        /// current year. Calamba and any other branch get no prefix.
        /// </summary>
        public string Generate_TNo(string Branch) {
            string prefix = "";
            if (Branch == "Calaca") {
                prefix = "CC-";
            } else if (Branch == "Calamba") {
                prefix = "";
            }

            // The Count read below comes from api.data as filled by this request.
            api.getData("Transmittal/Generate_TNo?branch=" + Branch);
            if (api.data["Count"].ToString().Length == 1)
            {
                tno = prefix + "TR-" + DateTime.Now.ToString("yy") + "-0000" + api.data["Count"].ToString();
            }
            else if (api.data["Count"].ToString().Length == 2)
            {
                tno = prefix + "TR-" + DateTime.Now.ToString("yy") + "-000" + api.data["Count"].ToString();
            }
            else if (api.data["Count"].ToString().Length == 3)
            {
                tno = prefix + "TR-" + DateTime.Now.ToString("yy") + "-00" + api.data["Count"].ToString();
            }
            else if (api.data["Count"].ToString().Length == 4)
            {
                tno = prefix + "TR-" + DateTime.Now.ToString("yy") + "-0" + api.data["Count"].ToString();
            }
            else
            {
                tno = prefix + "TR-" + DateTime.Now.ToString("yy") + "-" + api.data["Count"].ToString();
            }
            return tno;
        }
    
        /// <summary>
        /// Appends one row per API item to dtpr in column order id, pr_no, item_code,
        /// item_description, replenish_qty, uom, purpose. The table is returned unchanged when the
        /// list is null.
        /// </summary>
        public DataTable fetch_PR(string Dept_Code, string Branch)
        {
            api.getList("PRItems/PRItem_List?branch=" + Branch);
        

            if (api.list != null)
            {
                for (int t = 0; t < api.list.Count; t++)
                {
                    dtpr.Rows.Add(api.list[t]["id"], api.list[t]["pr_no"], api.list[t]["item_code"], api.list[t]["item_description"], api.list[t]["replenish_qty"], api.list[t]["uom"], api.list[t]["purpose"]);
                }               
            }

            return dtpr;
        }

        public void transmittal_post(string created_by, string branch)
        {
            // Runs once before the loop, so every cart row in this call is posted under the same
            // transmittal number. An empty cart still requests a number but posts nothing.
            Generate_TNo(branch);
            JObject parameters;
            for (int x = 0; x < DTCart.Rows.Count; x++)
            {
                parameters = new JObject();
                parameters.Add("tno", tno);
                // These column names must exist in DTCart, or the row lookup throws.
                parameters.Add("item_description", DTCart.Rows[x]["Item Description"].ToString());
                parameters.Add("qty", DTCart.Rows[x]["Quantity"].ToString());
                parameters.Add("uom", DTCart.Rows[x]["UoM"].ToString());
                parameters.Add("pr_no", DTCart.Rows[x]["PR No."].ToString());
                parameters.Add("remarks", DTCart.Rows[x]["Remarks"].ToString());
                parameters.Add("created_by", created_by);
                parameters.Add("branch", branch);
                parameters.Add("dept_code", global.deptcode);
                api.postData("Transmittal", parameters);
            }
        }

        /// <summary>
        /// Appends to dtlist with nine columns in the order shown. filter_transmittal later reads
        /// the Status column of this same table.
        /// </summary>
        public DataTable TR_List(string Branch)
        {
            api.getList("Transmittal/List?branch=" + Branch);
            if (api.list != null)
            {
                for (int t = 0; t < api.list.Count; t++)
                {
                    dtlist.Rows.Add(api.list[t]["id"], api.list[t]["status"], api.list[t]["tno"], api.list[t]["item_description"], api.list[t]["qty"], api.list[t]["uom"], api.list[t]["pr_no"], api.list[t]["category"], api.list[t]["remarks"]);
                }
            }
            return dtlist;
        }
        
        /// <summary>
        /// Stores the four counts as strings, which the read-only properties above expose. A
        /// missing key makes the ToString call fail.
        /// </summary>
        public void Notification(string Branch)
        {
            api.getData("Transmittal/Notification?branch=" + Branch);
            for_received = api.data["For Received"].ToString();
            ppd_manila = api.data["To PPD Manila"].ToString();
            picked_up = api.data["Picked Up"].ToString();
            local_purchase = api.data["Local Purchase"].ToString();

        }

        /// <summary>
        /// CopyToDataTable throws when no row matches, and so does a null dtlist. The catch then
        /// returns null, so callers must check for null rather than for an empty table.
        /// </summary>
        public DataTable filter_transmittal(string status)
        {
            try
            {
                dtfilter = dtlist.AsEnumerable()
                    .Where(r => r.Field<string>("Status") == status)
                    .CopyToDataTable();
            }
            
            catch (Exception)
            {
                dtfilter = null;
            }
            
            return dtfilter;
        }


        /// <summary>
        /// Adds category results to the same dtlist that TR_List fills, so both sets of rows
        /// accumulate unless the caller clears the table first.
        /// </summary>
        public DataTable filter_category(string category, string branch)
        {
            api.getList("Transmittal/Category_List?category=" + category + "&branch=" + branch);
            if (api.list != null)
            {
                for (int t = 0; t < api.list.Count; t++)
                {
                    dtlist.Rows.Add(api.list[t]["id"], api.list[t]["status"], api.list[t]["tno"], api.list[t]["item_description"], api.list[t]["qty"], api.list[t]["uom"], api.list[t]["pr_no"], api.list[t]["category"], api.list[t]["remarks"]);
                }
            }
            return dtlist;
        }
    }

}
