namespace ObdaRa.Code
{
    /// <summary>
    /// STAND-IN for the part's hidden-string table (numeric ids, the table is not in the repo): decodes
    /// nothing and returns a marker made from the id. Jobs that build paths or names from it (PublicClass's
    /// database file names and folders) work on those markers.
    /// </summary>
    public class StringDecryptor
    {
        public static StringDecryptor Instance { get; } = new StringDecryptor();
        public string Decrypt(int id) => "[str:" + id + "]";
    }
}
