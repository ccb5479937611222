/*
 * Connects a per-branch returns screen to a web API. It fills caller-supplied DataTables with item
 * stock, employees and return records, reads and overwrites stock counts, builds transaction
 * numbers, and posts return records. Most reads go through one shared API_GetData instance, and
 * each method reads its list or data fields right after making its own request. The constructor
 * sets nothing, so Branch, DTItems, DTEmployee and DTList must be assigned before the methods that
 * use them. A Type of "Stock" selects the Return_Stock endpoints, and any other value selects
 * Return_Disposal.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalteVel.Login;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace DalteVel.Return
{
    class Return_Class
    {
        private string item_id;
        public string Item_ID
        {
            get { return item_id; }
        }

        private string branch;
        public string Branch
        {
            get { return branch; }
            set { branch = value; }
        }

        private DataTable dtitems;
        public DataTable DTItems
        {
            get { return dtitems; }
            set { dtitems = value; }
        }

        private DataTable dtemployee;
        public DataTable DTEmployee
        {
            get { return dtemployee; }
            set { dtemployee = value; }
        }

        /// <summary>
        /// Shared request helper for every synchronous read. The class reads its list or data
        /// fields immediately after each call.
        /// </summary>
        private API_GetData getdata = new API_GetData();

        private string stock;
        private JObject postdata;

        public JObject postData
        {
            get { return postdata; }
            set { postdata = value; }
        }

        private JObject notif;

        private DataTable dtlist;

        public DataTable DTList
        {
            get { return dtlist; }
            set { dtlist = value; }
        }

        private ComboBox cbuom;

        /// <summary>
        /// Holds the last value read by Latest_ID.
        /// </summary>
        private int latest_id;

        public Return_Class()
        {

        }

        /// <summary>
        /// Makes one request for the branch's stock rows, then one more request per row to fetch
        /// that item's code, description and uom, so N stock rows cost N+1 requests. Rows are
        /// appended without clearing dtitems, so calling this again adds to the existing rows. The
        /// argument order must match the table's columns: id, code, description, stock, uom,
        /// location, parameters, type.
        /// </summary>
        public DataTable item_list()
        {
            getdata.getList("ItemStock/List?branch="+branch);
            if(getdata.list != null)
            {
                for (int i = 0; i < getdata.list.Count; i++)
                {                 
                    getdata.getData("ItemMaintenance/Per_ID?id=" + getdata.list[i]["item_id"]);

                    dtitems.Rows.Add(getdata.list[i]["item_id"], getdata.data["item_code"], getdata.data["item_description"],
                        getdata.list[i]["stock"], getdata.data["uom"], getdata.list[i]["item_location"],getdata.list[i]["parameters"],getdata.list[i]["item_type"]);
                }
            }
            return dtitems;
        }

        /// <summary>
        /// Appends Name and Position for each employee of the given department in this branch.
        /// Earlier rows are kept because the table is not cleared.
        /// </summary>
        public DataTable employee_list(string DeptCode)
        {
            getdata.getList("Employee/per_dept?dept="+ DeptCode + "&branch="+branch);
            if(getdata.list != null)
            {
                for (int i = 0; i < getdata.list.Count; i++)
                {
                    dtemployee.Rows.Add(getdata.list[i]["Name"], getdata.list[i]["Position"]);
                }
            }
            return dtemployee;
        }

        /// <summary>
        /// Returns the branch's current stock for one item as the server's text, and also caches it
        /// in the stock field.
        /// </summary>
        public string item_stock(string Item_ID)
        {            
            getdata.getData("ItemStock/ItemID?item_id="+Item_ID+ "&branch=" +branch);
            stock = getdata.data["stock"].ToString();
            return stock;
        }

        /// <summary>
        /// Sends a PUT with the body {"stock": New_Stock}, which sets the stock to that value
        /// rather than adding to it. The result is true only when the response has a success status
        /// code.
        /// </summary>
        public async Task<bool> Update_Stock(string Item_ID, string New_Stock)
        {
            JObject putdata = new JObject();
            putdata.Add("stock", New_Stock);

            return (await global.client.PutAsJsonAsync(@"ItemStock/Change_Stock?item_id=" + Item_ID +"&branch="+branch, putdata)).IsSuccessStatusCode;
        }

        /// <summary>
        /// Builds "RS-" or "RD-", then the local clock's year, then the server's Count left-padded
        /// with zeros to five digits. For example, Count 7 gives RS-&lt;year&gt;-00007 and Count
        /// 123 gives RS-&lt;year&gt;-00123. A Count of five or more digits is appended unpadded.
        /// </summary>
        public string transaction_no(string Type)
        {
            string rs;
            if (Type == "Stock")
            {
                getdata.getData("Return_Stock/Get_Number" + "?branch=" + branch + "&year=" + DateTime.Now.Year);
                if (getdata.data["Count"].ToString().Length == 1)
                {
                    rs = "RS-" + DateTime.Now.Year + "-0000" + getdata.data["Count"].ToString();

                }
                else if (getdata.data["Count"].ToString().Length == 2)
                {
                    rs = "RS-" + DateTime.Now.Year + "-000" + getdata.data["Count"].ToString();

                }
                else if (getdata.data["Count"].ToString().Length == 3)
                {
                    rs = "RS-" + DateTime.Now.Year + "-00" + getdata.data["Count"].ToString();

                }
                else if (getdata.data["Count"].ToString().Length == 4)
                {
                    rs = "RS-" + DateTime.Now.Year + "-0" + getdata.data["Count"].ToString();

                }
                else
                {
                    rs = "RS-" + DateTime.Now.Year + "-" + getdata.data["Count"].ToString();
                }
            }
            else
            {
                // Any Type other than "Stock" lands here, so a misspelled type produces a disposal
                // number.
                getdata.getData("Return_Disposal/Check_TNO?branch=" + branch + "&year=" + DateTime.Now.Year);
                if (getdata.data["Count"].ToString().Length == 1)
                {
                    rs = "RD-" + DateTime.Now.Year + "-0000" + getdata.data["Count"].ToString();

                }
                else if (getdata.data["Count"].ToString().Length == 2)
                {
                    rs = "RD-" + DateTime.Now.Year + "-000" + getdata.data["Count"].ToString();

                }
                else if (getdata.data["Count"].ToString().Length == 3)
                {
                    rs = "RD-" + DateTime.Now.Year + "-00" + getdata.data["Count"].ToString();

                }
                else if (getdata.data["Count"].ToString().Length == 4)
                {
                    rs = "RD-" + DateTime.Now.Year + "-0" + getdata.data["Count"].ToString();

                }
                else
                {
                    rs = "RD-" + DateTime.Now.Year + "-" + getdata.data["Count"].ToString();
                }
            }

            return rs;
        }
        
        /// <summary>
        /// Posts whatever JObject was last assigned through postData, so the caller must set it
        /// first. Returns true only on a success status code.
        /// </summary>
        public async Task<bool> post_Data(string Type)
        {
            if(Type == "Stock")
            {
                return (await global.client.PostAsJsonAsync(@"Return_Stock", postdata)).IsSuccessStatusCode;
            }
            else
            {
                return (await global.client.PostAsJsonAsync(@"Return_Disposal", postdata)).IsSuccessStatusCode;
            }
        }

        /// <summary>
        /// Refreshes dtlist from the chosen endpoint. The eight values per row are status,
        /// transaction number, code, description, quantity, uom, remarks and item id.
        /// </summary>
        public DataTable return_list(string Type)
        {
            if (Type == "Stock")
            {
                getdata.getList("Return_Stock/List?branch=" + branch);
                if (getdata.list != null)
                {
                    // The table is cleared only after a non-null list arrives, so a failed fetch
                    // leaves the previous rows in place.
                    dtlist.Rows.Clear();
                    for (int i = 0; i < getdata.list.Count; i++)
                    {
                        dtlist.Rows.Add(getdata.list[i]["status"], getdata.list[i]["rs_no"], getdata.list[i]["item_code"], getdata.list[i]["item_description"],
                        getdata.list[i]["return_qty"], getdata.list[i]["uom"], getdata.list[i]["remarks"], getdata.list[i]["item_id"]);
                    }
                }
            }
            else
            {
                getdata.getList("Return_Disposal/List?branch=" + branch);
                if (getdata.list != null)
                {
                    dtlist.Rows.Clear();
                    for (int i = 0; i < getdata.list.Count; i++)
                    {
                        // Disposal records use rd_no and qty, and fill the item id column with an
                        // empty string to keep the column count.
                        dtlist.Rows.Add(getdata.list[i]["status"], getdata.list[i]["rd_no"], getdata.list[i]["item_code"], getdata.list[i]["item_description"],
                        getdata.list[i]["qty"], getdata.list[i]["uom"], getdata.list[i]["remarks"],"");
                    }
                }
            }
            
            return dtlist;
        }

        /// <summary>
        /// Uses global.branch rather than this instance's Branch, so the two can differ. Returns
        /// getData's result directly.
        /// </summary>
        public JObject notification(string Type)
        {
            if(Type == "Stock")
            {
                notif = getdata.getData("Return_Stock/Notification?branch=" + global.branch);
            }
            else
            {
                notif = getdata.getData("Return_Disposal/Notification?branch=" + global.branch);
            }
            return notif;
        }

        /// <summary>
        /// Always queries the Return_Stock endpoint. int.Parse throws a FormatException if the
        /// "Latest ID" value is not an integer.
        /// </summary>
        public int Latest_ID()
        {
            getdata.getData("Return_Stock/Latest_ID");
            latest_id = int.Parse(getdata.data["Latest ID"].ToString());
            return latest_id;
        }
    }
}
