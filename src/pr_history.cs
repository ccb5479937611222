/*
 * Holds a PR id, an action and a user name, and posts them with per-call remarks as JSON to
 * "PRHistory" through the shared HTTP client in global.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DalteVel
{
    class pr_history
    {
        private String pr_id;
        private String action;
        private String username;

        public String PR_ID { get { return pr_id; } set { pr_id = value; } }
        public String Action { get { return action; } set { action = value; } }
        public String Username { get { return username; } set { username = value; } }

        public pr_history(String PR_ID, String Action, String Username)
        {
            this.pr_id = PR_ID;
            this.action = Action;
            this.username = Username;
        }

        /// <summary>
        /// Remarks are not stored, so one instance can post several entries. The result is true
        /// only for a success status code.
        /// </summary>
        public async Task<bool> Post(String Remarks)
        {
            var postdata = new JObject();
            postdata.Add("pr_id", pr_id);
            postdata.Add("action", action);
            postdata.Add("user_name", username);
            postdata.Add("remarks", Remarks);
            HttpResponseMessage response = await global.client.PostAsJsonAsync("PRHistory", postdata);
            return response.IsSuccessStatusCode;
        }
    }
}
