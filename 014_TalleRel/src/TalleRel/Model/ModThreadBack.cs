/*
 * Carries a task name and its request text for a thread's callback.
 */
namespace TalleRel.Model
{
    /// <summary>
    /// 线程回传
    /// </summary>
    public class ModThreadBack
    {
        public string TaskName { get; set; }

        public string RequestPara { get; set; }

        /// <summary>
        /// 克隆自身
        /// </summary>
        /// <returns></returns>
        public ModThreadBack Clone()
        {
            // Copies both string references into a new instance; strings are immutable, so setting
            // a property on the clone never changes the original.
            ModThreadBack ThreadBack = new ModThreadBack
            {
                TaskName = this.TaskName,
                RequestPara = this.RequestPara
            };

            return ThreadBack;
        }
    }
}
