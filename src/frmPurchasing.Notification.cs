/*
 * Refreshes the purchasing form's notification badges from three web API calls and then reopens
 * the list that matches the current status. Each call uses the shared HTTP client with branch and
 * department query values, and each successful JSON reply sets badge visibility and text. Both
 * this form and frm1 stay disabled with a wait form shown until every request has finished or
 * failed. The finally block always re-enables them and then clicks the bar button chosen by the
 * status field, so the list view reloads after the counts change.
 */
using System;
using System.Net.Http;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using DalteVel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Navigation;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using System.Timers;
using System.Drawing.Printing;

namespace DalteVel
{
    public partial class frmPurchasing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Because it is async void, callers cannot await it; control returns to them at the first
        /// await while the forms stay disabled.
        /// </summary>
        private async void Notification()
        {
            splashScreenManager1.ShowWaitForm();
            frm1.Enabled = false;
            this.Enabled = false;

            try
            {
                // The pr_all flag is sent as its bool text, e.g. "True" or "False"; a non-success
                // status skips this block silently and leaves these badges as they were.
                var response = await global.client.GetAsync("PRItems/Notification?branch=" + global.branch + "&deptcode=" + global.deptcode + "&pr_all=" + pr_all.ToString());
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    var jObject = JObject.Parse(content);

                    // Each count is compared as text: "0" hides the badge, and any other value is
                    // shown as the badge text. A key missing from the reply throws here, and the
                    // catch below reports it.
                    if (jObject["For Noted"].ToString() == "0") { notificationBadge.badge_for_noted.Visible = false; }
                    else { notificationBadge.badge_for_noted.Visible = true; notificationBadge.badge_for_noted.Properties.Text = jObject["For Noted"].ToString(); }
                    if (jObject["For Acknowledged"].ToString() == "0") { notificationBadge.badge6.Visible = false; }
                    else { notificationBadge.badge6.Visible = true; notificationBadge.badge6.Properties.Text = jObject["For Acknowledged"].ToString(); }
                    if (jObject["For Review"].ToString() == "0") { notificationBadge.badge10.Visible = false; }
                    else { notificationBadge.badge10.Visible = true; notificationBadge.badge10.Properties.Text = jObject["For Review"].ToString(); }
                    if (jObject["For Revise"].ToString() == "0") { notificationBadge.badge11.Visible = false; }
                    else { notificationBadge.badge11.Visible = true; notificationBadge.badge11.Properties.Text = jObject["For Revise"].ToString(); }
                    if (jObject["PR Decline"].ToString() == "0") { notificationBadge.badge12.Visible = false; }
                    else { notificationBadge.badge12.Visible = true; notificationBadge.badge12.Properties.Text = jObject["PR Decline"].ToString(); }
                    // In Calaca, two approval counts fill badge7 and badge8; in any other branch
                    // only "For Approved" is read, and it goes into badge8.
                    if (global.branch == "Calaca")
                    {
                        if (jObject["For Approved"].ToString() == "0") { notificationBadge.badge7.Visible = false; }
                        else { notificationBadge.badge7.Visible = true; notificationBadge.badge7.Properties.Text = jObject["For Approved"].ToString(); }
                        if (jObject["For Approved1"].ToString() == "0") { notificationBadge.badge8.Visible = false; }
                        else { notificationBadge.badge8.Visible = true; notificationBadge.badge8.Properties.Text = jObject["For Approved1"].ToString(); }
                    }
                    else if (jObject["For Approved"].ToString() == "0") { notificationBadge.badge8.Visible = false; }
                    else { notificationBadge.badge8.Visible = true; notificationBadge.badge8.Properties.Text = jObject["For Approved"].ToString(); }
                    if (jObject["For HO"].ToString() == "0") { notificationBadge.badge18.Visible = false; }
                    else { notificationBadge.badge18.Visible = true; notificationBadge.badge18.Properties.Text = jObject["For HO"].ToString(); }

                }

                // The PPD counts depend only on the branch, not on the department.
                response = await global.client.GetAsync("PPD/Notification?branch=" + global.branch);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    var jObject = JObject.Parse(content);

                    if (jObject["PO"].ToString() == "0") { notificationBadge.badge14.Visible = false; }
                    else { notificationBadge.badge14.Visible = true; notificationBadge.badge14.Properties.Text = jObject["PO"].ToString(); }
                    // badge13 is hidden only when all three petty-cash counts are "0"; otherwise
                    // it shows their sum.
                    if (jObject["PCF"].ToString() == "0" && jObject["for_liquidation"].ToString()=="0" && jObject["pcf_declined"].ToString()=="0") { notificationBadge.badge13.Visible = false; }
                    else { int cou = 0;

                            // A menu caption is updated only when its count is non-zero, so a
                            // caption from an earlier refresh stays when the count later drops to
                            // "0".
                            if (jObject["PCF"].ToString() != "0") { barButtonItem16.Caption = "Create Request (" + jObject["PCF"].ToString() + ")";
                                cou = int.Parse(jObject["PCF"].ToString());
                            }
                            if (jObject["for_liquidation"].ToString() != "0")
                            {
                                barButtonItem17.Caption = "Liquidation(" + jObject["for_liquidation"].ToString() + ")";
                                // Worked example: PCF "2", for_liquidation "3", pcf_declined "0"
                                // gives cou 2 + 3 = 5, so badge13 shows "5" and barButtonItem29
                                // keeps its caption.
                                cou =
cou + int.Parse(jObject["for_liquidation"].ToString());
                            }
                            if (jObject["pcf_declined"].ToString() != "0") { barButtonItem29.Caption = "Declined Request(" + jObject["pcf_declined"].ToString() + ")"; cou = cou + int.Parse(jObject["pcf_declined"].ToString()); }

                        notificationBadge.badge13.Visible = true; notificationBadge.badge13.Properties.Text =cou.ToString(); }

                }
                // This reply is a JSON array, and its length is the pending count.
                response = await global.client.GetAsync("SRSItem/For_PR?branch=" + global.branch + "&dept_code=" + global.deptcode);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // Only the exact text "[]" counts as empty; whitespace inside the brackets
                    // would go to the parse branch, which still gives a count of 0.
                    if(content == "[]") { notificationBadge.badge4.Visible = false; notif_Count = 0; }
                    else
                    {
                        // A four-element array sets the badge to "4" and notif_Count to 4;
                        // notif_Count keeps the same figure for use elsewhere in the form.
                        var jArray = JArray.Parse(content);
                        notificationBadge.badge4.Visible = true; notificationBadge.badge4.Properties.Text = jArray.Count.ToString();
                        notif_Count = jArray.Count;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a network error or invalid JSON, ends the remaining
                // requests, so later badges keep their previous state.
                MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs whether the requests succeed or fail, so the forms are never left
                // disabled.
                splashScreenManager1.CloseWaitForm();
                frm1.Enabled = true;
                this.Enabled = true;

                // "PR Reviewed" opens the list behind barButtonItem4 in Calaca and the one behind
                // barButtonItem5 in Calamba; in any other branch it falls through to View_All, as
                // does any status that is not listed.
                if (this.status == "PR Created") { barButtonItem22.PerformClick(); }
                else if (this.status == "PR Noted") { barButtonItem3.PerformClick(); }
                else if (this.status == "For Revision") { barButtonItem10.PerformClick(); }
                else if (this.status == "PR Declined") { barButtonItem11.PerformClick(); }
                else if (this.status == "PR Acknowledged") { barButtonItem9.PerformClick(); }
                else if (this.status == "PR Reviewed" && global.branch == "Calaca") { barButtonItem4.PerformClick(); }
                else if (this.status == "PR Initial Approved") { barButtonItem5.PerformClick(); }
                else if (this.status == "PR Reviewed" && global.branch == "Calamba") { barButtonItem5.PerformClick(); }
                else if (this.status == "HO For Approval") { barButtonItem27.PerformClick(); }
                else if (this.status == "Item for Local Purchase") { barButtonItem17.PerformClick(); }
                else { View_All(); }
            }
        }
    }
}
