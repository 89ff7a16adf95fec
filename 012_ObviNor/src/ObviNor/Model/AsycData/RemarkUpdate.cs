/*
 * One remark change: a guid, its content text and an update tick string.
 */
namespace ObviNor.Model.AsycData
{
   public class RemarkUpdate
    {
        public string guid { get; set; }
        public string recontent { get; set; }
        public string updatetick { get; set; }
    }
}
