// Stand-in for the MimeMapping package (not served by any registry): hands on to System.Web.
namespace MimeMapping
{
    public static class MimeUtility
    {
        public static string GetMimeMapping(string file)
        {
            // Types come from System.Web's table, which may not match the package's own list.
            return System.Web.MimeMapping.GetMimeMapping(file);
        }
    }
}
