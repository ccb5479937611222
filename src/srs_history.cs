using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DalteVel
{
    class srs_history
    {
        private String srs_id;
        private String description;

        public srs_history(String SRS_ID, String Description)
        {
            this.srs_id = SRS_ID;
            this.description = Description;
        }

        public async Task<bool> Add(String Status)
        {
            var postdata = new JObject();
            postdata.Add("srs_id", srs_id);
            // Example: description "Request" with status "Closed" gives the action "Request -
            // Closed".
            postdata.Add("action", description + " - " + Status);
            // Read at post time, so it names whoever is signed in when Add runs, not when the
            // object was made.
            postdata.Add("user_name", global.name);
            HttpResponseMessage response = await global.client.PostAsJsonAsync("SRSHistory", postdata);
            return response.IsSuccessStatusCode;
        }
    }
}
