/*
 * Loads the purchase-request items for the current branch into the shared DataTable dt and binds
 * it to gridControl1. Each item appears as one row, or as one row per PPD entry when it has any.
 * View_All fetches the branch's item list and keeps items from the user's department unless pr_all
 * is set. For each kept item it resolves a job-order reference with a second request, then fetches
 * the item's PPD entries with a third. The access level and the pr_initial and pr_approved flags
 * decide which statuses a non-administrator sees, and both forms stay disabled until the run
 * finishes or fails.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net.Http;

namespace DalteVel
{
    public partial class frmPurchasing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The method is async void, so callers can't await it or see its errors; everything after
        /// the forms are disabled sits in a try whose catch shows a message box. Requests run one
        /// after another: one list request, then up to two per kept item. N kept items therefore
        /// cost at most 2N+1 calls.
        /// </summary>
        private async void View_All()
        {
            // Disabling this form and frm1 blocks input while the awaits below are pending and
            // rows are being added to dt; the finally block re-enables both.
            this.Enabled = false;
            frm1.Enabled = false;
            try
            {
            // A non-success status skips everything below, leaving dt and the grid as they were,
            // and no message is shown.
            var response = await global.client.GetAsync("PRItems/PRItem_List?branch=" + global.branch); 
            if (response.IsSuccessStatusCode)
            {
                var jsonString = await response.Content.ReadAsStringAsync();
                // Rows are cleared before the empty check, so a "[]" body leaves dt empty even
                // though the grid is not rebound in that case.
                dt.Rows.Clear();
                // Only an exact "[]" body skips parsing; any other body goes to JArray.Parse,
                // which throws on a non-array, and the outer catch reports that.
                if(jsonString != "[]")
                {
                    JArray prItems = JArray.Parse(jsonString); //Convert string to JSON Array
                    for (int i = 0; i < prItems.Count; i++)
                    {
                        string deptCode = prItems[i]["dept_code"].ToString();
                        // With pr_all set every department passes; otherwise only items whose
                        // dept_code equals global.deptcode get rows.
                        if (prItems[i]["dept_code"].ToString() == global.deptcode || pr_all == true)
                        {
                            // jo keeps "N/A" when jo_id is "N/A" or empty, when the job-order
                            // request returns a non-success status, or when the lookup throws.
                            // Example: jo_id "15" with a record found gives its JO_Ref_No; with a
                            // "[]" or "null" body jo becomes "15" itself.
                            string jo = "N/A";
                            // This inner try keeps one failed job-order lookup from reaching the
                            // outer catch, which would end the whole refresh.
                            try
                            {
                                if (prItems[i]["jo_id"].ToString() != "N/A" && !string.IsNullOrEmpty(prItems[i]["jo_id"].ToString()))
                                {
                                    // response and jsonString are reused here and for the PPD
                                    // request; the branch list is already parsed into prItems, so
                                    // overwriting them does not affect the loop.
                                    response = await global.client.GetAsync("JobOrder/PerID?id=" + prItems[i]["jo_id"].ToString());
                                    if (response.IsSuccessStatusCode)
                                    {
                                        jsonString = await response.Content.ReadAsStringAsync();
                                        if (jsonString != "[]" && jsonString != "null")
                                        {
                                            // The dynamic access expects a "jo" object holding
                                            // "JO_Ref_No"; if either is absent the call throws,
                                            // the catch below runs and jo falls back to "N/A".
                                            dynamic dataObj = JObject.Parse(jsonString);
                                            jo = dataObj.jo.JO_Ref_No.ToString();
                                        }
                                        else
                                        {
                                            jo = prItems[i]["jo_id"].ToString();
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                jo = "N/A";
                            }
                            // status is the PR item's own status, shown only on rows for items
                            // without PPD entries; method stays empty on those rows.
                            string status = prItems[i]["pr_item_status"].ToString();
                            string method = "";

                            // Every item that passed the department filter makes this request; a
                            // non-success status adds no row for that item at all.
                            response = await global.client.GetAsync("PPD/Per_PR_Item?pr_item_id=" + prItems[i]["id"].ToString());
                            if (response.IsSuccessStatusCode)
                            {
                                jsonString = await response.Content.ReadAsStringAsync();
                                // No PPD entries means at most one row for the item, built from
                                // replenish_qty with 15 values and no supplier. Items with entries
                                // get one row per kept entry, with 16 values ending in supplier.
                                if (jsonString == "[]")
                                {
                                    // Administrators get the row whatever the item's status, so
                                    // only the department filter applies to them.
                                    if (global.access == "Administrator")
                                    {
                                        dt.Rows.Add(
                                            prItems[i]["pr_id"],
                                            prItems[i]["pr_no"],
                                            prItems[i]["srs_no"],
                                            deptCode,
                                            jo,
                                            status,
                                            prItems[i]["item_code"],
                                            prItems[i]["item_description"],
                                            prItems[i]["replenish_qty"],
                                            "",
                                            prItems[i]["uom"],
                                            method,
                                            "",
                                            prItems[i]["purpose"],
                                            prItems[i]["id"]);
                                    }
                                    else
                                    {
                                        // For users holding pr_initial or pr_approved, some
                                        // statuses are hidden. PR Created, PR Noted, For Revision
                                        // and PR Declined are always hidden, and PR Reviewed is
                                        // hidden unless pr_initial is set.
                                        if(pr_initial == true || pr_approved == true)
                                        {
                                            // The empty block is the skip: a matching status adds
                                            // no row. Example: with only pr_approved set, a PR
                                            // Reviewed item is skipped; with pr_initial set, it
                                            // falls through and is shown.
                                            if (prItems[i]["pr_item_status"].ToString() == "PR Created" ||
                                            prItems[i]["pr_item_status"].ToString() == "PR Noted" ||
                                            prItems[i]["pr_item_status"].ToString() == "For Revision" ||
                                            prItems[i]["pr_item_status"].ToString() == "PR Declined" || 
                                            (prItems[i]["pr_item_status"].ToString() == "PR Reviewed" && pr_initial != true))
                                            {
                                                
                                            }
                                            else
                                            {
                                                // Both branches add the same row, so any status that
                                                // reaches this point is shown.
                                                if (pr_initial == true && prItems[i]["pr_item_status"].ToString() == "PR Reviewed")
                                                {
                                                    dt.Rows.Add(
                                                        prItems[i]["pr_id"],
                                                        prItems[i]["pr_no"],
                                                        prItems[i]["srs_no"],
                                                        deptCode,
                                                        jo,
                                                        status,
                                                        prItems[i]["item_code"],
                                                        prItems[i]["item_description"],
                                                        prItems[i]["replenish_qty"],
                                                        "",
                                                        prItems[i]["uom"],
                                                        method,
                                                        "",
                                                        prItems[i]["purpose"],
                                                        prItems[i]["id"]);
                                                }
                                                else
                                                {
                                                    dt.Rows.Add(
                                                        prItems[i]["pr_id"],
                                                        prItems[i]["pr_no"],
                                                        prItems[i]["srs_no"],
                                                        deptCode,
                                                        jo,
                                                        status,
                                                        prItems[i]["item_code"],
                                                        prItems[i]["item_description"],
                                                        prItems[i]["replenish_qty"],
                                                        "",
                                                        prItems[i]["uom"],
                                                        method,
                                                        "",
                                                        prItems[i]["purpose"],
                                                        prItems[i]["id"]);
                                                }
                                                
                                            }
                                        }
                                        else
                                        {
                                            // A user with neither pr_initial nor pr_approved sees
                                            // the item whatever its status.
                                            dt.Rows.Add(
                                                prItems[i]["pr_id"],
                                                prItems[i]["pr_no"],
                                                prItems[i]["srs_no"],
                                                deptCode,
                                                jo,
                                                status,
                                                prItems[i]["item_code"],
                                                prItems[i]["item_description"],
                                                prItems[i]["replenish_qty"],
                                                "",
                                                prItems[i]["uom"],
                                                method,
                                                "",
                                                prItems[i]["purpose"],
                                                prItems[i]["id"]);
                                        }
                                    } 
                                }
                                else
                                {
                                    // Each PPD entry becomes its own row, so one PR item can
                                    // appear several times with different quantities, methods,
                                    // po_pcf values and suppliers.
                                    JArray ppdItems = JArray.Parse(jsonString); //Convert string to JSON Array
                                    for (int x = 0; x < ppdItems.Count; x++)
                                    {
                                        // An entry is dropped only when pcf_status is Cancelled
                                        // and po_pcf differs from pcf_entry. Example: Cancelled
                                        // with po_pcf "A" and pcf_entry "B" is dropped, Cancelled
                                        // with both "A" is kept, and any entry not Cancelled is
                                        // kept.
                                        if (ppdItems[x]["pcf_status"].ToString() == "Cancelled" && ppdItems[x]["po_pcf"].ToString() != ppdItems[x]["pcf_entry"].ToString())
                                        { }
                                        else
                                        {
                                            // stat replaces the item-level status for these rows,
                                            // so the grid shows the entry's progress rather than
                                            // the PR item's.
                                            string stat = "";
                                            // ppd_status is shown when the entry's pr_item_status
                                            // is Pending or Staggered, or when the PR item itself
                                            // is Initially Closed; otherwise the entry's
                                            // pr_item_status is shown. Example: an entry marked
                                            // Staggered with ppd_status "X" displays "X".
                                            if (ppdItems[x]["pr_item_status"].ToString() == "Pending" ||
                                                ppdItems[x]["pr_item_status"].ToString() == "Staggered" ||
                                                prItems[i]["pr_item_status"].ToString() == "Initially Closed")
                                            {
                                                stat = ppdItems[x]["ppd_status"].ToString();
                                            }
                                            else
                                            {
                                                stat = ppdItems[x]["pr_item_status"].ToString();
                                            }

                                            // Administrators get every kept entry, with no status
                                            // check.
                                            if (global.access == "Administrator")
                                            {
                                                dt.Rows.Add(
                                                prItems[i]["pr_id"],
                                                prItems[i]["pr_no"],
                                                prItems[i]["srs_no"],
                                                deptCode,
                                                jo,
                                                stat,
                                                prItems[i]["item_code"],
                                                prItems[i]["item_description"],
                                                ppdItems[x]["ppd_qty"],
                                                "",
                                                prItems[i]["uom"],
                                                ppdItems[x]["method"],
                                                ppdItems[x]["po_pcf"],
                                                prItems[i]["purpose"],
                                                prItems[i]["id"], ppdItems[x]["supplier"]);
                                            }
                                            else
                                            {
                                                // The visibility rules match the no-entry case, but
                                                // they test the PR item's own pr_item_status, not
                                                // stat. A hidden item therefore hides all its
                                                // entries, whatever each entry's status.
                                                if (pr_initial == true || pr_approved == true)
                                                {
                                                    // The empty block is the skip for early statuses,
                                                    // and for PR Reviewed when pr_initial is not set.
                                                    if (prItems[i]["pr_item_status"].ToString() == "PR Created" ||
                                                    prItems[i]["pr_item_status"].ToString() == "PR Noted" ||
                                                    prItems[i]["pr_item_status"].ToString() == "For Revision" ||
                                                    prItems[i]["pr_item_status"].ToString() == "PR Declined" || 
                                                    (prItems[i]["pr_item_status"].ToString() == "PR Reviewed" && pr_initial != true))
                                                    {
                                                        
                                                    }
                                                    else
                                                    {
                                                        // Both branches add the same row, so every entry
                                                        // reaching here is shown.
                                                        if(pr_initial == true && prItems[i]["pr_item_status"].ToString() == "PR Reviewed")
                                                        {
                                                            dt.Rows.Add(
                                                            prItems[i]["pr_id"],
                                                            prItems[i]["pr_no"],
                                                            prItems[i]["srs_no"],
                                                            deptCode,
                                                            jo,
                                                            stat,
                                                            prItems[i]["item_code"],
                                                            prItems[i]["item_description"],
                                                            ppdItems[x]["ppd_qty"],
                                                            "",
                                                            prItems[i]["uom"],
                                                            ppdItems[x]["method"],
                                                            ppdItems[x]["po_pcf"],
                                                            prItems[i]["purpose"],
                                                            prItems[i]["id"], ppdItems[x]["supplier"]);
                                                        }
                                                        else
                                                        {
                                                            dt.Rows.Add(
                                                            prItems[i]["pr_id"],
                                                            prItems[i]["pr_no"],
                                                            prItems[i]["srs_no"],
                                                            deptCode,
                                                            jo,
                                                            stat,
                                                            prItems[i]["item_code"],
                                                            prItems[i]["item_description"],
                                                            ppdItems[x]["ppd_qty"],
                                                            "",
                                                            prItems[i]["uom"],
                                                            ppdItems[x]["method"],
                                                            ppdItems[x]["po_pcf"],
                                                            prItems[i]["purpose"],
                                                            prItems[i]["id"], ppdItems[x]["supplier"]);
                                                        }
                                                        
                                                    }
                                                }
                                                else
                                                {
                                                    // With neither flag set, every kept entry is shown.
                                                    dt.Rows.Add(
                                                    prItems[i]["pr_id"],
                                                    prItems[i]["pr_no"],
                                                    prItems[i]["srs_no"],
                                                    deptCode,
                                                    jo,
                                                    stat,
                                                    prItems[i]["item_code"],
                                                    prItems[i]["item_description"],
                                                    ppdItems[x]["ppd_qty"],
                                                    "",
                                                    prItems[i]["uom"],
                                                    ppdItems[x]["method"],
                                                    ppdItems[x]["po_pcf"],
                                                    prItems[i]["purpose"],
                                                    prItems[i]["id"], ppdItems[x]["supplier"]);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        // The grid is rebound once per PR item, inside the loop, so after the last
                        // item it shows the full dt. It isn't reached when the list body is "[]".
                        gridControl1.DataSource = dt;
                    }
                } 
            }
            }
            catch (Exception ex)
            {
                // Any failure outside the job-order lookup ends the refresh early, such as a
                // network error, a parse error or a missing JSON key read with ToString. Rows
                // already added stay in dt.
                MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // finally always runs, so both forms are re-enabled after success, early exit on a
                // non-success status, or an error.
                frm1.Enabled = true;
                this.Enabled = true;
            }
        }
    }
}
