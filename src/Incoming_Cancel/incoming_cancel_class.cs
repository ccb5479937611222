/*
 * Loads the items of one incoming transaction into a caller-supplied table, and cancels a single
 * incoming record. The transaction number passed to the constructor picks the endpoint: "IPS"
 * selects OTB and "IDS" selects SP. fetch_otb_list needs DTList assigned first. proceed reads a
 * record by id and looks up its PR items. For each item matching the record's PO/PCF, it posts the
 * cancel, an action log and a PR history entry.
 */
using Newtonsoft.Json.Linq;
using DalteVel.Login;
using System;
using System.Data;
using System.Linq;

namespace DalteVel.Incoming_Cancel
{
    class incoming_cancel_class
    {
        string tno;
        /// <summary>
        /// Must be set through DTList before fetch_otb_list runs; rows are only appended, never
        /// cleared.
        /// </summary>
        DataTable dtlist;
        public string TNO
        {
            get { return tno; }
        }
        public DataTable DTList
        {
            get { return dtlist; }
            set { dtlist = value; }
        }
        API_GetData api = new API_GetData();
        public incoming_cancel_class(string TNO)
        {
            tno = TNO;
        }
        public DataTable fetch_otb_list()
        {
            // If the number contains neither marker, no request is made and api.list keeps any
            // earlier result.
            if (tno.Contains("IPS"))
            {
                api.getList("Incoming/OTB/Transaction?tno=" + tno  + "&branch=" + global.branch);
            }
            else if (tno.Contains("IDS"))
            {
                api.getList("Incoming/SP/Transaction?tno=" + tno + "&branch=" + global.branch);
            }

            if (api.list != null)
            {
                for ( int x = 0; x < api.list.Count; x ++ )
                {
                    // Column order is id, an empty column, description, quantity, uom, PR, PO/PCF,
                    // supplier, DR, TR and SI/PL/WB.
                    dtlist.Rows.Add(new object[] { api.list[x]["id"],null,
                    api.list[x]["item_description"],api.list[x]["deliver_qty"],api.list[x]["uom"],
                    api.list[x]["pr_no"],api.list[x]["pcf_po"],api.list[x]["supplier"],api.list[x]["dr_no"],
                    api.list[x]["tr_no"],api.list[x]["si_pl_wb"]});
                }
            }

            return dtlist;
        }
        public void proceed(string TID, string Cancel_Remarks, string Type)
        {
            if (Type == "PR")
            {
                api.getData("Incoming/OTB/Per_ID?id=" + TID);
            }
            else if (Type == "SP")
            {
                api.getData("Incoming/SP/Per_ID?id=" + TID);
            }

            // Reads pr_item_id from the record fetched just above, so that fetch must come first.
            api.getList("PPD/Per_PR_Item?pr_item_id=" + api.data["pr_item_id"]);

            for ( int x = 0; x < api.list.Count; x++ )
            {
                // Substring match, so po_pcf "PO-12/PO-13" matches pcf_po "PO-12".
                if (api.list[x]["po_pcf"].ToString().Contains(api.data["pcf_po"].ToString()))
                {
                    JObject cancel = new JObject();
                    cancel.Add("cancel_remarks", Cancel_Remarks);
                    cancel.Add("cancel_by", global.name);
                    // Any Type other than "PR" goes to the SP cancel endpoint.
                    if (Type == "PR")
                    {
                        api.updateData("Incoming/OTB/Cancel?id=" + TID, cancel);
                    }
                    else
                    {
                        api.updateData("Incoming/SP/Cancel?id=" + TID, cancel);
                    }

                    // The quantity comes from the incoming record, while the description and uom
                    // come from the PR item, for example "Bolt-5 pcs-Incoming Declined!".
                    actionlogs log = new actionlogs("Incoming", api.list[x]["item_description"] + "-" + api.data["deliver_qty"] + " " + api.list[x]["uom"] + "-Incoming Declined!", global.name, global.branch);
                    log.do_action(Cancel_Remarks, tno);

                    pr_history history = new pr_history(api.list[x]["pr_id"].ToString(), api.list[x]["item_description"] + "-" + api.data["deliver_qty"] + " " + api.list[x]["uom"] + "-Incoming Declined!", global.name);
                    history.Post(Cancel_Remarks);
                }
            }

        }
    }
}
