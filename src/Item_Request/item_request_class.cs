/*
 * Wraps web API calls for the item request screens and turns the JSON they return into rows of
 * DataTables that the caller supplies. The caller must assign DTItem, DTEmployee, DTJO and DTSRS
 * with matching columns first, because each list method only clears and refills the table it is
 * given, and also returns it for binding. srsList builds one row per requested item and calls the
 * API again for each request header, job order and item. filterSRS then narrows that table by
 * status. Checking_IP decides access and writes the shared global.branch.
 */
using Newtonsoft.Json.Linq;
using DalteVel.Login;
using System;
using System.Data;
using System.Linq;

namespace DalteVel.Item_Request
{
    class item_request_class
    {
        public string SRS_Item_ID
        {
            get { return srs_item_id; }
        }

        public DataTable DTCart
        {
            get { return dtcart; }
            set { dtcart = value; }
        }

        public DataTable DTItem
        {
            get { return dtitem; }
            set { dtitem = value; }
        }

        public DataTable DTEmployee
        {
            get { return dtemployee; }
            set { dtemployee = value; }
        }

        public string For_Noted
        {
            get { return for_noted; }
        }

        public string For_Acknowledged
        {
            get { return for_acknowledged; }
        }

        public DataTable DTJO
        { 
            get { return dtjo; }
            set { dtjo = value; }
        }

        public DataTable DTSRS
        {
            get { return dtsrs; }
            set { dtsrs = value; }
        }

        public bool Access
        {
            get { return access; }
            set { access = value; }
        }

        /// <summary>
        /// One API_GetData instance serves every method. Results are read from api.data and
        /// api.list right after each call, so the order of calls and reads matters.
        /// </summary>
        API_GetData api = new API_GetData();
        private string srs_item_id;
        DataTable dtcart, dtitem;
        string for_noted, for_acknowledged;
        DataTable dtemployee;
        DataTable dtjo;
        DataTable dtsrs;
        DataTable dtfilter;
        bool access;

        public item_request_class()
        {
        }

        /// <summary>
        /// Stores two values as strings. The first is the "for noted" entry from the notification
        /// call, filtered by branch, department and the approver flag, which is sent as "True" or
        /// "False". The second is the "for acknowledge" entry from the spare-parts call for the
        /// branch.
        /// </summary>
        public void Notification(string Branch,string DeptCode, bool Approver)
        {
            api.getData("SRS/Notification?branch=" + Branch + "&deptcode=" + DeptCode + "&add_approval=" + Approver.ToString());
            this.for_noted = api.data["for noted"].ToString();

            api.getData("SRS/Spareparts?branch=" + Branch);
            this.for_acknowledged = api.data["for acknowledge"].ToString();
        }    

        public DataTable itemList(string Branch)
        {
            // Rows are cleared after the request and refilled in API order. When api.list is null
            // the loop does not run and the table ends empty. The value order in Rows.Add must
            // match the columns the caller defined on DTItem.
            api.getList("ItemStock/List?branch=" + Branch);
            dtitem.Rows.Clear();
            for (int i = 0; api.list != null && i < api.list.Count; i++)
            {
                dtitem.Rows.Add(
                    api.list[i]["id"],
                    api.list[i]["item_code"],
                    api.list[i]["item_description"],
                    api.list[i]["stock"],
                    api.list[i]["uom"],
                    api.list[i]["parameters"],
                    api.list[i]["remarks"]
                    );
            }

            return dtitem;
        }

        public DataTable employeeList(string Branch, string DeptCode)
        {
            // Follows the same pattern as itemList: the table is emptied even when nothing comes
            // back, and each employee adds only id, Name and Position.
            api.getList("Employee/per_dept?dept="+ DeptCode + "&branch=" + Branch);
            dtemployee.Rows.Clear();
            for (int i = 0; api.list != null && i < api.list.Count; i++)
            {
                dtemployee.Rows.Add(
                    api.list[i]["id"],
                    api.list[i]["Name"],
                    api.list[i]["Position"]
                    );
            }

            return dtemployee;
        }

        public DataTable joList(string Branch, string DeptCode)
        {
            // Regular and SP job orders for the branch and department are combined into one array.
            // A null first result is replaced by an empty JArray so the merge has a target.
            JArray list = api.getList("JobOrder?branch=" + Branch + "&dept=" + DeptCode) ?? new JArray();
            list.Merge(api.getList("JobOrder/SP?branch=" + Branch + "&dept=" + DeptCode));

            // JO_Ref_No is compared as text, not as a number, so "JO-10" sorts before "JO-9".
            list = new JArray(list.OrderBy(obj => (string)obj["JO_Ref_No"]));

            dtjo.Rows.Clear();
            // A fixed "N/A" row always comes first so a request line can be tied to no job order.
            // srsList treats a jo_id of "N/A" the same way.
            dtjo.Rows.Add("N/A","N/A","N/A");
            for (int i = 0; i < list.Count; i++)
            {
                dtjo.Rows.Add(
                    list[i]["id"],
                    list[i]["JO_Ref_No"],
                    list[i]["JO_DescWork"]
                    );
            }

            return dtjo;
        }

        public DataTable srsList(string DeptCode, string Branch, bool All_List, bool Add_Approval)
        {
            JArray list = new JArray();
            // Either flag selects the branch-wide spare-parts list. Otherwise only the
            // department's own list is requested.
            if (All_List | Add_Approval)
            {
                list = api.getList("SRS/Spareparts_List?branch=" + Branch);
            }
            else
            {
                list = api.getList("SRS/List?deptcode=" + DeptCode + "&branch=" + Branch);
            }

            // When the request returns null, dtsrs is not cleared and keeps the rows from the
            // previous call.
            if (list != null)
            {
                dtsrs.Rows.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    bool proceed = false;

                    // With All_List true, every header is kept. With only Add_Approval true, a
                    // header is kept when its deptcode equals DeptCode or its shift_miller is "1",
                    // so another department's request with shift_miller "0" is dropped. With both
                    // flags false, the last branch keeps everything, since that list already came
                    // from the department query.
                    if(All_List == true)
                    {
                        proceed = true;
                    }
                    else if(list[i]["deptcode"].ToString() == DeptCode)
                    {
                        proceed = true;
                    }
                    else if(Add_Approval && list[i]["shift_miller"].ToString() == "1")
                    {
                        proceed = true;
                    }
                    else if(All_List == false && Add_Approval == false)
                    {
                        proceed = true;
                    }
                    

                    if (proceed)
                    {
                        // Each kept header triggers one item request plus up to two lookups per
                        // item, so a header with 5 items can cost up to 11 calls.
                        api.getList("SRSItem/List?srs_id=" + list[i]["id"].ToString());
                        for (int ii = 0; api.list != null && ii < api.list.Count; ii++)
                        {
                            string jo_ref_no = "";
                            string item_code = "";
                            double qty_served = 0;
                            double qty_balance = 0;

                            // A jo_id of "N/A" is copied through as the reference. Any other value
                            // is looked up so its JO_Ref_No is shown instead.
                            if (api.list[ii]["jo_id"].ToString() != "N/A")
                            {
                                api.getData("JobOrder/PerID?id=" + api.list[ii]["jo_id"].ToString());
                                jo_ref_no = api.data["jo"]["JO_Ref_No"].ToString();
                            }
                            else
                            {
                                jo_ref_no = api.list[ii]["jo_id"].ToString();
                            }

                            // The item code is looked up only when item_id is not empty; otherwise
                            // the column stays blank.
                            if (!string.IsNullOrEmpty(api.list[ii]["item_id"].ToString()))
                            {
                                api.getData("ItemStock/Per_ID?id=" + api.list[ii]["item_id"].ToString());                          
                                item_code = api.data["item_code"].ToString() ;
                            }

                            // An empty qty_served counts as 0. For example, a request of 10 with
                            // qty_served empty gives a balance of 10, and with qty_served 4 gives
                            // 6. Both quantities are parsed with the current culture's number
                            // format.
                            if (string.IsNullOrEmpty(api.list[ii]["qty_served"].ToString()))
                            {
                                qty_served = 0;
                            }
                            else
                            {
                                qty_served = double.Parse(api.list[ii]["qty_served"].ToString());
                            }

                            qty_balance = double.Parse(api.list[ii]["qty_request"].ToString()) - qty_served;

                            // The header's id, status and srs_no repeat on every item row. The
                            // second status is the item's own.
                            dtsrs.Rows.Add(
                                list[i]["id"],
                                list[i]["status"],                            
                                api.list[ii]["status"],
                                list[i]["srs_no"],
                                jo_ref_no,
                                item_code,
                                api.list[ii]["item_description"],
                                api.list[ii]["qty_request"],
                                api.list[ii]["uom"],
                                qty_served,
                                qty_balance,
                                api.list[ii]["date_needed"],
                                api.list[ii]["purpose"]
                                );                          
                        }
                    }
                }
            }

            return dtsrs;
        }

        public DataTable filterSRS(string Filter)
        {
            try
            {
                // Keeps rows whose string column "Status" equals Filter exactly. CopyToDataTable
                // throws when no row matches, and that case, like any other failure here, becomes
                // a null result. Callers therefore get null rather than an empty table.
                dtfilter = dtsrs.AsEnumerable()
                       .Where(r => r.Field<string>("Status") == Filter)
                       .CopyToDataTable();
            }
            catch (Exception)
            {
                dtfilter = null;
            }

            return dtfilter;
        }

        public void Checking_IP()
        {
            // Access is reset first so that an empty authorization lookup leaves it false.
            access = false;
            api.getData("Requestor_Authorization?ip_address=" + global.ipaddress);
            if (api.data != null)
            {
                // A match sets the shared global.branch, which the PCF update code also reads.
                global.branch = api.data["branch"].ToString();
                access = true;
            }
        }

    }
}
