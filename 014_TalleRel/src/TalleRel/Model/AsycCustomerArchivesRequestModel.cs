/*
 * Request parameters for customer archives: a site id, a maximum ID and a count, all held as
 * strings.
 */
namespace TalleRel.Model
{
    public class AsycCustomerArchivesRequestModel
    {
        public string siteid { get; set; }
        /// <summary>
        /// 最大ID
        /// </summary>
        public string maxtick { get; set; }
        /// <summary>
        /// 获取数量
        /// </summary>
        public string pagesize { get; set; }
    }
}
