/*
 * Holds the fields of one purchase request item for an update screen, together with lookup tables
 * for job orders, suppliers and attachments. Most loaders go through one shared API_GetData
 * instance and then read its data or list member instead of a return value, so each reads whatever
 * the latest call left there. fillData must run before data_jo, because it sets dept_code. The
 * caller assigns Branch and the DTJO, supplier and attachment tables first. PO_Supplier alone
 * calls the HTTP client directly.
 */
using DevExpress.XtraEditors;
using Google.Cloud.Storage.V1;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalteVel.Login;
using System;
using System.Data;
using System.Net.Http;
using System.Windows.Forms;

namespace DalteVel.PR_Update
{
    class PR_Update_Class
    {

        /// <summary>
        /// No method here fills PR_Object; the caller assigns and reads it.
        /// </summary>
        private JObject pr_object;

        public JObject PR_Object 
        {
            get { return pr_object; }
            set { pr_object = value; }
        }

        /// <summary>
        /// The getter-only members are set only by fillData, or by PPD_Data for the method,
        /// quantity, date, supplier and price groups. They keep their default values until the
        /// matching loader runs.
        /// </summary>
        private string hold_status;

        public string Hold_Status 
        {
            get { return hold_status; }
        }

        private string item_description;

        public string Item_Description 
        {
            get { return item_description; }
        }

        private string replenish_qty;

        public string Replenish_Qty
        {
            get { return replenish_qty; }
        }

        private string uom;

        public string UoM
        {
            get { return uom; }
        }

        /// <summary>
        /// eu holds the API's expected_usage value.
        /// </summary>
        private string eu;

        public string EU
        {
            get { return eu; }
        }

        private string item_category;

        public string Item_Category
        {
            get { return item_category; }
        }

        private string min_qty;

        public string Min_Qty 
        {
            get { return min_qty; }
        }

        private string max_qty;

        public string Max_Qty 
        {
            get { return max_qty; }
        }
        
        private string specification;

        public string Specification 
        {
            get { return specification; }
        }

        /// <summary>
        /// SRS_No, JO_No, Branch and Date_Needed have setters, so the caller can change them after
        /// fillData. JO_No is loaded from the item's jo_id.
        /// </summary>
        private string srs_no; 

        public string SRS_No 
        {
            get { return srs_no; }

            set { srs_no = value; }
        }

        private string jo_no;

        public string JO_No
        {
            get { return jo_no; }

            set { jo_no = value; }
        }

        /// <summary>
        /// Needs three columns, in this order: id, JO_Ref_No and JO_DescWork.
        /// </summary>
        private DataTable dtjo;

        public DataTable DTJO 
        {
            get { return dtjo; }

            set {  dtjo = value; }
        }

        private string dept_code;

        public string Dept_Code 
        {
            get { return dept_code; }
        }

        private string branch;

        public string Branch 
        {
            get { return branch; }
            set { branch = value; }
        }

        private string date_needed;

        public string Date_Needed 
        {
            get { return date_needed; }
            set { date_needed = value; }
        }

        private string purpose;

        public string Purpose 
        {
            get { return purpose; }
        }

        private string remarks;

        public string Remarks 
        {
            get { return remarks; }
        }

        private bool wss;

        public bool WSS 
        {
            get { return wss; }
        }

        private string supplier;

        public string Supplier 
        {
            get { return supplier; }
        }

        private string contact_person;

        public string Contact_Person 
        {
            get { return contact_person; }
        }

        private string contact_number;

        public string Contact_Number 
        {
            get { return contact_number; }
        }

        private bool wis;

        public bool WIS 
        {
            get { return wis; }
        }

        private string tno;

        public string TNo 
        {
            get { return tno; }
        }

        private string attachment;

        public string Attachment 
        {
            get { return attachment; }
        }

        /// <summary>
        /// Fields and properties pair by name, not by position: DT_Supplier_PCF below wraps
        /// dtsupplier_pcf, and DT_Supplier_PO wraps this field.
        /// </summary>
        private DataTable dtsupplier_po;

        public DataTable DT_Supplier_PCF 
        {
            get { return dtsupplier_pcf; }

            set { dtsupplier_pcf = value; }
        }

        private DataTable dtsupplier_pcf;

        public DataTable DT_Supplier_PO 
        {
            get { return dtsupplier_po; }

            set { dtsupplier_po = value; }
        }

        private DataTable dtattachment;

        public DataTable DT_Attachment 
        {
            get { return dtattachment; }

            set { dtattachment = value; }
        }

        /// <summary>
        /// Fields without a suffix hold the first PPD record, and those ending in 1 hold a later
        /// one; see PPD_Data.
        /// </summary>
        private string method;

        public string Method 
        {
            get { return method; }
        }

        private string committed_qty;

        public string Committed_Qty 
        {
            get { return committed_qty; }
        }

        private string committed_date;

        public string Committed_Date 
        {
            get { return committed_date; }
        }

        private string ppd_supplier;

        public string PPD_Supplier 
        {
            get { return ppd_supplier; }
        }

        private string unit_price;

        public string Unit_Price 
        {
            get { return unit_price; }
        }

        private string method1;

        public string Method1
        {
            get { return method1; }
        }

        private string committed_qty1;

        public string Committed_Qty1
        {
            get { return committed_qty1; }
        }

        private string committed_date1;

        public string Committed_Date1
        {
            get { return committed_date1; }
        }

        private string ppd_supplier1;

        public string PPD_Supplier1
        {
            get { return ppd_supplier1; }
        }

        private string unit_price1;

        public string Unit_Price1
        {
            get { return unit_price1; }
        }

        private string decline_remarks;

        public string Decline_Remarks 
        {
            get { return decline_remarks; }
        }

        private string srs_id;
        public string SRS_ID 
        {
            get { return srs_id; }
        }


        /// <summary>
        /// Shared by all loaders except PO_Supplier; each reads the data or list member of this
        /// instance right after its call.
        /// </summary>
        API_GetData get_data = new API_GetData();

        public PR_Update_Class()
        {
        }


      /// <summary>
      /// The return value of getData is ignored, and get_data.data is read afterwards. When that is
      /// null, every field keeps its previous value. Otherwise every key below is read with
      /// ToString, so each one is expected in the response.
      /// </summary>
      public void fillData(string PR_Item_ID)
        {
            get_data.getData("PRItems/Per_ID?id=" + PR_Item_ID);

            if (get_data.data != null)
            {
                hold_status = get_data.data["hold_status"].ToString();

                dept_code = get_data.data["dept_code"].ToString();

                item_description = get_data.data["item_description"].ToString();

                replenish_qty = get_data.data["replenish_qty"].ToString();

                uom = get_data.data["uom"].ToString();

                eu = get_data.data["expected_usage"].ToString();

                item_category = get_data.data["item_category"].ToString();

                min_qty = get_data.data["min_qty"].ToString();

                max_qty = get_data.data["max_qty"].ToString();

                specification = get_data.data["specification"].ToString();

                srs_no = get_data.data["srs_no"].ToString();

                jo_no = get_data.data["jo_id"].ToString();

                date_needed = get_data.data["date_needed"].ToString();

                purpose = get_data.data["purpose"].ToString();

                remarks = get_data.data["remarks"].ToString();

                // This is an exact, case-sensitive match: "Yes" gives true, while "yes", "No" or
                // an empty value give false. The with_item_sample check below follows the same
                // rule.
                if (get_data.data["with_suggested_supplier"].ToString() == "Yes")
                {
                    wss = true;
                }
                else
                {
                    wss = false;
                }


                supplier = get_data.data["supplier_name"].ToString();

                contact_person = get_data.data["contact_person"].ToString();

                contact_number = get_data.data["contact_number"].ToString();

                if (get_data.data["with_item_sample"].ToString() == "Yes")
                {
                    wis = true;
                }
                else
                {
                    wis = false;
                }

                // tno, attachment, decline_remarks and srs_id take the API keys transmittal_id,
                // attachment, return_remarks and srs_item_id.
                tno = get_data.data["transmittal_id"].ToString();

                attachment = get_data.data["attachment"].ToString();

                decline_remarks = get_data.data["return_remarks"].ToString();

                srs_id = get_data.data["srs_item_id"].ToString();
            }
        }

        /// <summary>
        /// Queries with Branch and the dept_code set by fillData. Existing rows are kept, so each
        /// call appends the N/A row and the list again. When the list is null, nothing is added and
        /// the table is returned as it was.
        /// </summary>
        public DataTable data_jo ()
        {
            
            get_data.getList("JobOrder?branch=" + branch + "&dept=" + dept_code);

            if (get_data.list != null)
            {
                // The N/A row goes first and has three values, to match the three columns of DTJO.
                dtjo.Rows.Add("N/A","N/A","N/A");
                for (int i = 0; i < get_data.list.Count; i++)
                {
                    dtjo.Rows.Add(get_data.list[i]["id"], get_data.list[i]["JO_Ref_No"], get_data.list[i]["JO_DescWork"]);
                }
            }

      

            return dtjo;
        }

       

        /// <summary>
        /// Record 0 fills the unsuffixed fields, and every later record overwrites the fields
        /// ending in 1. With three records, the suffix-1 fields end up holding record 2. A null
        /// list or a single record leaves the suffix-1 fields as they were.
        /// </summary>
        public void PPD_Data(string PR_Item_ID)
        {
            get_data.getList("PPD/Per_PR_Item?pr_item_id=" + PR_Item_ID);

            if (get_data.list != null)
            {
                for (int i = 0; i < get_data.list.Count; i++)
                {
                    if (i == 0)
                    {
                        method = get_data.list[i]["method"].ToString();
                        committed_qty = get_data.list[i]["ppd_qty"].ToString();
                        committed_date = get_data.list[i]["committed_date"].ToString();
                        ppd_supplier = get_data.list[i]["supplier"].ToString();
                        unit_price = get_data.list[i]["unit_price"].ToString();
                    }
                    else
                    {
                        method1 = get_data.list[i]["method"].ToString();
                        committed_qty1 = get_data.list[i]["ppd_qty"].ToString();
                        committed_date1 = get_data.list[i]["committed_date"].ToString();
                        ppd_supplier1 = get_data.list[i]["supplier"].ToString();
                        unit_price1 = get_data.list[i]["unit_price"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Because it returns void, callers cannot await it, so rows arrive only after the request
        /// completes. A failed status, or a body that is exactly "null" or "[]", leaves the table
        /// untouched. Any other body is parsed as an array and replaces the rows with one supplier
        /// value each.
        /// </summary>
        public async void PO_Supplier()
        {
            HttpResponseMessage response = await global.client.GetAsync("Purchase_Order/Supplier");

            if (response.IsSuccessStatusCode)
            {
                string json = await response.Content.ReadAsStringAsync();
                if (json == "null" || json == "[]")
                {
                }
                else
                {
                    JArray po_array = JArray.Parse(json);
                    dtsupplier_po.Rows.Clear();
                    for (int i = 0; i < po_array.Count; i++)
                    {
                        dtsupplier_po.Rows.Add(po_array[i]["supplier"]);
                    }
                }
            }
        }

        /// <summary>
        /// The table is cleared only when a list came back, so a null result keeps the old names.
        /// Needs one column, for supplier_name.
        /// </summary>
        public void PCF_Supplier()
        {
            get_data.getList("Supplier/List");

            if(get_data.list != null)
            {
                dtsupplier_pcf.Rows.Clear();
                for (int i = 0; i < get_data.list.Count; i++)
                {
                    dtsupplier_pcf.Rows.Add(get_data.list[i]["supplier_name"]);
                }
            }
        }

        /// <summary>
        /// Posts the four values as one record to PRAttachment, and the result of postData is not
        /// checked. Nothing in the body is awaited, so the method runs to completion before
        /// returning.
        /// </summary>
        public async void PR_Attachment(string PR_Item_ID,string Attachment,string Ext,string GCP_Name)
        {
            JObject postData = new JObject();

            postData.Add("pr_item_id", PR_Item_ID);
            postData.Add("filename", Attachment);
            postData.Add("ext_name", Ext);
            postData.Add("gcp_name", GCP_Name);

            get_data.postData("PRAttachment", postData);
        }

        /// <summary>
        /// Needs two columns, filename and gcp_name. The table is cleared and refilled only when a
        /// list came back; otherwise it is returned unchanged.
        /// </summary>
        public DataTable Attachment_List(string PR_Item_ID)
        {
            get_data.getList("PRAttachment/List?pr_item_id=" + PR_Item_ID);
            if (get_data.list != null)
            {
                dtattachment.Rows.Clear();
                for (int i = 0; i < get_data.list.Count; i++)
                {
                    dtattachment.Rows.Add(get_data.list[i]["filename"], get_data.list[i]["gcp_name"]);
                }
            }
            return dtattachment;
        }
    }   
}
