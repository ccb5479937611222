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
        private async void Filter_View()
        {
            try
            {
                this.Enabled = false;
                frm1.Enabled = false;
                if (status == "PR Created" || status == "PR Noted" || status == "PR Declined" || status == "PR Acknowledged" || status == "PR Reviewed" || status =="PR Initial Approved" || status =="For Revision" || status=="HO For Approval")
                {
                    string srt="";
                    if(pr_all)
                    {
                        srt = "PRItems/Filter?branch=" + global.branch + "&status=" + status;
                    }
                    else
                    {
                        srt = "PRItems/Filter_Dept?branch=" + global.branch + "&dept_code=" + global.deptcode + "&status=" + status;
                    }
                    HttpResponseMessage response = await global.client.GetAsync(srt);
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
                        var arr = JArray.Parse(content);
                        dt.Rows.Clear();
                        arr = new JArray(arr.OrderBy(obj => (string)obj["srs_no"]));
                        for (int i = 0; i < arr.Count; i++)
                        {
                            string department = arr[i]["dept_code"].ToString();

                            //JO Jira - 294
                           
                            string jo_ref_no = "N/A";
                            try
                            {
                                if (arr[i]["jo_id"].ToString() != "N/A" && !String.IsNullOrEmpty(arr[i]["jo_id"].ToString()))
                                {
                                    response = await global.client.GetAsync("JobOrder/PerID?id=" + arr[i]["jo_id"].ToString());
                                    if (response.IsSuccessStatusCode)
                                    {
                                        content = await response.Content.ReadAsStringAsync();
                                        if (content == "[]" || content == "null")
                                            jo_ref_no = arr[i]["jo_id"].ToString();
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
                            string status2 = arr[i]["pr_item_status"].ToString();

                            string method = "";
                            response = await global.client.GetAsync("PPD/Per_PR_Item?pr_item_id=" + arr[i]["id"].ToString());
                            if (response.IsSuccessStatusCode)
                            {
                                content = await response.Content.ReadAsStringAsync();
                                if (content == "[]")
                                {
                                    if(global.access == "Administrator")
                                    {
                                        dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status2, arr[i]["item_code"], arr[i]["item_description"], arr[i]["replenish_qty"], "", arr[i]["uom"], method, "", arr[i]["purpose"], arr[i]["id"]);
                                    }
                                    else
                                    {
                                        //for IM and RA (must not display PR Initially Approved transaction status)
                                        if (pr_initial || pr_approved)
                                        {
                                            if (status2 == "PR Created" || status2 == "PR Noted" || status2 == "PR Acknowledged" || status2 == "For Revision" || status2 == "PR Declined" || (status2 == "PR Reviewed" && pr_initial))
                                            {

                                            }else if(pr_initial == false &&  status2 =="PR Reviewed")
                                            {
                                                 dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status2, arr[i]["item_code"], arr[i]["item_description"], arr[i]["replenish_qty"], "", arr[i]["uom"], method, "", arr[i]["purpose"], arr[i]["id"]);
                                            }
                                            else
                                            {
                                                dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status2, arr[i]["item_code"], arr[i]["item_description"], arr[i]["replenish_qty"], "", arr[i]["uom"], method, "", arr[i]["purpose"], arr[i]["id"]);
                                            }
                                        }
                                        else
                                        {
                                            dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status2, arr[i]["item_code"], arr[i]["item_description"], arr[i]["replenish_qty"], "", arr[i]["uom"], method, "", arr[i]["purpose"], arr[i]["id"]);
                                        }
                                    }
                                   
                                }
                                else
                                {
                                    JArray arr1 = JArray.Parse(content);
                                    for (int j = 0; j < arr1.Count; j++)
                                    {
                                        // Skip entries whose mapped PO/PCF is cancelled
                                        if (arr1[j]["pcf_status"].ToString() == "Cancelled" && arr1[j]["po_pcf"].ToString() != arr1[j]["pcf_entry"].ToString())
                                        {
                                            continue;
                                        }
                                        string status3 = "";

                                        if (arr1[j]["pr_item_status"].ToString() == "Pending" || arr1[j]["pr_item_status"].ToString() == "Staggered" || arr1[j]["pr_item_status"].ToString() == "Initially Closed")
                                        {
                                            status3 = arr1[j]["ppd_status"].ToString();
                                        }
                                        else
                                        {
                                            status3 = arr1[j]["pr_item_status"].ToString();
                                        }


                                        //Update Initially Closed PO when it is no longer found in SAP
                                        if ((status3 == "Initially Closed" && arr1[j]["method"].ToString() == "PO") )
                                        {
                                            HttpResponseMessage response_sap = await global.sap_client.GetAsync("api/PO/" + arr1[j]["po_pcf"].ToString());
                                            if (response_sap.IsSuccessStatusCode)
                                            {
                                                var content_sap = await response_sap.Content.ReadAsStringAsync();
                                                if (content_sap == "[]" || content_sap == "null")
                                                {
                                                    var jobject = new JObject();
                                                    jobject.Add("status", status3);
                                                    jobject.Add("po_pcf", arr1[j]["po_pcf"].ToString());
                                                    await global.client.PutAsJsonAsync("PPD/Status?pr_item_id=" + arr[i]["id"] + "&method=" + arr1[j]["method"], jobject);
                                                }
                                                
                                            }
                                            
                                        }

                                        if (global.access == "Administrator")
                                        {
                                            dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status3, arr[i]["item_code"], arr[i]["item_description"], arr1[j]["ppd_qty"], "", arr[i]["uom"], arr1[j]["method"].ToString(), arr1[j]["po_pcf"].ToString(), arr[i]["purpose"], arr[i]["id"], arr1[j]["supplier"].ToString());
                                        }
                                        else
                                        {
                                            //for IM and RA (must not display PR Initially Approved transaction status)
                                            if (pr_initial || pr_approved)
                                            {
                                                if (pr_initial && status2 == "PR Reviewed" && global.branch == "Calaca")
                                                {
                                                    dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status3, arr[i]["item_code"], arr[i]["item_description"], arr1[j]["ppd_qty"], "", arr[i]["uom"], arr1[j]["method"].ToString(), arr1[j]["po_pcf"].ToString(), arr[i]["purpose"], arr[i]["id"], arr1[j]["supplier"].ToString());
                                                }
                                                else if (pr_approved && status2 =="Reviewed" && global.branch == "Calamba")
                                                {
                                                    dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status3, arr[i]["item_code"], arr[i]["item_description"], arr1[j]["ppd_qty"], "", arr[i]["uom"], arr1[j]["method"].ToString(), arr1[j]["po_pcf"].ToString(), arr[i]["purpose"], arr[i]["id"], arr1[j]["supplier"].ToString());
                                                }
                                                else if(pr_approved)
                                                {
                                                    dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status3, arr[i]["item_code"], arr[i]["item_description"], arr1[j]["ppd_qty"], "", arr[i]["uom"], arr1[j]["method"].ToString(), arr1[j]["po_pcf"].ToString(), arr[i]["purpose"], arr[i]["id"], arr1[j]["supplier"].ToString());
                                                }
                                            }
                                            else
                                            {
                                                dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status3, arr[i]["item_code"], arr[i]["item_description"], arr1[j]["ppd_qty"], "", arr[i]["uom"], arr1[j]["method"].ToString(), arr1[j]["po_pcf"].ToString(), arr[i]["purpose"], arr[i]["id"], arr1[j]["supplier"].ToString());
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
                else
                {
                    //replenish data link to Replenish Tool
                   
                    HttpResponseMessage response = await global.client.GetAsync("PPD/Filter?branch=" + global.branch + "&status=" + status);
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
                        var arr = JArray.Parse(content);
                        
                        dt.Rows.Clear();

                        arr = new JArray(arr.OrderBy(obj => (string)obj["srs_no"]));
                        for (int i = 0; i < arr.Count; i++)
                        {
                            // Skip entries whose mapped PO/PCF is cancelled
                            if (arr[i]["pcf_status"].ToString() == "Cancelled" && arr[i]["po_pcf"].ToString() != arr[i]["pcf_entry"].ToString())
                            {
                                continue;
                            }
                            string department = arr[i]["dept_code"].ToString();
                            if (arr[i]["dept_code"].ToString() == global.deptcode || pr_all)
                            {
                                
                            //JO Jira - 294

                            string jo_ref_no = "N/A";
                            jo_ref_no = arr[i]["jo_id"].ToString();
                            if (!arr[i]["jo_id"].ToString().Equals("N/A") && !String.IsNullOrEmpty(arr[i]["jo_id"].ToString()))
                            {
                                response = await global.client.GetAsync("JobOrder/PerID?id=" + arr[i]["jo_id"].ToString());
                                if (response.IsSuccessStatusCode)
                                {
                                    content = await response.Content.ReadAsStringAsync();
                                    if (content == "[]" || content == "null")
                                        jo_ref_no = arr[i]["jo_id"].ToString();
                                else
                                {
                                    var job_order = JObject.Parse(content);
                                    jo_ref_no = job_order["jo"]["JO_Ref_No"].ToString();
                                }
                                }

                            }

                            string status2 = "";
                            if (arr[i]["pr_item_status"].ToString() == "Pending" || arr[i]["pr_item_status"].ToString() == "Staggered" || arr[i]["pr_item_status"].ToString() == "Initially Closed")
                            {
                                status2 = arr[i]["ppd_status"].ToString();
                            }
                            else
                            {
                                status2 = arr[i]["pr_item_status"].ToString();
                            }
                            dt.Rows.Add(arr[i]["pr_id"], arr[i]["pr_no"], arr[i]["srs_no"], department, jo_ref_no, status2, arr[i]["item_code"], arr[i]["item_description"], arr[i]["replenish_qty"], "", arr[i]["uom"], arr[i]["method"], arr[i]["po_pcf"].ToString(), arr[i]["purpose"], arr[i]["id"],arr[i]["supplier"]);
                            }

                        }
                        gridControl1.DataSource = dt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Enabled = true;
                frm1.Enabled = true;
            }

        }
    }
}
