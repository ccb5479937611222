/*
 * Loads a branch's PCF item records from a web API and appends those not cancelled to a DataTable
 * supplied by the caller. The constructor stores the branch and table. fetch_List then queries by
 * branch, filters out cancelled entries and returns the same table it filled.
 */
using Newtonsoft.Json.Linq;
using DalteVel.Login;
using System.Data;
using System.Windows.Forms;

namespace DalteVel.PCF
{
    class PCFClass
    {
        private string branch;

        public string Branch 
        {
            get { return branch; }
        }

        private string ppd_status;

        public string PPD_Status 
        {
            get { return ppd_status; }
            set { ppd_status = value; }
        }

        private DataTable dtpcf;

        public DataTable DTpcf 
        {
            get { return dtpcf; }
            set { dtpcf = value; }
        }

        API_GetData get_Data = new API_GetData();

        public PCFClass(string Branch, DataTable DTpcf)
        {
            branch = Branch;
            dtpcf = DTpcf;
        }

        public DataTable fetch_List()
        {
            // A null result adds no rows, so the table is returned unchanged.
            JArray ppd_array = get_Data.getList("PPD/PCF_List?branch=" + branch);

            if(ppd_array != null)
            {
                for (int i = 0; i < ppd_array.Count; i++)
                {

                    // Each element needs a pcf_status key, or ToString is called on a null token
                    // and throws.
                    if (ppd_array[i]["pcf_status"].ToString() != "Cancelled")
                    {
                        // The thirteen values are added by position, so the table's columns must
                        // already exist in this order.
                        dtpcf.Rows.Add(ppd_array[i]["ppd_status"], ppd_array[i]["pcf_entry"],
                    ppd_array[i]["item_description"], ppd_array[i]["ppd_qty"], ppd_array[i]["uom"],
                    ppd_array[i]["est_price"], ppd_array[i]["actual_price"], ppd_array[i]["supplier"],
                    ppd_array[i]["pr_no"], ppd_array[i]["pcf_id"], ppd_array[i]["pcf_item_id"], ppd_array[i]["ppd_id"], ppd_array[i]["pr_item_id"]);
                    }
                }
            }

           // Rows are appended, not replaced, so repeated calls add the same records again unless
           // the caller clears the table.
           return dtpcf;
        }

    }
}
