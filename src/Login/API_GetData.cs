using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DalteVel.Login
{
    /// <summary>
    /// Wraps the shared global.client with blocking calls; the last result of getList and getData
    /// is also kept in list and data.
    /// </summary>
    class API_GetData
    {
        public JArray list;
        public JObject data;

        // The body of a successful call ("" when it has none); null when the call fails.
        private string Send(Func<Task<HttpResponseMessage>> call)
        {
            try
            {
                // The call runs on a pool thread so it can finish while this thread blocks on
                // Result. Any exception, including a timeout, ends up as null.
                HttpResponseMessage response = Task.Run(call).Result;
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }
                string content = Task.Run(() => response.Content.ReadAsStringAsync()).Result;
                // A blank body or the literal "null" becomes "", which callers treat as no
                // content.
                return string.IsNullOrWhiteSpace(content) || content == "null" ? "" : content;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public JArray getList(string url)
        {
            string content = Send(() => global.client.GetAsync(url));
            // list is null both on failure and on an empty body, so callers must check it before
            // use.
            list = string.IsNullOrEmpty(content) ? null : JArray.Parse(content);
            return list;
        }

        public JObject getData(string url)
        {
            string content = Send(() => global.client.GetAsync(url));
            // An empty JSON array counts as no record, the same as a failed call.
            data = string.IsNullOrEmpty(content) || content == "[]" ? null : JObject.Parse(content);
            return data;
        }

        public string postData(string url, JObject obj)
        {
            return Send(() => global.client.PostAsJsonAsync(url, obj));
        }

        public string updateData(string url, JObject obj)
        {
            return Send(() => global.client.PutAsJsonAsync(url, obj));
        }
    }
}
