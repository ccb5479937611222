/*
 * Fetches transmittal items from the API into a shared DataTable and can then mark every loaded
 * row as acknowledged. Populate_Column must run first, because it creates the table that
 * Data_Report fills and Acknowledge reads. Data_Report picks an endpoint from its arguments and
 * appends the returned items as rows.
 */
using DevExpress.XtraEditors;
using System.Data;

namespace DalteVel.Transmittal_Form
{
    class transmittal_form_class
    {
        Login.API_GetData api = new Login.API_GetData();
        /// <summary>
        /// Stays null until Populate_Column runs.
        /// </summary>
        DataTable data_report;

        public void Populate_Column()
        {
            // Replaces any earlier table and drops its rows. The column order here must match the
            // value order in Data_Report's Rows.Add.
            data_report = new DataTable();
            data_report.Columns.Add("id");
            data_report.Columns.Add("tr_no");
            data_report.Columns.Add("category");
            data_report.Columns.Add("date_time");
            data_report.Columns.Add("item_description");
            data_report.Columns.Add("quantity");
            data_report.Columns.Add("uom");
            data_report.Columns.Add("pr_no");
            data_report.Columns.Add("remarks");
            data_report.Columns.Add("created_by");
            data_report.Columns.Add("received_by");
            data_report.Columns.Add("acknowledged");
        }

        public DataTable Data_Report(string tno, string pr_no, string branch, string category)
        {
            // A non-empty category selects NoPR_Per_TR with that category. Otherwise a non-empty
            // pr_no selects Per_TR, and if neither is given NoPR_Per_TR is called without a
            // category. pr_no only picks the endpoint and is never sent.
            if (!string.IsNullOrEmpty(category))
            {
                api.getList("Transmittal/NoPR_Per_TR?tr_no=" + tno + "&category=" + category + "&branch=" + branch);
            }
            else
            {
                if (!string.IsNullOrEmpty(pr_no))
                {
                    api.getList("Transmittal/Per_TR?tr_no=" + tno + "&branch=" + branch);
                }
                else
                {
                    api.getList("Transmittal/NoPR_Per_TR?tr_no=" + tno + "&branch=" + branch);
                }
            }

            // Rows are appended to the existing ones, so repeated calls add up until
            // Populate_Column runs again.
            for (int s = 0; api.list != null && s < api.list.Count; s++)
            {
                data_report.Rows.Add
                    (
                        api.list[s]["id"],
                        tno,
                        api.list[s]["category"],
                        api.list[s]["date_created"],
                        api.list[s]["item_description"],
                        api.list[s]["qty"],
                        api.list[s]["uom"],
                        api.list[s]["pr_no"],
                        api.list[s]["remarks"],
                        api.list[s]["created_by"],
                        api.list[s]["received_by"],
                        api.list[s]["acknowledged_by"]
                    );
            }
            return data_report;
        }

        public void Acknowledge()
        {
            // Sends one update per row, keyed by that row's id, with global.name as
            // acknowledged_by.
            for (int z = 0; z < data_report.Rows.Count; z++)
            {
                Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
                json.Add("acknowledged_by", global.name);

                api.updateData("Transmittal/Acknowledged?id=" + data_report.Rows[z]["id"].ToString(), json);
            }
        }
    }
}
