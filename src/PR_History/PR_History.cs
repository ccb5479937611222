/*
 * Loads one purchase request's number and its history log from the web API, using the pr_id passed
 * to the constructor. fill sets PR_No from the request's items. log_data appends history entries
 * to the DT_log table supplied by the caller and returns that table.
 */
using Newtonsoft.Json.Linq;
using DalteVel.Login;
using System.Data;

namespace DalteVel.PR_History
{
    class PRHistory_Class
    {
        private string pr_id;

        public string PR_ID 
        {
            get { return pr_id; }
            set { pr_id = value; }
        }

        private string pr_no;

        public string PR_No 
        {
            get { return pr_no; }
            set { pr_no = value; }
        }

        private DataTable dt_log;

        public DataTable DT_log 
        {
            get { return dt_log; }
            set { dt_log = value; }
        }

        API_GetData get_Data = new API_GetData();
        

        public PRHistory_Class(string PR_ID, DataTable DT_log)
        {
            pr_id = PR_ID;
            dt_log = DT_log;

        }

        /// <summary>
        /// Each item overwrites PR_No, so it ends up holding the last item's pr_no. A null or empty
        /// list leaves PR_No unchanged.
        /// </summary>
        public void fill()
        {
            JArray pr_array = get_Data.getList("PRItems/Per_PR?pr_id=" + pr_id);
            if (pr_array == null)
            {
                return;
            }

            for (int i = 0; i < pr_array.Count; i++)
            {
                PR_No = pr_array[i]["pr_no"].ToString();
            }
        }

        /// <summary>
        /// Rows are appended without clearing, so repeated calls add the same entries again. The
        /// table needs columns for date, action, user and remarks, in that order.
        /// </summary>
        public DataTable log_data ()
        {
            JArray log_array = get_Data.getList("PRHistory/Per_PR?pr_id=" + pr_id);
            if (log_array == null)
            {
                return dt_log;
            }

            for (int i = 0; i < log_array.Count; i++)
            {
                dt_log.Rows.Add(log_array[i]["log_date"], log_array[i]["action"], log_array[i]["user_name"], log_array[i]["remarks"]);
            }

            return dt_log;
        }
    }
}
