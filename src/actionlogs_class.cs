/*
 * Builds a JSON record of a user action and hands it to API_GetData.postData under the name
 * "ActionLogs". The constructor fixes module, action, personnel and branch for the object. Each
 * do_action call adds its own remarks and transaction id to those four values.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalteVel.Login;
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace DalteVel
{
    class actionlogs
    {
        private string module;
        public string Module { get => module; set => module = value; }

        private string action;
        public string Action { get => action; set => action = value; }

        private string personel;
        public string Personel { get => personel; set => personel = value; }

        private string branch;
        public string Branch { get => branch; set => branch = value; }

        /// <summary>
        /// One API_GetData instance is created per actionlogs object and reused by every do_action
        /// call.
        /// </summary>
        API_GetData getapi = new API_GetData();


        public actionlogs(string Module, string Action, string Personel, string Branch)
        {

            module = Module;
            action = Action;
            personel = Personel;
            branch = Branch;
        }

        public void do_action(string Remarks, string Transaction_ID)
        {
        
            // A new JObject is built on each call, so remarks and transaction_id never carry over
            // between calls, while the other four values are read from the fields as they stand.
            JObject jsons = new JObject();
            jsons.Add("module", module);
            jsons.Add("action", action);
            jsons.Add("personel", personel);
            jsons.Add("branch", branch);
            jsons.Add("remarks", Remarks);
            jsons.Add("transaction_id", Transaction_ID);
        
            getapi.postData("ActionLogs", jsons);
        }



    }
}
