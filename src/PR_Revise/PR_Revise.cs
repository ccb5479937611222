/*
 * Loads one purchase request item for revision, lists the job orders of its department, and sends
 * the revised item back. fetch_Data must run first, because it records the item's department and
 * parent request id, and fetch_jo then uses that department with global.branch to query job
 * orders. The caller assigns DT_JO before fetch_jo and Put_Data before Update_Data.
 */
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalteVel.Login;
using System;
using System.Data;
using System.Net.Http;
using System.Windows.Forms;

namespace DalteVel.PR_Revise
{
    class PR_Revise_Class
    {
        private string pr_item_id;

        public string PR_Item_ID 
        {
            get { return pr_item_id; }
            set { pr_item_id = value; }
        }

        private JObject data_object;

        public JObject Data_Object 
        {
            get { return data_object; }
            set { data_object = value; }
        }

        private DataTable dt_jo;

        public DataTable DT_JO 
        {
            get { return dt_jo; }
            set { dt_jo = value; }
        }

        private string pr_dept;

        public string PR_Dept 
        {
            get { return pr_dept; }
        }

        private JObject put_data;

        public JObject Put_Data 
        {
            get { return put_data; }
            set { put_data = value; }
        }

        private string pr_id;

        public string PR_ID 
        {
            get { return pr_id; }
            set { pr_id = value; }
        }

        API_GetData getdata = new API_GetData();


        public PR_Revise_Class(string PR_Item_ID)
        {
            pr_item_id = PR_Item_ID;
        }

        /// <summary>
        /// When the API gives no object, this returns null and leaves pr_dept and pr_id as they
        /// were. Otherwise both are read from the response.
        /// </summary>
        public JObject fetch_Data()
        {
            data_object = getdata.getData("PRItems/Per_ID?id=" + pr_item_id);
            if (data_object == null)
            {
                return null;
            }
            pr_dept = data_object["dept_code"].ToString();
            pr_id = data_object["pr_id"].ToString();
            return data_object;
        }

        public DataTable fetch_jo()
        {
            JArray jo_array = getdata.getList("JobOrder?branch=" + global.branch + "&dept=" + pr_dept);
            // The table is cleared before the null check, so a failed lookup leaves it empty
            // rather than stale. The N/A row is added only when a list came back, and it comes
            // first as its own choice.
            dt_jo.Rows.Clear();
            if (jo_array != null)
            {
                dt_jo.Rows.Add("N/A", "N/A", "N/A");
                for (int i = 0; i < jo_array.Count; i++)
                {
                    dt_jo.Rows.Add(jo_array[i]["id"], jo_array[i]["JO_Ref_No"], jo_array[i]["JO_DescWork"]);
                }
            }
            return dt_jo;
        }

        /// <summary>
        /// Returns true whenever the API call returns any non-null result. Put_Data must already
        /// hold the revised fields.
        /// </summary>
        public bool Update_Data()
        {
            return getdata.updateData("PRItems/Revision?id=" + pr_item_id, put_data) != null;
        }
    }
}
