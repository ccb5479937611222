/*
 * Handles the purchase-request grid's row popup menu and the status filter buttons of the
 * purchasing form. Each filter handler resets the highlight on eight status buttons, colours its
 * own button Aqua, stores a status name in the shared status field and calls Filter_View; "View
 * All" clears status and calls View_All instead. A right-click copies the selected row's columns
 * into form fields, then shows only the popup items that the row's status and the permission flags
 * allow. The popup handlers open child forms seeded from those fields and disable this form while
 * the child is open; the FormClosed handlers here re-enable it and frm1.
 */
namespace DalteVel
{
    partial class frmPurchasing
    {
        /// <summary>
        /// Releases the components container, which owns barManager1, popupMenu1 and
        /// adornerUIManager1, only on an explicit dispose; the null check covers a container that
        /// was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears every filter highlight so no status button looks selected while all rows are
        /// shown.
        /// </summary>
        private void barButtonItem28_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            status = "";

            barButtonItem22.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;

            View_All();
        }

        /// <summary>
        /// Opens the cancel form with the values captured at the last right-click; both forms stay
        /// disabled until Pr_cancel_FormClosed runs.
        /// </summary>
        private void barButtonItem23_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PR_Cancel.frmPR_Cancel prCancel = new PR_Cancel.frmPR_Cancel();
            prCancel.FormClosed += Pr_cancel_FormClosed;
            this.Enabled = false;
            frm1.Enabled = false;
            prCancel.pr_item_id = pr_item_id;
            prCancel.pr_no = prno;
            prCancel.pr_id = pid;
            prCancel.status = item_status;
            prCancel.Show();
        }

        /// <summary>
        /// The filter handlers all follow one pattern: clear all eight buttons, then highlight
        /// their own, so exactly one is lit. A new status button has to be added to every handler,
        /// including View All.
        /// </summary>
        private void barButtonItem11_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barButtonItem22.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = System.Drawing.Color.Aqua;
            barButtonItem9.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;

            // Filter_View reads this field, so it has to be set before the call.
            status = "PR Declined";

            Filter_View();
        }
        /// <summary>
        /// Re-enables both forms before calling Notification, so the user gets control back first.
        /// </summary>
        private void Pr_cancel_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;

            Notification();
        }

        private void barButtonItem27_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barButtonItem22.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = System.Drawing.Color.Aqua;

            status = "HO For Approval";

            Filter_View();
        }

        /// <summary>
        /// Shares the PO_FormClosed handler for its close; only the row id is passed in.
        /// </summary>
        private void barButtonItem24_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            frmAddGRPO addGRPO = new frmAddGRPO();
            addGRPO.FormClosed += PO_FormClosed;
            this.Enabled = false;
            frm1.Enabled = false;
            addGRPO.pid = pid;
            addGRPO.Show();
        }

        private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barButtonItem22.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = System.Drawing.Color.Aqua;
            barButtonItem11.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = System.Drawing.Color.Empty;

            status = "For Revision";

            Filter_View();
        }

        /// <summary>
        /// Its close handler only re-enables the forms and, unlike the others here, does not call
        /// Notification.
        /// </summary>
        private void barButtonItem26_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            frmPR_History prHistory = new frmPR_History();
            prHistory.pr_id = pid;
            prHistory.FormClosed += Pr_history_FormClosed;
            this.Enabled = false;
            frm1.Enabled = false;
            prHistory.Show();
        }

        private void Pr_history_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;
        }

        /// <summary>
        /// Only right-clicks act. With the grid's default single selection the loop runs once. If
        /// several rows were selected, each pass overwrites the fields and calls ShowPopup again,
        /// so the fields end up holding the last row.
        /// </summary>
        private void gridControl1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                foreach (int sel in gridView1.GetSelectedRows())
                {
                    System.Data.DataRow row = gridView1.GetDataRow(sel);

                    // "id" and "pr_item_id" are hidden grid columns but still in the row's data,
                    // so they can be read here; item_id and pr_item_id both get the same value.
                    pid = row["id"].ToString();
                    prno = row["PR No"].ToString();
                    jono = row["JO No."].ToString();
                    item_status = row["Status"].ToString();
                    item_code = row["Item Code"].ToString();
                    item_id = row["pr_item_id"].ToString();
                    po_number = row["PO Number"].ToString();
                    pr_item_id = row["pr_item_id"].ToString();

                    // Hides every row action before deciding, so nothing from the previous row
                    // stays visible. View and History are not in this list, so they are always
                    // offered.
                    barButtonItem8.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItem14.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItem12.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItem23.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItem24.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItem25.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItem30.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                    // The branch order matters. A "PR Noted" row with pr_acknowledged offers only
                    // Acknowledge, even when pr_cancel is set; with pr_acknowledged false and
                    // pr_cancel true it falls to the next branch and offers Cancel.
                    if (item_status == "PR Noted" && pr_acknowledged == true)
                    {
                        barButtonItem8.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    }
                    else if (item_status == "PR Noted" || item_status == "PR Acknowledged" || item_status == "PR Reviewed" || item_status == "PR Initial Approved")
                    {
                        if (pr_cancel == true)
                        {
                            barButtonItem23.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        }
                    }
                    else if (item_status == "Waiting for PO")
                    {
                        // Unlike the delivery case below, this branch shows PO without checking
                        // pr_po.
                        barButtonItem12.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    }
                    else if (item_status == "Item for Local Purchase")
                    {
                        if (pr_pcf == true)
                        {
                            barButtonItem14.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        }
                    }
                    else if (item_status == "Declined PCF")
                    {
                        if (pr_pcf == true)
                        {
                            barButtonItem30.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                            // The PCF number comes from the "PO Number" column, which the grid
                            // shows under the caption "PO/PCF No.".
                            pcf_no = row["PO Number"].ToString();
                        }
                    }

                    // This check runs apart from the chain above. A "PO" row in "Pending for
                    // Delivery" with pr_po true also shows the PO item.
                    if (row["Payment Method"].ToString() == "PO")
                    {
                        if (item_status == "Pending for Delivery" || item_status == "Partially for Delivered" || item_status == "Partially Delivery")
                        {
                            if (pr_po == true)
                            {
                                barButtonItem12.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                            }
                        }
                    }
                    // Opens the menu at the cursor's screen position after all visibility changes
                    // are made.
                    popupMenu1.ShowPopup(System.Windows.Forms.Cursor.Position);

                }
            }
        }

        /// <summary>
        /// Picks the form from the row's status. A "For Revision" row opens the revise form only
        /// with pr_revise; without it, the row falls through to the report form.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (item_status == "For Revision" && pr_revise == true)
            {
                frmPR_Revise prRevise = new frmPR_Revise();
                prRevise.FormClosed += Revise_FormClosed;
                prRevise.pr_item_id = item_id;
                prRevise.pr_no = prno;
                this.Enabled = false;
                frm1.Enabled = false;
                prRevise.Show();
            }
            else if (item_status == "PR Declined")
            {
                // The declined-PR branch opens the form with update set and disables only this
                // form; Pr_pur_FormClosed still sets frm1.Enabled to true.
                frmPR_Pur prPur = new frmPR_Pur();
                prPur.FormClosed += Pr_pur_FormClosed;
                prPur.pid = pid;
                this.Enabled = false;
                prPur.status = item_status;
                prPur.update = true;
                prPur.Show();
            }
            else
            {
                // The report form receives the row values and every approval permission flag, so
                // it can decide which approval actions to allow.
                frmPRReport prReport = new frmPRReport();
                prReport.FormClosed += Prreport_FormClosed;
                this.Enabled = false;
                frm1.Enabled = false;
                prReport.pid = pid;
                prReport.prno = prno;
                prReport.jono = jono;
                prReport.po_number = po_number;
                prReport.item_code = item_code;
                prReport.status = item_status;
                prReport.pr_noted = pr_noted;
                prReport.pr_initial = pr_initial;
                prReport.pr_approved = pr_approved;
                prReport.pr_review = pr_review;
                prReport.ho_approval = ho_approval;
                prReport.Show();
            }
        }

        /// <summary>
        /// These three close handlers are identical: they re-enable both forms, then call
        /// Notification.
        /// </summary>
        private void Revise_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;


            Notification();
        }

        private void Pr_pur_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;


            Notification();
        }

        private void Prreport_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;


            Notification();
        }
    }
}
