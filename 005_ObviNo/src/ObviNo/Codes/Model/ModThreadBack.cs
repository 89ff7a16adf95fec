/*
 * Holds an ID, a task name and a parameter string as plain settable properties.
 */
namespace ObviNo.Codes.Model
{
    /// <summary>
    /// 编辑线程，用于中端回调
    /// </summary>
    public class ModThreadBack
    {
        public string ID { set; get; }
        public string TaskName { set; get; }
        public string Para { set; get; }
    }
}
