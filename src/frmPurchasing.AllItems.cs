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
                    JArray jad = JArray.Parse(jsonString); //Convert string to JSON Array
                    for (int i = 0; i < jad.Count; i++)
                    {
                        string d = ((dynamic)jad[i])["dept_code"].ToString();
                        if (((dynamic)jad[i])["dept_code"].ToString() == @global.deptcode || pr_all == true)
                        {
                            string jo = "N/A";
                            try
                            {
                                if (((dynamic)jad[i])["jo_id"].ToString() != "N/A" && !string.IsNullOrEmpty(((dynamic)jad[i])["jo_id"].ToString()))
                                {
                                    response = await @global.client.GetAsync("JobOrder/PerID?id=" + ((dynamic)jad[i])["jo_id"].ToString());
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
                                            jo = ((dynamic)jad[i])["jo_id"].ToString();
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                jo = "N/A";
                            }
                            string status = ((dynamic)jad[i])["pr_item_status"].ToString();
                            string method = "";

                            response = await @global.client.GetAsync("PPD/Per_PR_Item?pr_item_id=" + ((dynamic)jad[i])["id"].ToString());
                            if (response.IsSuccessStatusCode)
                            {
                                jsonString = await response.Content.ReadAsStringAsync();
                                if (jsonString == "[]")
                                {
                                    if (@global.access == "Administrator")
                                    {
                                        dt.Rows.Add(
                                            ((dynamic)jad[i])["pr_id"],
                                            ((dynamic)jad[i])["pr_no"],
                                            ((dynamic)jad[i])["srs_no"],
                                            d,
                                            jo,
                                            status,
                                            ((dynamic)jad[i])["item_code"],
                                            ((dynamic)jad[i])["item_description"],
                                            ((dynamic)jad[i])["replenish_qty"],
                                            "",
                                            ((dynamic)jad[i])["uom"],
                                            method,
                                            "",
                                            ((dynamic)jad[i])["purpose"],
                                            ((dynamic)jad[i])["id"]);
                                    }
                                    else
                                    {
                                        if(pr_initial == true || pr_approved == true)
                                        {
                                            if (((dynamic)jad[i])["pr_item_status"].ToString() == "PR Created" ||
                                            ((dynamic)jad[i])["pr_item_status"].ToString() == "PR Noted" ||
                                            ((dynamic)jad[i])["pr_item_status"].ToString() == "For Revision" ||
                                            ((dynamic)jad[i])["pr_item_status"].ToString() == "PR Declined" || 
                                            (((dynamic)jad[i])["pr_item_status"].ToString() == "PR Reviewed" && pr_initial != true))
                                            {
                                                
                                            }
                                            else
                                            {
                                                if (pr_initial == true && ((dynamic)jad[i])["pr_item_status"].ToString() == "PR Reviewed")
                                                {
                                                    dt.Rows.Add(
                                                        ((dynamic)jad[i])["pr_id"],
                                                        ((dynamic)jad[i])["pr_no"],
                                                        ((dynamic)jad[i])["srs_no"],
                                                        d,
                                                        jo,
                                                        status,
                                                        ((dynamic)jad[i])["item_code"],
                                                        ((dynamic)jad[i])["item_description"],
                                                        ((dynamic)jad[i])["replenish_qty"],
                                                        "",
                                                        ((dynamic)jad[i])["uom"],
                                                        method,
                                                        "",
                                                        ((dynamic)jad[i])["purpose"],
                                                        ((dynamic)jad[i])["id"]);
                                                }
                                                else
                                                {
                                                    dt.Rows.Add(
                                                        ((dynamic)jad[i])["pr_id"],
                                                        ((dynamic)jad[i])["pr_no"],
                                                        ((dynamic)jad[i])["srs_no"],
                                                        d,
                                                        jo,
                                                        status,
                                                        ((dynamic)jad[i])["item_code"],
                                                        ((dynamic)jad[i])["item_description"],
                                                        ((dynamic)jad[i])["replenish_qty"],
                                                        "",
                                                        ((dynamic)jad[i])["uom"],
                                                        method,
                                                        "",
                                                        ((dynamic)jad[i])["purpose"],
                                                        ((dynamic)jad[i])["id"]);
                                                }
                                                
                                            }
                                        }
                                        else
                                        {
                                            dt.Rows.Add(
                                                ((dynamic)jad[i])["pr_id"],
                                                ((dynamic)jad[i])["pr_no"],
                                                ((dynamic)jad[i])["srs_no"],
                                                d,
                                                jo,
                                                status,
                                                ((dynamic)jad[i])["item_code"],
                                                ((dynamic)jad[i])["item_description"],
                                                ((dynamic)jad[i])["replenish_qty"],
                                                "",
                                                ((dynamic)jad[i])["uom"],
                                                method,
                                                "",
                                                ((dynamic)jad[i])["purpose"],
                                                ((dynamic)jad[i])["id"]);
                                        }
                                    } 
                                }
                                else
                                {
                                    JArray PPDs = JArray.Parse(jsonString); //Convert string to JSON Array
                                    for (int x = 0; x < PPDs.Count; x++)
                                    {
                                        if (((dynamic)PPDs[x])["pcf_status"].ToString() == "Cancelled" && ((dynamic)PPDs[x])["po_pcf"].ToString() != ((dynamic)PPDs[x])["pcf_entry"].ToString())
                                        { }
                                        else
                                        {
                                            string stat = "";
                                            if (((dynamic)PPDs[x])["pr_item_status"].ToString() == "Pending" ||
                                                ((dynamic)PPDs[x])["pr_item_status"].ToString() == "Staggered" ||
                                                ((dynamic)jad[i])["pr_item_status"].ToString() == "Initially Closed")
                                            {
                                                stat = ((dynamic)PPDs[x])["ppd_status"].ToString();
                                            }
                                            else
                                            {
                                                stat = ((dynamic)PPDs[x])["pr_item_status"].ToString();
                                            }

                                            if (@global.access == "Administrator")
                                            {
                                                dt.Rows.Add(
                                                ((dynamic)jad[i])["pr_id"],
                                                ((dynamic)jad[i])["pr_no"],
                                                ((dynamic)jad[i])["srs_no"],
                                                d,
                                                jo,
                                                stat,
                                                ((dynamic)jad[i])["item_code"],
                                                ((dynamic)jad[i])["item_description"],
                                                ((dynamic)PPDs[x])["ppd_qty"],
                                                "",
                                                ((dynamic)jad[i])["uom"],
                                                ((dynamic)PPDs[x])["method"],
                                                ((dynamic)PPDs[x])["po_pcf"],
                                                ((dynamic)jad[i])["purpose"],
                                                ((dynamic)jad[i])["id"], ((dynamic)PPDs[x])["supplier"]);
                                            }
                                            else
                                            {
                                                if (pr_initial == true || pr_approved == true)
                                                {
                                                    if (((dynamic)jad[i])["pr_item_status"].ToString() == "PR Created" ||
                                                    ((dynamic)jad[i])["pr_item_status"].ToString() == "PR Noted" ||
                                                    ((dynamic)jad[i])["pr_item_status"].ToString() == "For Revision" ||
                                                    ((dynamic)jad[i])["pr_item_status"].ToString() == "PR Declined" || 
                                                    (((dynamic)jad[i])["pr_item_status"].ToString() == "PR Reviewed" && pr_initial != true))
                                                    {
                                                        
                                                    }
                                                    else
                                                    {
                                                        if(pr_initial == true && ((dynamic)jad[i])["pr_item_status"].ToString() == "PR Reviewed")
                                                        {
                                                            dt.Rows.Add(
                                                            ((dynamic)jad[i])["pr_id"],
                                                            ((dynamic)jad[i])["pr_no"],
                                                            ((dynamic)jad[i])["srs_no"],
                                                            d,
                                                            jo,
                                                            stat,
                                                            ((dynamic)jad[i])["item_code"],
                                                            ((dynamic)jad[i])["item_description"],
                                                            ((dynamic)PPDs[x])["ppd_qty"],
                                                            "",
                                                            ((dynamic)jad[i])["uom"],
                                                            ((dynamic)PPDs[x])["method"],
                                                            ((dynamic)PPDs[x])["po_pcf"],
                                                            ((dynamic)jad[i])["purpose"],
                                                            ((dynamic)jad[i])["id"], ((dynamic)PPDs[x])["supplier"]);
                                                        }
                                                        else
                                                        {
                                                            dt.Rows.Add(
                                                            ((dynamic)jad[i])["pr_id"],
                                                            ((dynamic)jad[i])["pr_no"],
                                                            ((dynamic)jad[i])["srs_no"],
                                                            d,
                                                            jo,
                                                            stat,
                                                            ((dynamic)jad[i])["item_code"],
                                                            ((dynamic)jad[i])["item_description"],
                                                            ((dynamic)PPDs[x])["ppd_qty"],
                                                            "",
                                                            ((dynamic)jad[i])["uom"],
                                                            ((dynamic)PPDs[x])["method"],
                                                            ((dynamic)PPDs[x])["po_pcf"],
                                                            ((dynamic)jad[i])["purpose"],
                                                            ((dynamic)jad[i])["id"], ((dynamic)PPDs[x])["supplier"]);
                                                        }
                                                        
                                                    }
                                                }
                                                else
                                                {
                                                    dt.Rows.Add(
                                                    ((dynamic)jad[i])["pr_id"],
                                                    ((dynamic)jad[i])["pr_no"],
                                                    ((dynamic)jad[i])["srs_no"],
                                                    d,
                                                    jo,
                                                    stat,
                                                    ((dynamic)jad[i])["item_code"],
                                                    ((dynamic)jad[i])["item_description"],
                                                    ((dynamic)PPDs[x])["ppd_qty"],
                                                    "",
                                                    ((dynamic)jad[i])["uom"],
                                                    ((dynamic)PPDs[x])["method"],
                                                    ((dynamic)PPDs[x])["po_pcf"],
                                                    ((dynamic)jad[i])["purpose"],
                                                    ((dynamic)jad[i])["id"], ((dynamic)PPDs[x])["supplier"]);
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
