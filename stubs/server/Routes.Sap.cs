// Stand-in for the program's SAP service (its own base, /sap/): business partners (suppliers) and
// purchase orders, read from the SapSupplier and SapPO tables.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public partial class Server
    {
        void Register_Sap()
        {
            // suppliers: {cardCode, cardName, ...}
            MapSap("GET", "api/Supplier", r => Out("SapSupplier", Table("SapSupplier")));
            // one PO by number, or null when SAP does not know it: {DocNum, CardCode, CardName, DocStatus, DocDate, Lines:[...]}
            MapSap("GET", "api/PO/*", r =>
            {
                string po = Uri.UnescapeDataString(r.Tail ?? "").Trim('/');
                return Out("SapPO", Table("SapPO").FirstOrDefault(p => Is(p, "DocNum", po)));
            });
        }
    }
}
