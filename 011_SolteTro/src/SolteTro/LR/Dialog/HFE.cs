// The display helpers frmDelPhoneNum calls (namespace SolteTro.ComClass, as its using names) and no file holds: the
// date-time format of its two pickers (day start 00:00:00 to day end 23:59:59), and its language lookup, whose
// strings are hidden: a marker made from the id.
namespace SolteTro.ComClass
{
    public static class HFE
    {
        public static string GetDateTimeFormat() => "yyyy-MM-dd HH:mm:ss";
        public static string GetLanguage(int id) => "[str:" + id + "]";
    }
}
