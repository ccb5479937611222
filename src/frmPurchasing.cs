/*
 * Runs the purchasing hub form, whose toolbar buttons either pick a status filter or open a child
 * form for a purchase request, PO, PCF or liquidation. Filter buttons write the shared status
 * field, highlight one button in Aqua and clear the rest, then call Filter_View. Buttons that open
 * a child form first subscribe a FormClosed handler, then disable this form and the main form
 * before calling Show. Each of those handlers re-enables both forms and calls Notification, so the
 * close handler must be attached before Show or both windows stay disabled. Fields such as pid,
 * pr_item_id, pcf_no and status carry the current selection into the child forms.
 */
using System.Data;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;
using DevExpress.Utils.VisualEffects;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DalteVel.PCF_Update;
using DalteVel.PO_Update;

namespace DalteVel
{
    public partial class frmPurchasing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Main window passed in through the constructor; it is disabled alongside this form while
        /// a child form is open and re-enabled by each FormClosed handler.
        /// </summary>
        private readonly frmMain frm1;
        public frmPurchasing(frmMain frm)
        {
            InitializeComponent();
            // Uses the shared application icon from global rather than one set in the designer.
            this.IconOptions.Image = global.system_icon;
            frm1 = frm;
        }

        DataTable dt;
        /// <summary>
        /// Access flags; in the handlers here only pr_noted is read, and it is copied to the
        /// department PR creation form as access_noted.
        /// </summary>
        bool pr_noted;
        bool pr_acknowledged;
        bool pr_review;
        bool pr_revise;
        bool pr_initial;
        bool pr_approved;
        bool ho_approval;
        bool pr_po;
        bool pr_pcf;
        bool pr_all;
        bool pr_cancel;
        /// <summary>
        /// Selection keys copied into child forms: pid goes to frmPR_Pur and to frmLiquidation as
        /// pr_id, pr_item_id to frmPO in update mode, and pcf_no to frmPCF_Update.
        /// </summary>
        string pid;
        string pr_item_id;
        string prno;
        string jono;
        /// <summary>
        /// Current filter key; each filter button sets a fixed text, and an empty string means no
        /// status filter. It is also copied into frmItemForPCF.
        /// </summary>
        string status;
        string item_status;
        string po_number;
        string pcf_no;
        string item_id;
        string item_code;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.Bar bar3;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.Utils.VisualEffects.AdornerUIManager adornerUIManager1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarButtonItem barButtonItem20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.BarButtonItem barButtonItem27;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem28;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem29;
        private DevExpress.XtraBars.BarButtonItem barButtonItem30;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pending count that gates opening PR creation; at zero, the two PR creation buttons show
        /// a "No Pending For PR" warning instead of a form.
        /// </summary>
        private int notif_Count = 0;

        /// <summary>
        /// Clears the status filter and all eight filter highlights before checking the pending
        /// count, so the filter is reset even when no form opens.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            status = "";
            barButtonItem22.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = Color.Empty;
            if (notif_Count > 0)
            {
                // Replaces badge5 with a new, hidden Badge, so the pending indicator disappears
                // once the user opens PR creation.
                notificationBadge.badge5 = new Badge();
                notificationBadge.badge5.Visible = false;
                frmPRDept_Creation createPR = new frmPRDept_Creation();
                // Attaching the handler before Show means closing the creation form always
                // re-enables both windows and refreshes through Notification.
                createPR.FormClosed += new FormClosedEventHandler(CreatePR_FormClosed);
                createPR.access_noted = pr_noted;
                // Disabling this form and the main form makes the non-blocking Show behave like a
                // modal dialog until CreatePR_FormClosed runs.
                this.Enabled = false;
                frm1.Enabled = false;
                createPR.Show();
            }
            else
            {
                MessageBox.Show("No Pending For PR", global.title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //refresh purchasing
        private void CreatePR_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both forms are re-enabled before Notification, so the refreshed view is usable as
            // soon as it is redrawn.
            this.Enabled = true;
            frm1.Enabled = true;
            Notification();
        }

        /// <summary>
        /// Adds a CustomDrawEmptyForeground handler to the given view. Each call adds another
        /// handler, so calling it twice on one view draws the text twice. The font is created once
        /// per call and shared by every draw of that view.
        /// </summary>
        public static void CustomDrawEmptyForeground(DevExpress.XtraGrid.GridControl gridControl1, GridView gridView1) {
            Font noMatchesFoundTextFont = new Font("Tahoma", 10f);
            string noMatchesFoundText = "No record found";
            Rectangle noMatchesFoundBounds = Rectangle.Empty;
            int offset = 10;

            gridView1.CustomDrawEmptyForeground += (s, e) =>
            {
                // Default drawing runs first, so the "No record found" text is painted over the
                // normal empty-grid background.
                e.DefaultDraw();
                e.Appearance.Options.UseFont = true;
                e.Appearance.Font = noMatchesFoundTextFont;
                // Measures the text with the draw cache, allowing it to wrap within the view
                // width, and uses the result to size the drawing rectangle.
                Size noMatchesFoundSize = e.Appearance.CalcTextSize(e.Cache, noMatchesFoundText, e.Bounds.Width).ToSize();
                // Centers the text horizontally by width: with bounds 600 wide and text 120 wide,
                // X = (600 - 120) / 2 = 240.
                int X = (e.Bounds.Width - noMatchesFoundSize.Width) / 2;
                // Places the text offset pixels (10) below the top of the empty area rather than
                // centering it vertically.
                int Y = e.Bounds.Y + offset;
                noMatchesFoundBounds = new Rectangle(new Point(X, Y), noMatchesFoundSize);
                e.Appearance.DrawString(e.Cache, noMatchesFoundText, noMatchesFoundBounds);
            };
        }


        //barbutton open PR_Pur Form
        private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens frmPR_Pur for the selected pid. Its status is always "PR Noted", whatever
            // filter is active.
            frmPR_Pur prPur = new frmPR_Pur();
            prPur.FormClosed += new FormClosedEventHandler(Pr_pur_FormClosed);
            prPur.pid = pid;
            this.Enabled = false;
            frm1.Enabled = false;
            prPur.status = "PR Noted";
            prPur.Show();
        }

        private void Pr_attachment_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;
            Notification();
        }

        //bar open PO Form
        private void barButtonItem12_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens frmPO in update mode for the selected PR item; Po_update_FormClosed restores
            // both forms and refreshes.
            frmPO po = new frmPO();
            po.FormClosed += new FormClosedEventHandler(Po_update_FormClosed);
            this.Enabled = false;
            frm1.Enabled = false;
            po.update = true;
            po.pr_item_id = pr_item_id;
            po.Show();
        }

        private void Po_update_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;
            Notification();
        }

        private void barButtonItem13_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Close handler for the items-for-PCF form opened by barButtonItem16; same re-enable and
        /// refresh pattern.
        /// </summary>
        private void Item_pcf_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;
            Notification();
        }

        private void barButtonItem14_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void barButtonItem16_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Items-for-PCF form gets the current filter status, which can be an empty string if
            // no filter is chosen.
            frmItemForPCF itemPcf = new frmItemForPCF();
            itemPcf.FormClosed += new FormClosedEventHandler(Item_pcf_FormClosed);
            this.Enabled = false;
            frm1.Enabled = false;
            itemPcf.status = status;
            itemPcf.Show();
        }



        private void barButtonItem14_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Liquidation is keyed by the same pid used for frmPR_Pur, passed as pr_id.
            frmLiquidation liquidation = new frmLiquidation();
            liquidation.FormClosed += new FormClosedEventHandler(Liquidation_FormClosed);
            this.Enabled = false;
            frm1.Enabled = false;
            liquidation.pr_id = pid;
            liquidation.Show();
        }

        private void Liquidation_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;
            Notification();
        }

        #region Filters
        //FILTER BUTTON
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Highlight pattern shared by the filter handlers: the clicked button turns Aqua and
            // the other seven return to Color.Empty. A new filter button has to be added to every
            // reset list, or its highlight will stay on.
            barButtonItem22.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = Color.Aqua;
            barButtonItem10.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = Color.Empty;
            // Status is assigned before Filter_View is called.
            status = "PR Noted";
            Filter_View();
        }

        private void barButtonItem20_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens stock PR creation without disabling either form. Its close handler still
            // enables both and calls Notification.
            frmPRStock_Creation prStock = new frmPRStock_Creation();
            prStock.FormClosed += new FormClosedEventHandler(Prstock_FormClosed);
            prStock.Show();
        }

        private void Prstock_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;
            Notification();
        }

        /// <summary>
        /// Same pending-count gate as barButtonItem1, but it keeps the current filter and
        /// highlights and does not pass access_noted to the creation form.
        /// </summary>
        private void barButtonItem21_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (notif_Count > 0)
            {
                notificationBadge.badge5 = new Badge();
                notificationBadge.badge5.Visible = false;
                frmPRDept_Creation createPR = new frmPRDept_Creation();
                createPR.FormClosed += new FormClosedEventHandler(CreatePR_FormClosed);
                this.Enabled = false;
                frm1.Enabled = false;
                createPR.Show();
            }
            else
            {
                MessageBox.Show("No Pending For PR", global.title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void barButtonItem22_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Shows newly created PRs; here the status is set before the highlights, which makes
            // no difference because Filter_View is called last.
            status = "PR Created";
            barButtonItem22.ItemAppearance.Normal.BackColor = Color.Aqua;
            barButtonItem3.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = Color.Empty;
            Filter_View();
        }

        private void Attach_po_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;
            Notification();
        }

        private void barButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barButtonItem22.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = Color.Aqua;
            barButtonItem4.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = Color.Empty;
            // Filters on "PR Acknowledged" after moving the highlight to barButtonItem9.
            status = "PR Acknowledged";
            Filter_View();
        }

        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barButtonItem22.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = Color.Aqua;
            barButtonItem5.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = Color.Empty;
            // Filters on "PR Reviewed"; barButtonItem5 can produce the same status, and the two
            // differ only in which button is highlighted.
            status = "PR Reviewed";
            Filter_View();
        }

        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barButtonItem22.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = Color.Aqua;
            barButtonItem27.ItemAppearance.Normal.BackColor = Color.Empty;
            // Branch-dependent stage: on the "Calaca" branch this button filters "PR Initial
            // Approved", on any other branch it falls back to "PR Reviewed".
            if (global.branch == "Calaca")
            {
                status = "PR Initial Approved";
            }
            else
            {
                status = "PR Reviewed";
            }
            Filter_View();
        }

        private void barButtonItem15_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clears the filter and every highlight whether or not a PO form is then opened.
            status = "";
            barButtonItem22.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = Color.Empty;
            // Opens a new PO only when the button caption is not exactly "PO"; with the caption
            // "PO", a click only clears the filter and highlights.
            if (barButtonItem15.Caption != "PO")
            {
                frmPO po = new frmPO();
                po.FormClosed += new FormClosedEventHandler(PO_FormClosed);
                this.Enabled = false;
                frm1.Enabled = false;
                po.Show();
            }
        }

        private void PO_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;
            Notification();
        }

        //declined pcf
        private void barButtonItem29_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Sets the "Declined PCF" filter without changing highlights, so the last highlighted
            // filter button stays Aqua even though it no longer matches.
            status = "Declined PCF";
            Filter_View();
        }

        //button update pcf
        private void barButtonItem30_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the PCF update form for pcf_no; Pcf_update_FormClosed restores both forms and
            // refreshes afterwards.
            frmPCF_Update pcfUpdate = new frmPCF_Update();
            pcfUpdate.FormClosed += new FormClosedEventHandler(Pcf_update_FormClosed);
            this.Enabled = false;
            frm1.Enabled = false;
            pcfUpdate.pcf_no = pcf_no;
            pcfUpdate.Show();
        }

        private void Pcf_update_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            frm1.Enabled = true;
            Notification();
        }

        //buttons for filter and open form
        private void barButtonItem17_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Filters on "Item for Local Purchase"; like the declined-PCF filter, it leaves the
            // button highlights unchanged.
            status = "Item for Local Purchase";
            Filter_View();
        }

        private void barSubItem1_ItemPress(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pressing the sub-menu resets status and all eight highlights but does not call
            // Filter_View, so the grid keeps its current rows until another filter runs.
            status = "";
            barButtonItem22.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem3.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem10.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem11.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem9.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem4.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem5.ItemAppearance.Normal.BackColor = Color.Empty;
            barButtonItem27.ItemAppearance.Normal.BackColor = Color.Empty;
        }
        #endregion
    }
}
