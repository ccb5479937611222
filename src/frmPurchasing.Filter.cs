/*
 * Fills the purchasing grid's table `dt` for the selected `status` by querying the REST API
 * through `global.client`, then binds `dt` to `gridControl1`. For the PR-stage statuses it fetches
 * PR items, branch-wide or for the user's department depending on `pr_all`. For each item it then
 * looks up a job-order reference and the item's PPD entries, adding one row per entry, or one row
 * when there are none. For any other status it fetches PPD entries directly and filters them by
 * department on the client. While the requests are in flight, the form and `frm1` are disabled and
 * an exception is shown in a message box. An Initially Closed PO that SAP no longer returns has
 * its status written back with a PUT.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Data.Common;
using System.Data;

namespace DalteVel
{
    public partial class frmPurchasing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Because the method is async void, callers cannot await it; exceptions from the body are
        /// handled by the catch below rather than propagated.
        /// </summary>
        private async void Filter_View()
        {
            try
            {
                // Both forms stay disabled across every awaited request so the user cannot start
                // another filter midway; the finally block re-enables them even when a request or
                // parse fails.
                this.Enabled = false;
                frm1.Enabled = false;
                // Only these eight statuses take the PR-item path; every other status, including
                // the PPD-level ones, goes to the PPD/Filter branch below.
                if (status == "PR Created" || status == "PR Noted" || status == "PR Declined" || status == "PR Acknowledged" || status == "PR Reviewed" || status =="PR Initial Approved" || status =="For Revision" || status=="HO For Approval")
                {
                    string url="";
                    if(pr_all)
                    {
                        url = "PRItems/Filter?branch=" + global.branch + "&status=" + status;
                    }
                    else
                    {
                        url = "PRItems/Filter_Dept?branch=" + global.branch + "&dept_code=" + global.deptcode + "&status=" + status;
                    }
                    HttpResponseMessage response = await global.client.GetAsync(url);
                    // A non-success response leaves `dt` and the grid exactly as they were, with
                    // no message to the user.
                    if (response.IsSuccessStatusCode)
                    {
                        var content = await response.Content.ReadAsStringAsync();

                        // The check is a literal comparison, so only an exact "[]" clears the grid
                        // and draws the empty-state text; an empty array with whitespace is parsed
                        // instead and produces zero rows.
                        if(content == "[]")
                        {
                            dt.Rows.Clear();
                            CustomDrawEmptyForeground(gridControl1, gridView1);
                        }
                        else
                        {
                        var pr_items = JArray.Parse(content);
                        dt.Rows.Clear();
                        // Sorting uses the default string comparer on `srs_no`, so values order as
                        // text: "10" sorts before "9".
                        pr_items = new JArray(pr_items.OrderBy(obj => (string)obj["srs_no"]));
                        for (int i = 0; i < pr_items.Count; i++)
                        {
                            // A missing field makes the indexer return null and ToString throw;
                            // outside the inner try, that aborts the whole fill and leaves the
                            // rows added so far in `dt`.
                            string department = pr_items[i]["dept_code"].ToString();

                            string jo_ref_no = "N/A";
                            // A failure while resolving the job order does not abort the fill; the
                            // row simply shows "N/A". If the request succeeds but returns "[]" or
                            // "null", the raw `jo_id` is shown instead.
                            try
                            {
                                if (pr_items[i]["jo_id"].ToString() != "N/A" && !String.IsNullOrEmpty(pr_items[i]["jo_id"].ToString()))
                                {
                                    // The outer `response` and `content` variables are reused
                                    // here; the PR item list was already parsed, so overwriting
                                    // them is harmless.
                                    response = await global.client.GetAsync("JobOrder/PerID?id=" + pr_items[i]["jo_id"].ToString());
                                    if (response.IsSuccessStatusCode)
                                    {
                                        content = await response.Content.ReadAsStringAsync();
                                        if (content == "[]" || content == "null")
                                            jo_ref_no = pr_items[i]["jo_id"].ToString();
                                        else
                                        {
                                            var job_order = JObject.Parse(content);
                                            jo_ref_no = job_order["jo"]["JO_Ref_No"].ToString();
                                        }

                                    }
                                        
                                }
                                
                            }
                            catch (Exception)
                            {
                                jo_ref_no = "N/A";
                            }
                            string pr_item_status = pr_items[i]["pr_item_status"].ToString();

                            string method = "";
                            // PPD entries are fetched with one sequential request per PR item, so
                            // the fill time grows with the number of items.
                            response = await global.client.GetAsync("PPD/Per_PR_Item?pr_item_id=" + pr_items[i]["id"].ToString());
                            if (response.IsSuccessStatusCode)
                            {
                                content = await response.Content.ReadAsStringAsync();
                                // With no PPD entries, a single row is added using the PR's
                                // `replenish_qty`, an empty method and an empty `po_pcf`. The
                                // trailing supplier value is not passed, so that column keeps its
                                // default.
                                if (content == "[]")
                                {
                                    // Administrators get a row for every PR item, whatever their
                                    // flags.
                                    if(global.access == "Administrator")
                                    {
                                        dt.Rows.Add(pr_items[i]["pr_id"], pr_items[i]["pr_no"], pr_items[i]["srs_no"], department, jo_ref_no, pr_item_status, pr_items[i]["item_code"], pr_items[i]["item_description"], pr_items[i]["replenish_qty"], "", pr_items[i]["uom"], method, "", pr_items[i]["purpose"], pr_items[i]["id"]);
                                    }
                                    else
                                    {
                                        //for IM and RA (must not display PR Initially Approved transaction status)
                                        if (pr_initial || pr_approved)
                                        {
                                            // When this condition holds, the item gets no row. "PR
                                            // Reviewed" is hidden only when `pr_initial` is set.
                                            // For example, with `pr_initial` false, `pr_approved`
                                            // true and status "PR Reviewed", this test fails, the
                                            // next one passes and a row is added.
                                            if (pr_item_status == "PR Created" || pr_item_status == "PR Noted" || pr_item_status == "PR Acknowledged" || pr_item_status == "For Revision" || pr_item_status == "PR Declined" || (pr_item_status == "PR Reviewed" && pr_initial))
                                            {

                                            }else if(pr_initial == false &&  pr_item_status =="PR Reviewed")
                                            {
                                                 dt.Rows.Add(pr_items[i]["pr_id"], pr_items[i]["pr_no"], pr_items[i]["srs_no"], department, jo_ref_no, pr_item_status, pr_items[i]["item_code"], pr_items[i]["item_description"], pr_items[i]["replenish_qty"], "", pr_items[i]["uom"], method, "", pr_items[i]["purpose"], pr_items[i]["id"]);
                                            }
                                            else
                                            {
                                                dt.Rows.Add(pr_items[i]["pr_id"], pr_items[i]["pr_no"], pr_items[i]["srs_no"], department, jo_ref_no, pr_item_status, pr_items[i]["item_code"], pr_items[i]["item_description"], pr_items[i]["replenish_qty"], "", pr_items[i]["uom"], method, "", pr_items[i]["purpose"], pr_items[i]["id"]);
                                            }
                                        }
                                        else
                                        {
                                            // Non-administrators with neither `pr_initial` nor
                                            // `pr_approved` see every PR item.
                                            dt.Rows.Add(pr_items[i]["pr_id"], pr_items[i]["pr_no"], pr_items[i]["srs_no"], department, jo_ref_no, pr_item_status, pr_items[i]["item_code"], pr_items[i]["item_description"], pr_items[i]["replenish_qty"], "", pr_items[i]["uom"], method, "", pr_items[i]["purpose"], pr_items[i]["id"]);
                                        }
                                    }
                                   
                                }
                                else
                                {
                                    // Each PPD entry becomes its own row. It carries `ppd_qty`
                                    // instead of the PR's `replenish_qty`, plus the entry's
                                    // method, `po_pcf` and supplier, so one PR item can appear on
                                    // several rows.
                                    JArray ppd_items = JArray.Parse(content);
                                    for (int j = 0; j < ppd_items.Count; j++)
                                    {
                                        // Skip entries whose mapped PO/PCF is cancelled
                                        if (ppd_items[j]["pcf_status"].ToString() == "Cancelled" && ppd_items[j]["po_pcf"].ToString() != ppd_items[j]["pcf_entry"].ToString())
                                        {
                                            continue;
                                        }
                                        string ppd_status = "";

                                        // For Pending, Staggered and Initially Closed entries, the
                                        // more specific `ppd_status` is displayed; otherwise the
                                        // entry's own `pr_item_status` is displayed. For example,
                                        // `pr_item_status` "Staggered" with `ppd_status`
                                        // "Initially Closed" displays "Initially Closed" and
                                        // triggers the SAP check below.
                                        if (ppd_items[j]["pr_item_status"].ToString() == "Pending" || ppd_items[j]["pr_item_status"].ToString() == "Staggered" || ppd_items[j]["pr_item_status"].ToString() == "Initially Closed")
                                        {
                                            ppd_status = ppd_items[j]["ppd_status"].ToString();
                                        }
                                        else
                                        {
                                            ppd_status = ppd_items[j]["pr_item_status"].ToString();
                                        }


                                        //Update Initially Closed PO when it is no longer found in SAP
                                        if ((ppd_status == "Initially Closed" && ppd_items[j]["method"].ToString() == "PO") )
                                        {
                                            // The PO number is looked up through the separate
                                            // `global.sap_client`. A non-success reply skips the
                                            // update, and only a "[]" or "null" body sends the
                                            // PUT.
                                            HttpResponseMessage response_sap = await global.sap_client.GetAsync("api/PO/" + ppd_items[j]["po_pcf"].ToString());
                                            if (response_sap.IsSuccessStatusCode)
                                            {
                                                var content_sap = await response_sap.Content.ReadAsStringAsync();
                                                if (content_sap == "[]" || content_sap == "null")
                                                {
                                                    var jobject = new JObject();
                                                    jobject.Add("status", ppd_status);
                                                    jobject.Add("po_pcf", ppd_items[j]["po_pcf"].ToString());
                                                    // The PUT result is not checked. The row below still
                                                    // shows the status computed above, so the grid
                                                    // reflects the data as it was read, not as it was
                                                    // written.
                                                    await global.client.PutAsJsonAsync("PPD/Status?pr_item_id=" + pr_items[i]["id"] + "&method=" + ppd_items[j]["method"], jobject);
                                                }
                                                
                                            }
                                            
                                        }

                                        // As in the no-PPD case, administrators get a row for
                                        // every entry.
                                        if (global.access == "Administrator")
                                        {
                                            dt.Rows.Add(pr_items[i]["pr_id"], pr_items[i]["pr_no"], pr_items[i]["srs_no"], department, jo_ref_no, ppd_status, pr_items[i]["item_code"], pr_items[i]["item_description"], ppd_items[j]["ppd_qty"], "", pr_items[i]["uom"], ppd_items[j]["method"].ToString(), ppd_items[j]["po_pcf"].ToString(), pr_items[i]["purpose"], pr_items[i]["id"], ppd_items[j]["supplier"].ToString());
                                        }
                                        else
                                        {
                                            //for IM and RA (must not display PR Initially Approved transaction status)
                                            if (pr_initial || pr_approved)
                                            {
                                                // These tests use the PR item's `pr_item_status`,
                                                // not `ppd_status`. When `pr_approved` is true, a
                                                // row is always added by one of the last two
                                                // branches. With only `pr_initial` set, rows appear
                                                // only for "PR Reviewed" items in the first branch
                                                // named; otherwise the entry is dropped.
                                                if (pr_initial && pr_item_status == "PR Reviewed" && global.branch == "Calaca")
                                                {
                                                    dt.Rows.Add(pr_items[i]["pr_id"], pr_items[i]["pr_no"], pr_items[i]["srs_no"], department, jo_ref_no, ppd_status, pr_items[i]["item_code"], pr_items[i]["item_description"], ppd_items[j]["ppd_qty"], "", pr_items[i]["uom"], ppd_items[j]["method"].ToString(), ppd_items[j]["po_pcf"].ToString(), pr_items[i]["purpose"], pr_items[i]["id"], ppd_items[j]["supplier"].ToString());
                                                }
                                                else if (pr_approved && pr_item_status =="Reviewed" && global.branch == "Calamba")
                                                {
                                                    dt.Rows.Add(pr_items[i]["pr_id"], pr_items[i]["pr_no"], pr_items[i]["srs_no"], department, jo_ref_no, ppd_status, pr_items[i]["item_code"], pr_items[i]["item_description"], ppd_items[j]["ppd_qty"], "", pr_items[i]["uom"], ppd_items[j]["method"].ToString(), ppd_items[j]["po_pcf"].ToString(), pr_items[i]["purpose"], pr_items[i]["id"], ppd_items[j]["supplier"].ToString());
                                                }
                                                else if(pr_approved)
                                                {
                                                    dt.Rows.Add(pr_items[i]["pr_id"], pr_items[i]["pr_no"], pr_items[i]["srs_no"], department, jo_ref_no, ppd_status, pr_items[i]["item_code"], pr_items[i]["item_description"], ppd_items[j]["ppd_qty"], "", pr_items[i]["uom"], ppd_items[j]["method"].ToString(), ppd_items[j]["po_pcf"].ToString(), pr_items[i]["purpose"], pr_items[i]["id"], ppd_items[j]["supplier"].ToString());
                                                }
                                            }
                                            else
                                            {
                                                // Users with neither flag see every non-skipped
                                                // entry.
                                                dt.Rows.Add(pr_items[i]["pr_id"], pr_items[i]["pr_no"], pr_items[i]["srs_no"], department, jo_ref_no, ppd_status, pr_items[i]["item_code"], pr_items[i]["item_description"], ppd_items[j]["ppd_qty"], "", pr_items[i]["uom"], ppd_items[j]["method"].ToString(), ppd_items[j]["po_pcf"].ToString(), pr_items[i]["purpose"], pr_items[i]["id"], ppd_items[j]["supplier"].ToString());
                                            }
                                        }

                                       
                                    }
                                    
                                }
                            }

                        }

                        // `dt` is rebound only after every item and entry has been processed, so
                        // the grid updates once per fill.
                        gridControl1.DataSource = dt;
                        }

                    }
                }
                else
                {
                    //replenish data link to Replenish Tool
                   
                    HttpResponseMessage response = await global.client.GetAsync("PPD/Filter?branch=" + global.branch + "&status=" + status);
                    // As in the PR path, a failed request leaves the grid unchanged.
                    if (response.IsSuccessStatusCode)
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        if(content == "[]")
                        {
                            dt.Rows.Clear();
                            CustomDrawEmptyForeground(gridControl1, gridView1);
                        }
                        else
                        {
                        // These entries already carry the PR fields (`pr_no`, `item_code`,
                        // `purpose`, and so on), so no per-item PR request is needed here.
                        var ppd_items = JArray.Parse(content);
                        
                        dt.Rows.Clear();

                        // This uses the same text ordering on `srs_no` as the PR path.
                        ppd_items = new JArray(ppd_items.OrderBy(obj => (string)obj["srs_no"]));
                        for (int i = 0; i < ppd_items.Count; i++)
                        {
                            // Skip entries whose mapped PO/PCF is cancelled
                            if (ppd_items[i]["pcf_status"].ToString() == "Cancelled" && ppd_items[i]["po_pcf"].ToString() != ppd_items[i]["pcf_entry"].ToString())
                            {
                                continue;
                            }
                            string department = ppd_items[i]["dept_code"].ToString();
                            // Department filtering happens here on the client, because the request
                            // carries only branch and status; `pr_all` shows every department.
                            if (ppd_items[i]["dept_code"].ToString() == global.deptcode || pr_all)
                            {
                                
                            // The raw `jo_id` is the default, so "N/A" or an empty value is
                            // displayed as it is.
                            string jo_ref_no = ppd_items[i]["jo_id"].ToString();
                            if (!ppd_items[i]["jo_id"].ToString().Equals("N/A") && !String.IsNullOrEmpty(ppd_items[i]["jo_id"].ToString()))
                            {
                                // Unlike the PR path, this lookup has no inner try, so a request
                                // or parse failure aborts the whole fill through the outer catch.
                                response = await global.client.GetAsync("JobOrder/PerID?id=" + ppd_items[i]["jo_id"].ToString());
                                if (response.IsSuccessStatusCode)
                                {
                                    content = await response.Content.ReadAsStringAsync();
                                    if (content == "[]" || content == "null")
                                        jo_ref_no = ppd_items[i]["jo_id"].ToString();
                                else
                                {
                                    var job_order = JObject.Parse(content);
                                    jo_ref_no = job_order["jo"]["JO_Ref_No"].ToString();
                                }
                                }

                            }

                            string ppd_status = "";
                            // This follows the same status rule as the PR path: Pending, Staggered
                            // and Initially Closed defer to `ppd_status`.
                            if (ppd_items[i]["pr_item_status"].ToString() == "Pending" || ppd_items[i]["pr_item_status"].ToString() == "Staggered" || ppd_items[i]["pr_item_status"].ToString() == "Initially Closed")
                            {
                                ppd_status = ppd_items[i]["ppd_status"].ToString();
                            }
                            else
                            {
                                ppd_status = ppd_items[i]["pr_item_status"].ToString();
                            }
                            // This path shows `replenish_qty` rather than `ppd_qty`, and it passes
                            // method and supplier as JSON tokens instead of strings.
                            dt.Rows.Add(ppd_items[i]["pr_id"], ppd_items[i]["pr_no"], ppd_items[i]["srs_no"], department, jo_ref_no, ppd_status, ppd_items[i]["item_code"], ppd_items[i]["item_description"], ppd_items[i]["replenish_qty"], "", ppd_items[i]["uom"], ppd_items[i]["method"], ppd_items[i]["po_pcf"].ToString(), ppd_items[i]["purpose"], ppd_items[i]["id"],ppd_items[i]["supplier"]);
                            }

                        }
                        gridControl1.DataSource = dt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. `dt` may already be cleared or partly
                // refilled at this point.
                MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs after success, an early non-success return or an exception, so the
                // forms are never left disabled.
                this.Enabled = true;
                frm1.Enabled = true;
            }

        }
    }
}
