/*
 * Sets up the purchasing screen. It attaches count badges to toolbar items and uses the user's
 * access to choose which toolbar items appear and which permission flags are raised. It then reads
 * pending counts and purchase-request items from a web API. The flags are set before any request
 * is sent because they feed the notification query and the row filter further down. Item rows go
 * into a table whose columns copy the grid's field names, and that table is bound to the grid only
 * after every item has been processed. While this runs, the form is disabled behind a wait form,
 * and the finally block undoes both on every exit.
 */
namespace DalteVel
{
    using DevExpress.Utils.VisualEffects;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Net.Http;
    using System.Windows.Forms;

    public partial class frmPurchasing : XtraForm
    {
        /// <summary>
        /// As an async void event handler, this method cannot pass exceptions to its caller, so the
        /// outer try turns any network, parsing or indexing failure into an error message box. Each
        /// await resumes on the UI thread, which is why badges, captions and the grid can be
        /// updated directly between requests.
        /// </summary>
        private async void frmPurchasing_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait form is shown and both this form and frm1 are disabled before the first
                // await, so the user cannot act on a half-loaded screen. The finally block
                // reverses all three steps, including after an early return.
                this.splashScreenManager1.ShowWaitForm();
                base.Enabled = false;
                this.frm1.Enabled = false;
                // Each badge is created, registered with the adorner manager, styled and pinned to
                // one toolbar item. It is stored on notificationBadge so the count logic below can
                // set its text and visibility.
                notificationBadge.badge4 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge4);
                notificationBadge.badge4.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge4.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge4.TargetElement = this.barButtonItem1;
                notificationBadge.badge6 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge6);
                notificationBadge.badge6.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge6.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge6.TargetElement = this.barButtonItem3;
                notificationBadge.badge7 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge7);
                notificationBadge.badge7.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge7.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge7.TargetElement = this.barButtonItem4;
                notificationBadge.badge8 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge8);
                notificationBadge.badge8.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge8.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge8.TargetElement = this.barButtonItem5;
                notificationBadge.badge10 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge10);
                notificationBadge.badge10.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge10.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge10.TargetElement = this.barButtonItem9;
                notificationBadge.badge11 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge11);
                notificationBadge.badge11.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge11.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge11.TargetElement = this.barButtonItem10;
                notificationBadge.badge12 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge12);
                notificationBadge.badge12.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge12.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge12.TargetElement = this.barButtonItem11;
                notificationBadge.badge13 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge13);
                notificationBadge.badge13.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge13.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge13.TargetElement = this.barSubItem1;
                notificationBadge.badge14 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge14);
                notificationBadge.badge14.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge14.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge14.TargetElement = this.barButtonItem15;
                // This badge carries the "For Noted" count on barButtonItem22, the item that the
                // "PR Noted" access reveals together with pr_noted.
                notificationBadge.badge_for_noted = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge_for_noted);
                notificationBadge.badge_for_noted.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge_for_noted.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge_for_noted.TargetElement = this.barButtonItem22;
                // This badge shows the "For HO" count on barButtonItem27, the item tied to "PR HO
                // Approval" access.
                notificationBadge.badge18 = new Badge();
                this.adornerUIManager1.Elements.Add(notificationBadge.badge18);
                notificationBadge.badge18.Properties.PaintStyle = BadgePaintStyle.Critical;
                notificationBadge.badge18.Properties.Location = ContentAlignment.TopRight;
                notificationBadge.badge18.TargetElement = this.barButtonItem27;
                // These flags are cleared before the access check so that only the permissions
                // found below are raised.
                this.pcf_no = "";
                this.pr_noted = false;
                this.pr_acknowledged = false;
                this.pr_approved = false;
                this.pr_review = false;
                this.pr_po = false;
                this.pr_pcf = false;
                // Administrators get every toolbar item shown plus the flags used later. Setting
                // pr_all makes the notification query and the item loop cover all departments
                // instead of only the user's own.
                if (global.access == "Administrator")
                {
                    this.barButtonItem1.Visibility = BarItemVisibility.Always;
                    this.pr_noted = true;
                    this.barButtonItem22.Visibility = BarItemVisibility.Always;
                    this.pr_acknowledged = true;
                    this.barButtonItem3.Visibility = BarItemVisibility.Always;
                    this.barButtonItem10.Visibility = BarItemVisibility.Always;
                    this.barButtonItem11.Visibility = BarItemVisibility.Always;
                    this.barButtonItem9.Visibility = BarItemVisibility.Always;
                    this.pr_review = true;
                    this.barButtonItem4.Visibility = BarItemVisibility.Always;
                    this.pr_approved = true;
                    this.barButtonItem5.Visibility = BarItemVisibility.Always;
                    this.barButtonItem15.Visibility = BarItemVisibility.Always;
                    this.barButtonItem27.Visibility = BarItemVisibility.Always;
                    this.barSubItem1.Visibility = BarItemVisibility.Always;
                    this.pr_all = true;
                    this.pr_pcf = true;
                    this.pr_po = true;
                }
                else
                {
                    // For other users, each access_list entry is compared with every permission
                    // name, so several entries give the union of their items and flags. Unknown or
                    // repeated entries change nothing. An empty list leaves every item at its
                    // existing visibility and raises no flag.
                    int i;
                    for (i = 0; i < global.access_list.Count; i++)
                    {
                        if (global.access_list[i] == "PR Creation")
                        {
                            this.barButtonItem1.Visibility = BarItemVisibility.Always;
                        }
                        if (global.access_list[i] == "PR Noted")
                        {
                            this.pr_noted = true;
                            this.barButtonItem22.Visibility = BarItemVisibility.Always;
                        }
                        if (global.access_list[i] == "PR Acknowledged")
                        {
                            this.pr_acknowledged = true;
                            this.barButtonItem3.Visibility = BarItemVisibility.Always;
                        }
                        if (global.access_list[i] == "PR Revision")
                        {
                            this.pr_revise = true;
                            this.barButtonItem10.Visibility = BarItemVisibility.Always;
                        }
                        if (global.access_list[i] == "PR Declined")
                        {
                            this.barButtonItem11.Visibility = BarItemVisibility.Always;
                        }
                        if (global.access_list[i] == "PR Review")
                        {
                            this.barButtonItem9.Visibility = BarItemVisibility.Always;
                            this.pr_review = true;
                        }
                        // Initial approval reveals barButtonItem4 but raises pr_initial, not
                        // pr_approved. The row filter treats these two flags differently for
                        // reviewed items.
                        if (global.access_list[i] == "PR Initial Approved")
                        {
                            this.barButtonItem4.Visibility = BarItemVisibility.Always;
                            this.pr_initial = true;
                        }
                        if (global.access_list[i] == "PR For Approval")
                        {
                            this.barButtonItem5.Visibility = BarItemVisibility.Always;
                            this.pr_approved = true;
                        }
                        if (global.access_list[i] == "PR HO Approval")
                        {
                            this.barButtonItem27.Visibility = BarItemVisibility.Always;
                            this.ho_approval = true;
                        }
                        if (global.access_list[i] == "PR For PO")
                        {
                            this.barButtonItem15.Visibility = BarItemVisibility.Always;
                            this.pr_po = true;
                        }
                        if (global.access_list[i] == "PR For PCF")
                        {
                            this.barSubItem1.Visibility = BarItemVisibility.Always;
                            this.pr_pcf = true;
                        }
                        // The last two permissions only raise flags. pr_all widens the department
                        // scope of both the notification request and the item loop.
                        if (global.access_list[i] == "PR All List")
                        {
                            this.pr_all = true;
                        }
                        if (global.access_list[i] == "PR Cancel")
                        {
                            this.pr_cancel = true;
                        }
                    }
                }
                // The table copies the field names of the first sixteen grid columns in order, so
                // the positional row arrays built below must list their values in that same order.
                // gridView1 needs at least sixteen columns, or the indexer throws and the load
                // ends in the error box.
                this.dt = new DataTable();
                this.dt.Columns.Add(this.gridView1.Columns[0].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[1].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[2].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[3].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[4].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[5].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[6].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[7].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[8].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[9].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[10].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[11].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[12].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[13].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[14].FieldName);
                this.dt.Columns.Add(this.gridView1.Columns[15].FieldName);
                // First request: pending counts per workflow stage for this branch and department,
                // with pr_all telling the server whether to count across departments. On a failed
                // status these badges keep their current state and the next request still runs.
                HttpResponseMessage response = await global.client.GetAsync("PRItems/Notification?branch=" + global.branch + "&deptcode=" + global.deptcode + "&pr_all=" + this.pr_all.ToString());
                if (response.IsSuccessStatusCode)
                {
                    JObject notification = JObject.Parse(await response.Content.ReadAsStringAsync());
                    // Each count is compared as text: "0" hides the badge, and any other value is
                    // shown unchanged as its label. A missing key gives a null token, so ToString
                    // throws and the whole load ends in the error box.
                    if (notification["For Noted"].ToString() == "0")
                    {
                        notificationBadge.badge_for_noted.Visible = false;
                    }
                    else
                    {
                        notificationBadge.badge_for_noted.Visible = true;
                        notificationBadge.badge_for_noted.Properties.Text = notification["For Noted"].ToString();
                    }
                    if (notification["For Acknowledged"].ToString() == "0")
                    {
                        notificationBadge.badge6.Visible = false;
                    }
                    else
                    {
                        notificationBadge.badge6.Visible = true;
                        notificationBadge.badge6.Properties.Text = notification["For Acknowledged"].ToString();
                    }
                    if (notification["For Review"].ToString() == "0")
                    {
                        notificationBadge.badge10.Visible = false;
                    }
                    else
                    {
                        notificationBadge.badge10.Visible = true;
                        notificationBadge.badge10.Properties.Text = notification["For Review"].ToString();
                    }
                    if (notification["PR Decline"].ToString() == "0")
                    {
                        notificationBadge.badge12.Visible = false;
                    }
                    else
                    {
                        notificationBadge.badge12.Visible = true;
                        notificationBadge.badge12.Properties.Text = notification["PR Decline"].ToString();
                    }
                    if (notification["For Revise"].ToString() == "0")
                    {
                        notificationBadge.badge11.Visible = false;
                    }
                    else
                    {
                        notificationBadge.badge11.Visible = true;
                        notificationBadge.badge11.Properties.Text = notification["For Revise"].ToString();
                    }
                    // One branch value uses two approval stages, putting "For Approved" on badge7
                    // and "For Approved1" on badge8. Every other branch hides badge7 and puts "For
                    // Approved" on badge8, so the same key lands on a different badge depending on
                    // the branch.
                    if (global.branch == "Calaca")
                    {
                        if (notification["For Approved"].ToString() == "0")
                        {
                            notificationBadge.badge7.Visible = false;
                        }
                        else
                        {
                            notificationBadge.badge7.Visible = true;
                            notificationBadge.badge7.Properties.Text = notification["For Approved"].ToString();
                        }
                        if (notification["For Approved1"].ToString() == "0")
                        {
                            notificationBadge.badge8.Visible = false;
                        }
                        else
                        {
                            notificationBadge.badge8.Visible = true;
                            notificationBadge.badge8.Properties.Text = notification["For Approved1"].ToString();
                        }
                    }
                    else
                    {
                        notificationBadge.badge7.Visible = false;
                        if (notification["For Approved"].ToString() == "0")
                        {
                            notificationBadge.badge8.Visible = false;
                        }
                        else
                        {
                            notificationBadge.badge8.Visible = true;
                            notificationBadge.badge8.Properties.Text = notification["For Approved"].ToString();
                        }
                    }
                    if (notification["For HO"].ToString() == "0")
                    {
                        notificationBadge.badge18.Visible = false;
                    }
                    else
                    {
                        notificationBadge.badge18.Visible = true;
                        notificationBadge.badge18.Properties.Text = notification["For HO"].ToString();
                    }
                }
                // Second request: purchasing counts filtered by branch only, not by department.
                // "PO" drives badge14 directly.
                response = await global.client.GetAsync("PPD/Notification?branch=" + global.branch);
                if (response.IsSuccessStatusCode)
                {
                    JObject ppdNotification = JObject.Parse(await response.Content.ReadAsStringAsync());
                    if (ppdNotification["PO"].ToString() == "0")
                    {
                        notificationBadge.badge14.Visible = false;
                    }
                    else
                    {
                        notificationBadge.badge14.Visible = true;
                        notificationBadge.badge14.Properties.Text = ppdNotification["PO"].ToString();
                    }
                    // The submenu badge sums three counts, and each nonzero count also goes into
                    // its own submenu caption. Example: PCF "2", for_liquidation "0" and
                    // pcf_declined "3" give a badge of 5, the create and declined captions gain
                    // "(2)" and "(3)", and the liquidation caption stays as it was. The badge is
                    // hidden only when all three counts are "0".
                    if ((ppdNotification["PCF"].ToString() == "0") && (ppdNotification["for_liquidation"].ToString() == "0") && (ppdNotification["pcf_declined"].ToString() == "0"))
                    {
                        notificationBadge.badge13.Visible = false;
                    }
                    else
                    {
                        // int.Parse throws on text that is not a whole number, and that error
                        // would end the load in the error box.
                        int pcfTotal = 0;
                        if (ppdNotification["PCF"].ToString() != "0")
                        {
                            this.barButtonItem16.Caption = "Create Request (" + ppdNotification["PCF"].ToString() + ")";
                            pcfTotal = int.Parse(ppdNotification["PCF"].ToString());
                        }
                        if (ppdNotification["for_liquidation"].ToString() != "0")
                        {
                            this.barButtonItem17.Caption = "Liquidation(" + ppdNotification["for_liquidation"].ToString() + ")";
                            pcfTotal += int.Parse(ppdNotification["for_liquidation"].ToString());
                        }
                        if (ppdNotification["pcf_declined"].ToString() != "0")
                        {
                            this.barButtonItem29.Caption = "Declined Request(" + ppdNotification["pcf_declined"].ToString() + ")";
                            pcfTotal += int.Parse(ppdNotification["pcf_declined"].ToString());
                        }
                        notificationBadge.badge13.Visible = true;
                        notificationBadge.badge13.Properties.Text = pcfTotal.ToString();
                    }
                }
                // Third request: items waiting for a purchase request in this branch and
                // department. An exact "[]" hides badge4 and sets notif_Count to 0. Any other body
                // is parsed as an array, and its element count goes to both the badge and
                // notif_Count.
                response = await global.client.GetAsync("SRSItem/For_PR?branch=" + global.branch + "&dept_code=" + global.deptcode);
                if (response.IsSuccessStatusCode)
                {
                    string srsContent = await response.Content.ReadAsStringAsync();
                    if (srsContent == "[]")
                    {
                        notificationBadge.badge4.Visible = false;
                        this.notif_Count = 0;
                    }
                    else
                    {
                        JArray srsItems = JArray.Parse(srsContent);
                        notificationBadge.badge4.Visible = true;
                        notificationBadge.badge4.Properties.Text = srsItems.Count.ToString();
                        this.notif_Count = srsItems.Count;
                    }
                }
                // Fourth request: the branch's request items. A failed status or an empty array
                // returns at once, so the grid is not rebound. The finally block still closes the
                // wait form and enables the form again.
                response = await global.client.GetAsync("PRItems/PRItem_List?branch=" + global.branch);
                if (!response.IsSuccessStatusCode)
                {
                    return;
                }
                string content = await response.Content.ReadAsStringAsync();
                if (content == "[]")
                {
                    return;
                }
                JArray prItems = JArray.Parse(content);
                // Each item can trigger up to three more requests in sequence (job order lookup,
                // purchasing data and an external PO check), so load time grows with the number of
                // items.
                for (int index = 0; index < prItems.Count; index++)
                {
                    JToken prItem = prItems[index];
                    string deptCode = prItem["dept_code"].ToString();
                    // Items from other departments are skipped unless pr_all is set.
                    if (!(prItem["dept_code"].ToString() == global.deptcode || this.pr_all))
                    {
                        continue;
                    }
                    // joRef starts as the raw jo_id. Empty text or "N/A" becomes "N/A", and a
                    // successful lookup replaces it with the job order's reference number. A
                    // failed status keeps the raw id. The inner catch handles any exception from
                    // the lookup, including a body without jo.JO_Ref_No, and falls back to the raw
                    // id, so one bad job order does not stop the loop.
                    string joRef = prItem["jo_id"].ToString();
                    try
                    {
                        if (prItem["jo_id"].ToString() == "N/A" || string.IsNullOrEmpty(prItem["jo_id"].ToString()))
                        {
                            joRef = "N/A";
                        }
                        else
                        {
                            response = await global.client.GetAsync("JobOrder/PerID?id=" + prItem["jo_id"].ToString());
                            if (response.IsSuccessStatusCode)
                            {
                                content = await response.Content.ReadAsStringAsync();
                                // Both "[]" and "null" are treated as not found, which keeps the
                                // raw id.
                                if (content == "[]" || content == "null")
                                {
                                    joRef = prItem["jo_id"].ToString();
                                }
                                else
                                {
                                    JObject jobOrder = JObject.Parse(content);
                                    joRef = jobOrder["jo"]["JO_Ref_No"].ToString();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        joRef = prItem["jo_id"].ToString();
                    }
                    string itemStatus = prItem["pr_item_status"].ToString();
                    string method = "";
                    // showItem decides whether this item produces rows. Administrators, and users
                    // with neither pr_initial nor pr_approved, see every item. Other users never
                    // see PR Created, PR Noted, PR Acknowledged, For Revision or PR Declined, and
                    // see PR Reviewed only with pr_initial. Example: a user holding only "PR For
                    // Approval" has pr_approved true and pr_initial false, so the last clause is
                    // false and a PR Reviewed item is hidden.
                    bool showItem = global.access == "Administrator"
                        || !(this.pr_initial || this.pr_approved)
                        || (itemStatus != "PR Created" && itemStatus != "PR Noted" && itemStatus != "PR Acknowledged" && itemStatus != "For Revision" && itemStatus != "PR Declined" && (itemStatus != "PR Reviewed" || this.pr_initial));
                    // On a failed status the item is skipped entirely and gets no row, even when
                    // showItem is true.
                    response = await global.client.GetAsync("PPD/Per_PR_Item?pr_item_id=" + prItem["id"].ToString());
                    if (!response.IsSuccessStatusCode)
                    {
                        continue;
                    }
                    content = await response.Content.ReadAsStringAsync();
                    // With no purchasing data, one row is added that uses the request's own status
                    // and replenish quantity, with blank method and reference values. The array
                    // holds fifteen values, so the sixteenth column, which carries the supplier in
                    // the other row shape, is left unset.
                    if (content == "[]")
                    {
                        if (showItem)
                        {
                            this.dt.Rows.Add(new object[] { prItem["pr_id"], prItem["pr_no"], prItem["srs_no"], deptCode, joRef, itemStatus, prItem["item_code"], prItem["item_description"], prItem["replenish_qty"], "", prItem["uom"], method, "", prItem["purpose"], prItem["id"] });
                        }
                        continue;
                    }
                    // With purchasing data, each entry becomes its own row, so one request item
                    // can appear as several rows.
                    JArray ppdItems = JArray.Parse(content);
                    for (int ppdIndex = 0; ppdIndex < ppdItems.Count; ppdIndex++)
                    {
                        JToken ppd = ppdItems[ppdIndex];
                        // A cancelled PCF entry is skipped when po_pcf differs from pcf_entry. A
                        // cancelled entry whose two values match still gets a row.
                        if (ppd["pcf_status"].ToString() == "Cancelled" && ppd["po_pcf"].ToString() != ppd["pcf_entry"].ToString())
                        {
                            continue;
                        }
                        string ppdStatus;
                        // While the entry's item status is Pending or Staggered, the row shows the
                        // purchasing status. Any other item status is shown as is.
                        if (ppd["pr_item_status"].ToString() == "Pending" || ppd["pr_item_status"].ToString() == "Staggered")
                        {
                            ppdStatus = ppd["ppd_status"].ToString();
                        }
                        else
                        {
                            ppdStatus = ppd["pr_item_status"].ToString();
                        }
                        // For an Initially Closed PO entry, the PO is looked up through
                        // global.sap_client. When that lookup succeeds but returns "[]" or "null",
                        // the current status and PO reference are sent back through global.client.
                        // The PUT's response is not read, and the row below still shows the status
                        // computed above.
                        if (ppdStatus == "Initially Closed" && ppd["method"].ToString() == "PO")
                        {
                            response = await global.sap_client.GetAsync("api/PO/" + ppd["po_pcf"].ToString());
                            if (response.IsSuccessStatusCode)
                            {
                                content = await response.Content.ReadAsStringAsync();
                                if (content == "[]" || content == "null")
                                {
                                    JObject statusUpdate = new JObject();
                                    statusUpdate.Add("status", ppdStatus);
                                    statusUpdate.Add("po_pcf", ppd["po_pcf"].ToString());
                                    await global.client.PutAsJsonAsync<JObject>("PPD/Status?pr_item_id=" + prItem["id"] + "&method=" + ppd["method"], statusUpdate);
                                }
                            }
                        }
                        // This row uses the entry's quantity, method and PO/PCF reference instead
                        // of the item's replenish quantity, and it adds the supplier as the
                        // sixteenth value.
                        if (showItem)
                        {
                            this.dt.Rows.Add(new object[] { prItem["pr_id"], prItem["pr_no"], prItem["srs_no"], deptCode, joRef, ppdStatus, prItem["item_code"], prItem["item_description"], ppd["ppd_qty"], "", prItem["uom"], ppd["method"].ToString(), ppd["po_pcf"].ToString(), prItem["purpose"], prItem["id"], ppd["supplier"].ToString() });
                        }
                    }
                }
                // The table is bound only after the loop ends, so the grid shows nothing new until
                // every item and all its requests are done.
                this.gridControl1.DataSource = this.dt;
            }
            catch (Exception ex)
            {
                // Any uncaught error shows its message under the application title. Rows added
                // before the error are never bound.
                MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs on success, early return and error alike, undoing the setup done
                // before the first request.
                this.splashScreenManager1.CloseWaitForm();
                base.Enabled = true;
                this.frm1.Enabled = true;
            }
        }
    }
}
