/*
 * Gathers nine string values for one item history entry and sends them to the API under the
 * "ItemHistory" route. The constructor fixes every value, and the properties only read them back.
 * Calling post builds a JSON object from the stored fields and passes it to API_GetData.postData.
 */
using Newtonsoft.Json.Linq;
using System;

namespace DalteVel
{
    class item_history
    {
        /// <summary>
        /// Each instance creates its own API_GetData rather than sharing one.
        /// </summary>
        Login.API_GetData api = new Login.API_GetData();
        private String action;
        private String item_id;
        private String ids_no;
        private String qty_in;
        private String qty_out;
        private String balance;
        private String user;
        private String dept_code;
        private String branch;

        public String Action
        {
            get { return action;  }
        }
        public String Item_Id
        {
            get { return item_id; }
        }
        public String IDS_No
        {
            get { return ids_no; }
        }
        public String QTY_In
        {
            get { return qty_in; }
        }
        public String QTY_Out
        {
            get { return qty_out; }
        }
        public String Balance
        {
            get { return balance; }
        }
        public String User
        {
            get { return user; }
        }
        public String Dept_Code
        {
            get { return dept_code; }
        }
        public String Branch
        {
            get { return branch; }
        }

        public item_history(String Action, String Item_Id, String IDS_No, String QTY_In, String QTY_Out, String Balance, String User, String Dept_Code, String Branch)
        {
            this.action = Action;
            this.item_id = Item_Id;
            this.ids_no = IDS_No;
            this.qty_in = QTY_In;
            this.qty_out = QTY_Out;
            this.balance = Balance;
            this.user = User;
            this.dept_code = Dept_Code;
            this.branch = Branch;
        }

        /// <summary>
        /// Nothing is returned, so a caller gets no result from postData through this method.
        /// </summary>
        public void post()
        {
            // Field names follow the server's naming rather than the property names: IDS_No is
            // sent as reference_no, User as issued_by and Dept_Code as deptcode. Quantities and
            // balance are sent as the strings given, with no numeric parsing here.
            var postdata = new JObject();
            postdata.Add("item_action", action);
            postdata.Add("item_id", item_id);
            postdata.Add("reference_no", ids_no);
            postdata.Add("item_in", qty_in);
            postdata.Add("item_out", qty_out);
            postdata.Add("balance", balance);
            postdata.Add("issued_by", user);
            postdata.Add("deptcode", dept_code);
            postdata.Add("branch", branch);
            api.postData("ItemHistory", postdata);
        }
    }
}
