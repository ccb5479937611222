/*
 * Loads and updates transmittals through the web API. fetch_data fills the table behind DTList
 * with one transmittal's items and records who created and received it. Declined_Method and
 * Received send status changes by ID. All three share one API client. DTList must be set to a
 * table with six matching columns before fetch_data runs.
 */
namespace DalteVel.Transmittal_Received
{
    class transmittal_received_class
    {
        DalteVel.Login.API_GetData api = new Login.API_GetData();

        #region "FIELDS"
        System.Data.DataTable dtlist;
        string created_by;
        string received_by;
        #endregion

        #region "PROPERTY"
        public System.Data.DataTable DTList
        {
            get { return dtlist; }
            set { dtlist = value; }
        }
        public string Created_By
        {
            get { return created_by; }
        }
        public string Received_By
        {
            get { return received_by; }
        }
        #endregion

        #region "METHOD"
        public System.Data.DataTable fetch_data(string RefNo, string branch)
        {
            api.getList("Transmittal/NoPR_Per_TR?tr_no=" + RefNo + "&branch=" + branch);
            // If the list is null, the table comes back unchanged and keeps its earlier rows.
            if (api.list != null)
            {
                dtlist.Rows.Clear();
                for (int r = 0; r < api.list.Count; r++)
                {
                    dtlist.Rows.Add(api.list[r]["id"], api.list[r]["item_description"],
                                    api.list[r]["qty"], api.list[r]["uom"], api.list[r]["pr_no"],
                                    api.list[r]["remarks"]
                                    );

                    // These are overwritten on each row, so the last row's values win. With an
                    // empty list they keep their previous values.
                    created_by = api.list[r]["created_by"].ToString();
                    received_by = api.list[r]["received_by"].ToString();
                    
                }
            }
            return dtlist;
        }

        public void Declined_Method(string ID, string Declined_Remarks, string Declined_By)
        {
            Newtonsoft.Json.Linq.JObject o = new Newtonsoft.Json.Linq.JObject();
            o.Add("declined_remarks", Declined_Remarks);
            o.Add("declined_by", Declined_By);
            // The remarks and the decliner go as a JSON body to the declined endpoint for that ID.
            api.updateData("Transmittal/Declined?id=" + ID, o);
        }

        public void Received(string category, string ID)
        {
            Newtonsoft.Json.Linq.JObject o = new Newtonsoft.Json.Linq.JObject();
            o.Add("category", category);
            // The receiver is taken from global.name rather than from a parameter.
            o.Add("received_by", global.name);
            api.updateData("Transmittal/Received?id=" + ID, o);
        }
        #endregion
    }
}
