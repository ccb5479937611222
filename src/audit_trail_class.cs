/*
 * Records an audit-trail entry: the constructor stores the action, personnel and IP address, and
 * Create posts them as JSON via API_GetData.
 */
using System;
using DalteVel.Login;
using Newtonsoft.Json.Linq;

namespace DalteVel
{
    class Audit_Trail
    {
        string action;
        string personel;
        string ip_address;



        API_GetData api = new API_GetData();

        public Audit_Trail(string Action, string Personel,  string IP_Address)
        {
            action = Action;
            personel = Personel;
            ip_address = IP_Address;
        }

        public void Create()
        {
            JObject jsons = new JObject();
            jsons.Add("action", action);
            jsons.Add("personel", personel);
            jsons.Add("ip_address", ip_address);

            // Each call builds a new object from the stored fields, so calling Create twice posts
            // the same entry twice.
            api.postData("Audit_Trail", jsons);
        }


    }
}
