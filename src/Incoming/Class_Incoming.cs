/*
 * Records deliveries received against PR (OTB) and SP requests through a remote API. It builds
 * reference numbers and reads the stock on hand before an incoming entry is posted. It then raises
 * PR stock, delivered quantities and SP item stock, closes PO lines and moves linked SRS items on.
 * All calls share one api object whose data or list is replaced by every request, so each method
 * reads the response right after its own call. Results are left in fields for callers: fetch_tno
 * sets tno, which update_SP_Stock later writes into item history, and check_ppd_delivered fills
 * the PPD fields.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using Google.Cloud.Storage.V1;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace DalteVel.Incoming
{
    class incoming_class
    {
        /// <summary>
        /// Shared by every method; a request overwrites the previous response, so values must be
        /// copied out before the next call.
        /// </summary>
        DalteVel.Login.API_GetData api = new Login.API_GetData();
        /// <summary>
        /// Set by fetch_tno and read by update_SP_Stock, so fetch_tno has to run first for the
        /// history entry to carry a reference.
        /// </summary>
        public string tno;
        string for_pr_review, for_pr_noted;
        string for_sp_review, for_sp_noted;
        string ppd_delivered;
        string ppd_id, ppd_qty;
        /// <summary>
        /// Filled by update_SP_Stock with the stock after a delivery.
        /// </summary>
        double new_stock;
        /// <summary>
        /// beg_stock comes from checking_stock as text, and end_stock is derived from it in
        /// new_incoming.
        /// </summary>
        string beg_stock, end_stock;
        public string For_PR_Review
        {
            get
            {
                return for_pr_review;
            }
            set
            {
                for_pr_review = value;
            }
        }
        public string For_PR_Noted
        {
            get
            {
                return for_pr_noted;
            }
            set
            {
                for_pr_noted = value;
            }
        }
        public string For_SP_Review
        {
            get
            {
                return for_sp_review;
            }
            set
            {
                for_sp_review = value;
            }
        }
        public string For_SP_Noted
        {
            get
            {
                return for_sp_noted;
            }
            set
            {
                for_sp_noted = value;
            }
        }
        public string PPD_Delivered
        {
            get
            {
                return ppd_delivered;
            }
            set
            {
                ppd_delivered = value;
            }
        }
        public string PPD_ID
        {
            get
            {
                return ppd_id;
            }
        }
        public string PPD_Qty
        {
            get
            {
                return ppd_qty;
            }
        }
        public double New_Stock
        {
            get
            {
                return new_stock;
            }
        }
        public string Beg_Stock
        {
            get
            {
                return beg_stock;
            }
        }
        public string End_Stock
        {
            get
            {
                return end_stock;
            }
        }

        /// <summary>
        /// Each count is copied into its field before the second request replaces api.data.
        /// </summary>
        public void Notification()
        {
            api.getData("Incoming/OTB/Notification?branch=" + global.branch);
            for_pr_review = api.data["For Review"].ToString();
            for_pr_noted = api.data["For Noted"].ToString();

            api.getData("Incoming/SP/SP_Notification?branch=" + global.branch);
            for_sp_review = api.data["For Review"].ToString();
            for_sp_noted = api.data["For Noted"].ToString();
        }

        /// <summary>
        /// Fetches every PPD row of the PR item and keeps the one whose po_pcf contains PO_PCF; a
        /// partial PO or PCF text also matches. If several rows match, the last one's values stay.
        /// With no match the fields keep whatever an earlier call left, and that delivered value is
        /// returned.
        /// </summary>
        public string check_ppd_delivered(string PR_Item_Id, string PO_PCF)
        {
            api.getList("PPD/Per_PR_Item?pr_item_id=" + PR_Item_Id);

            for (int i = 0; i < api.list.Count; i++)
            {
                if (api.list[i]["po_pcf"].ToString().Contains(PO_PCF))
                {
                    ppd_delivered = api.list[i]["ppd_delivered"].ToString();
                    ppd_qty = api.list[i]["ppd_qty"].ToString();
                    ppd_id = api.list[i]["id"].ToString();
                }
            }
            return ppd_delivered;
        }

        /// <summary>
        /// Sends the new status and delivered value for one PPD row, keyed by its id.
        /// </summary>
        public void update_PPD_Delivery(string Status, string Delivery, string PPD_ID)
        {
            JObject obj = new JObject();
            obj.Add("status", Status);
            obj.Add("ppd_delivered", Delivery);
            api.updateData("PPD/Delivered?id=" + PPD_ID, obj);
        }


        /// <summary>
        /// Only "PR" and "SP" set a prefix and issue a count request; the result is also stored in
        /// tno.
        /// </summary>
        public string fetch_tno(string Type)
        {
            string letter = "";

            if (Type == "PR")
            {
                letter = "IPS-";
                api.getData("Incoming/OTB/Reference_No?branch=" + global.branch + "&year=" + DateTime.Now.ToString("yy"));
            }
            else if (Type == "SP")
            {
                letter = "IDS-";
                api.getData("Incoming/SP/Reference_No?branch=" + global.branch + "&year=" + DateTime.Now.ToString("yy"));
            }



            // Pads the count to five digits by its text length. For example, Count 7 gives "IPS-"
            // + yy + "-00007", and 123 gives "-00123". A count of five or more digits is appended
            // unchanged.
            if (api.data["Count"].ToString().Length == 1)
            {
                tno = letter + DateTime.Now.ToString("yy") + "-0000" + api.data["Count"].ToString();
            }
            else if (api.data["Count"].ToString().Length == 2)
            {
                tno = letter + DateTime.Now.ToString("yy") + "-000" + api.data["Count"].ToString();
            }
            else if (api.data["Count"].ToString().Length == 3)
            {
                tno = letter + DateTime.Now.ToString("yy") + "-00" + api.data["Count"].ToString();
            }
            else if (api.data["Count"].ToString().Length == 4)
            {
                tno = letter + DateTime.Now.ToString("yy") + "-0" + api.data["Count"].ToString();
            }
            else
            {
                tno = letter + DateTime.Now.ToString("yy") + "-" + api.data["Count"].ToString();
            }
            return tno;
        }

        /// <summary>
        /// Posts one incoming line with its stock before and after. The stock read has to come
        /// first, because end_qty is built from the beginning stock it sets.
        /// </summary>
        public void new_incoming(string incoming_no, string pr_item_id, string delivery_qty, string pcf_po, string dr_no, string tr_no, string si_pl_wb,
            string supplier, string unit_price, string type_of_delivery, string remarks, string incoming_by, string branch, string PPD_ID, string Type, string Item_ID)
        {

            checking_stock(Type, pr_item_id, Item_ID);

            // Beginning stock "10" plus delivery "5" gives end_qty "15"; both strings must parse
            // as numbers.
            end_stock = (double.Parse(beg_stock) + double.Parse(delivery_qty)).ToString();

            JObject obj = new JObject();
            obj.Add("incoming_no", incoming_no);
            obj.Add("pr_item_id", pr_item_id);
            obj.Add("item_id", Item_ID);
            obj.Add("deliver_qty", delivery_qty);
            obj.Add("pcf_po", pcf_po);
            obj.Add("dr_no", dr_no);
            obj.Add("tr_no", tr_no);
            obj.Add("si_pl_wb", si_pl_wb);
            obj.Add("supplier", supplier);
            obj.Add("unit_price", unit_price);
            obj.Add("type_of_delivery", type_of_delivery);
            obj.Add("remarks", remarks);
            obj.Add("incoming_by", incoming_by);
            obj.Add("branch", branch);
            obj.Add("ppd_id", PPD_ID);
            obj.Add("beg_qty", beg_stock);
            obj.Add("end_qty", end_stock);

            // Any Type other than "PR" is posted as an SP incoming.
            if (Type == "PR")
            {
                api.postData("Incoming/OTB", obj);
            }
            else
            {
                api.postData("Incoming/SP", obj);
            }
        }

        /// <summary>
        /// For PR, the stock is kept per PR item, and a missing record means a beginning stock of
        /// "0". For other types, the stock is read from the item's stock record.
        /// </summary>
        public void checking_stock(string Type, string PR_Item_ID, string Item_ID)
        {
            if (Type == "PR")
            {
                api.getData("PRStock/Per_PR_Item?pr_item_id=" + PR_Item_ID);
                if (api.data == null)
                {
                    beg_stock = "0";
                }
                else
                {
                    beg_stock = api.data["stock_qty"].ToString();
                }
            }
            else
            {
                api.getData("ItemStock/Per_ID?id=" + Item_ID);
                beg_stock = api.data["stock"].ToString();
            }
        }

        /// <summary>
        /// Creates a PR stock record holding the delivered quantity when none exists. Otherwise it
        /// adds the delivery to the stored stock_qty; for example, stock 10 and delivery 5 are
        /// written back as 15.
        /// </summary>
        public void add_pr_stock(string PR_Item_ID, string Delivery_Qty)
        {
            api.getData("PRStock/Per_PR_Item?pr_item_id=" + PR_Item_ID);
            if (api.data == null)
            {
                //add data
                JObject obj = new JObject();
                obj.Add("pr_item_id", PR_Item_ID);
                obj.Add("stock_qty", Delivery_Qty);
                api.postData("PRStock", obj);
            }
            else
            {
                //update data
                double new_qty = Double.Parse(api.data["stock_qty"].ToString()) + double.Parse(Delivery_Qty);
                JObject obj = new JObject();
                obj.Add("stock_qty", new_qty);
                api.updateData("PRStock/Update?id=" + PR_Item_ID, obj);
            }
        }

        /// <summary>
        /// Adds the delivery to the PR item's delivered_qty, treating an empty value as zero: empty
        /// and delivery 4 gives 4, while 6 and 4 gives 10. Nothing is sent when the item is not
        /// found.
        /// </summary>
        public void update_pr_delivery(string PR_Item_ID, string Delivery_Qty)
        {
            double deliver = 0;
            api.getData("PRItems/Per_ID?id=" + PR_Item_ID);
            if (api.data != null)
            {
                if (String.IsNullOrEmpty(api.data["delivered_qty"].ToString()))
                {
                    deliver = double.Parse(Delivery_Qty);
                }
                else
                {
                    deliver = double.Parse(api.data["delivered_qty"].ToString()) + double.Parse(Delivery_Qty);
                }

                JObject obj = new JObject();
                obj.Add("delivered_qty", deliver);
                api.updateData("PRItems/Update_Order?id=" + PR_Item_ID, obj);
            }
        }

        /// <summary>
        /// Marks the PO line matched by both the PPD id and the PO number as Closed.
        /// </summary>
        public void update_PO(string PPD_ID, string PO)
        {
            JObject obj = new JObject();
            obj.Add("status", "Closed");
            api.updateData("PO_Details/Status?ppd_id=" + PPD_ID + "&po_number=" + PO, obj);
        }

        /// <summary>
        /// When the PR item is tied to an SRS item, that item is set to "For WS" and an SRS history
        /// entry is added. A PR history line saying the item is waiting for review is posted in
        /// either case.
        /// </summary>
        public void update_SRS(string PR_Item_ID)
        {
            api.getData("PRItems/Per_ID?id=" + PR_Item_ID);
            if (!String.IsNullOrEmpty(api.data["srs_item_id"].ToString()))
            {
                JObject obj = new JObject();
                obj.Add("status", "For WS");
                api.updateData("SRSItem/Status?id=" + api.data["srs_item_id"].ToString(), obj);

                srs_history srs = new srs_history(api.data["srs_id"].ToString(), api.data["item_description"].ToString());
                srs.Add("For WS");
            }

            pr_history pr = new pr_history(api.data["pr_id"].ToString(), api.data["item_description"].ToString() + " Waiting for Review", global.name);
            pr.Post("");

        }

        /// <summary>
        /// Reads the item's current stock, adds the delivery and writes the total back by item_id
        /// and branch. The new total is kept in New_Stock and logged in item history under tno with
        /// the current user, department and branch.
        /// </summary>
        public void update_SP_Stock(string Item_ID, string Branch, string Delivery_Qty, string Reference_No)
        {
            api.getData("ItemStock/Per_ID?id=" + Item_ID);

            new_stock = double.Parse(api.data["stock"].ToString()) + double.Parse(Delivery_Qty);

            JObject obj = new JObject();
            obj.Add("stock", new_stock);
            api.updateData("ItemStock/Change_Stock?item_id=" + api.data["item_id"].ToString() + "&branch=" + Branch, obj);

            item_history his = new item_history("Incoming Item", api.data["item_id"].ToString(), tno, Delivery_Qty, "0", new_stock.ToString(), global.name, global.deptcode, global.branch);
            his.post();
        }
    }
}
