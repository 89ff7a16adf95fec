// The CRM media server's upload address the task window formats (written from its caller): {0} the CRM token,
// {1} the site, {2} the record, {3} its kind, {4} and {5} the user's id and name, {6} the upload mode.
namespace CRM
{
    public static partial class Global
    {
        public static string UploadMediaFileUrl = string.Empty;
    }
}
