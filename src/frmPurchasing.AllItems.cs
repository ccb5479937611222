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
        private async void View_All()
        {
            this.Enabled = false;
            frm1.Enabled = false;
            try
            {
            var response = await @global.client.GetAsync("PRItems/PRItem_List?branch=" + @global.branch); 
            if (response.IsSuccessStatusCode)
            {
                var jsonString = await response.Content.ReadAsStringAsync();
                dt.Rows.Clear();
                if(jsonString != "[]")
                {
                    JArray prItems = JArray.Parse(jsonString); //Convert string to JSON Array
                    for (int i = 0; i < prItems.Count; i++)
                    {
                        string deptCode = ((dynamic)prItems[i])["dept_code"].ToString();
                        if (((dynamic)prItems[i])["dept_code"].ToString() == @global.deptcode || pr_all == true)
                        {
                            string jo = "N/A";
                            try
                            {
                                if (((dynamic)prItems[i])["jo_id"].ToString() != "N/A" && !string.IsNullOrEmpty(((dynamic)prItems[i])["jo_id"].ToString()))
                                {
                                    response = await @global.client.GetAsync("JobOrder/PerID?id=" + ((dynamic)prItems[i])["jo_id"].ToString());
                                    if (response.IsSuccessStatusCode)
                                    {
                                        jsonString = await response.Content.ReadAsStringAsync();
                                        if (jsonString != "[]" && jsonString != "null")
                                        {
                                            dynamic dataObj = JObject.Parse(jsonString);
                                            jo = dataObj.jo.JO_Ref_No.ToString();
                                        }
                                        else
                                        {
                                            jo = ((dynamic)prItems[i])["jo_id"].ToString();
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                jo = "N/A";
                            }
                            string status = ((dynamic)prItems[i])["pr_item_status"].ToString();
                            string method = "";

                            response = await @global.client.GetAsync("PPD/Per_PR_Item?pr_item_id=" + ((dynamic)prItems[i])["id"].ToString());
                            if (response.IsSuccessStatusCode)
                            {
                                jsonString = await response.Content.ReadAsStringAsync();
                                if (jsonString == "[]")
                                {
                                    if (@global.access == "Administrator")
                                    {
                                        dt.Rows.Add(
                                            ((dynamic)prItems[i])["pr_id"],
                                            ((dynamic)prItems[i])["pr_no"],
                                            ((dynamic)prItems[i])["srs_no"],
                                            deptCode,
                                            jo,
                                            status,
                                            ((dynamic)prItems[i])["item_code"],
                                            ((dynamic)prItems[i])["item_description"],
                                            ((dynamic)prItems[i])["replenish_qty"],
                                            "",
                                            ((dynamic)prItems[i])["uom"],
                                            method,
                                            "",
                                            ((dynamic)prItems[i])["purpose"],
                                            ((dynamic)prItems[i])["id"]);
                                    }
                                    else
                                    {
                                        if(pr_initial == true || pr_approved == true)
                                        {
                                            if (((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Created" ||
                                            ((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Noted" ||
                                            ((dynamic)prItems[i])["pr_item_status"].ToString() == "For Revision" ||
                                            ((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Declined" || 
                                            (((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Reviewed" && pr_initial != true))
                                            {
                                                
                                            }
                                            else
                                            {
                                                if (pr_initial == true && ((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Reviewed")
                                                {
                                                    dt.Rows.Add(
                                                        ((dynamic)prItems[i])["pr_id"],
                                                        ((dynamic)prItems[i])["pr_no"],
                                                        ((dynamic)prItems[i])["srs_no"],
                                                        deptCode,
                                                        jo,
                                                        status,
                                                        ((dynamic)prItems[i])["item_code"],
                                                        ((dynamic)prItems[i])["item_description"],
                                                        ((dynamic)prItems[i])["replenish_qty"],
                                                        "",
                                                        ((dynamic)prItems[i])["uom"],
                                                        method,
                                                        "",
                                                        ((dynamic)prItems[i])["purpose"],
                                                        ((dynamic)prItems[i])["id"]);
                                                }
                                                else
                                                {
                                                    dt.Rows.Add(
                                                        ((dynamic)prItems[i])["pr_id"],
                                                        ((dynamic)prItems[i])["pr_no"],
                                                        ((dynamic)prItems[i])["srs_no"],
                                                        deptCode,
                                                        jo,
                                                        status,
                                                        ((dynamic)prItems[i])["item_code"],
                                                        ((dynamic)prItems[i])["item_description"],
                                                        ((dynamic)prItems[i])["replenish_qty"],
                                                        "",
                                                        ((dynamic)prItems[i])["uom"],
                                                        method,
                                                        "",
                                                        ((dynamic)prItems[i])["purpose"],
                                                        ((dynamic)prItems[i])["id"]);
                                                }
                                                
                                            }
                                        }
                                        else
                                        {
                                            dt.Rows.Add(
                                                ((dynamic)prItems[i])["pr_id"],
                                                ((dynamic)prItems[i])["pr_no"],
                                                ((dynamic)prItems[i])["srs_no"],
                                                deptCode,
                                                jo,
                                                status,
                                                ((dynamic)prItems[i])["item_code"],
                                                ((dynamic)prItems[i])["item_description"],
                                                ((dynamic)prItems[i])["replenish_qty"],
                                                "",
                                                ((dynamic)prItems[i])["uom"],
                                                method,
                                                "",
                                                ((dynamic)prItems[i])["purpose"],
                                                ((dynamic)prItems[i])["id"]);
                                        }
                                    } 
                                }
                                else
                                {
                                    JArray ppdItems = JArray.Parse(jsonString); //Convert string to JSON Array
                                    for (int x = 0; x < ppdItems.Count; x++)
                                    {
                                        if (((dynamic)ppdItems[x])["pcf_status"].ToString() == "Cancelled" && ((dynamic)ppdItems[x])["po_pcf"].ToString() != ((dynamic)ppdItems[x])["pcf_entry"].ToString())
                                        { }
                                        else
                                        {
                                            string stat = "";
                                            if (((dynamic)ppdItems[x])["pr_item_status"].ToString() == "Pending" ||
                                                ((dynamic)ppdItems[x])["pr_item_status"].ToString() == "Staggered" ||
                                                ((dynamic)prItems[i])["pr_item_status"].ToString() == "Initially Closed")
                                            {
                                                stat = ((dynamic)ppdItems[x])["ppd_status"].ToString();
                                            }
                                            else
                                            {
                                                stat = ((dynamic)ppdItems[x])["pr_item_status"].ToString();
                                            }

                                            if (@global.access == "Administrator")
                                            {
                                                dt.Rows.Add(
                                                ((dynamic)prItems[i])["pr_id"],
                                                ((dynamic)prItems[i])["pr_no"],
                                                ((dynamic)prItems[i])["srs_no"],
                                                deptCode,
                                                jo,
                                                stat,
                                                ((dynamic)prItems[i])["item_code"],
                                                ((dynamic)prItems[i])["item_description"],
                                                ((dynamic)ppdItems[x])["ppd_qty"],
                                                "",
                                                ((dynamic)prItems[i])["uom"],
                                                ((dynamic)ppdItems[x])["method"],
                                                ((dynamic)ppdItems[x])["po_pcf"],
                                                ((dynamic)prItems[i])["purpose"],
                                                ((dynamic)prItems[i])["id"], ((dynamic)ppdItems[x])["supplier"]);
                                            }
                                            else
                                            {
                                                if (pr_initial == true || pr_approved == true)
                                                {
                                                    if (((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Created" ||
                                                    ((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Noted" ||
                                                    ((dynamic)prItems[i])["pr_item_status"].ToString() == "For Revision" ||
                                                    ((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Declined" || 
                                                    (((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Reviewed" && pr_initial != true))
                                                    {
                                                        
                                                    }
                                                    else
                                                    {
                                                        if(pr_initial == true && ((dynamic)prItems[i])["pr_item_status"].ToString() == "PR Reviewed")
                                                        {
                                                            dt.Rows.Add(
                                                            ((dynamic)prItems[i])["pr_id"],
                                                            ((dynamic)prItems[i])["pr_no"],
                                                            ((dynamic)prItems[i])["srs_no"],
                                                            deptCode,
                                                            jo,
                                                            stat,
                                                            ((dynamic)prItems[i])["item_code"],
                                                            ((dynamic)prItems[i])["item_description"],
                                                            ((dynamic)ppdItems[x])["ppd_qty"],
                                                            "",
                                                            ((dynamic)prItems[i])["uom"],
                                                            ((dynamic)ppdItems[x])["method"],
                                                            ((dynamic)ppdItems[x])["po_pcf"],
                                                            ((dynamic)prItems[i])["purpose"],
                                                            ((dynamic)prItems[i])["id"], ((dynamic)ppdItems[x])["supplier"]);
                                                        }
                                                        else
                                                        {
                                                            dt.Rows.Add(
                                                            ((dynamic)prItems[i])["pr_id"],
                                                            ((dynamic)prItems[i])["pr_no"],
                                                            ((dynamic)prItems[i])["srs_no"],
                                                            deptCode,
                                                            jo,
                                                            stat,
                                                            ((dynamic)prItems[i])["item_code"],
                                                            ((dynamic)prItems[i])["item_description"],
                                                            ((dynamic)ppdItems[x])["ppd_qty"],
                                                            "",
                                                            ((dynamic)prItems[i])["uom"],
                                                            ((dynamic)ppdItems[x])["method"],
                                                            ((dynamic)ppdItems[x])["po_pcf"],
                                                            ((dynamic)prItems[i])["purpose"],
                                                            ((dynamic)prItems[i])["id"], ((dynamic)ppdItems[x])["supplier"]);
                                                        }
                                                        
                                                    }
                                                }
                                                else
                                                {
                                                    dt.Rows.Add(
                                                    ((dynamic)prItems[i])["pr_id"],
                                                    ((dynamic)prItems[i])["pr_no"],
                                                    ((dynamic)prItems[i])["srs_no"],
                                                    deptCode,
                                                    jo,
                                                    stat,
                                                    ((dynamic)prItems[i])["item_code"],
                                                    ((dynamic)prItems[i])["item_description"],
                                                    ((dynamic)ppdItems[x])["ppd_qty"],
                                                    "",
                                                    ((dynamic)prItems[i])["uom"],
                                                    ((dynamic)ppdItems[x])["method"],
                                                    ((dynamic)ppdItems[x])["po_pcf"],
                                                    ((dynamic)prItems[i])["purpose"],
                                                    ((dynamic)prItems[i])["id"], ((dynamic)ppdItems[x])["supplier"]);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        gridControl1.DataSource = dt;
                    }
                } 
            }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, @global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                frm1.Enabled = true;
                this.Enabled = true;
            }
        }
    }
}
