/*
 * Pairs a task name with its request parameter string; Clone copies both strings into a new
 * instance.
 */
namespace ObdaNor.Model
{
    public class ModThreadBack
    {
        public string TaskName { get; set; }
        public string RequestPara { get; set; }

        public ModThreadBack Clone() {
            ModThreadBack clone = new ModThreadBack();
            clone.TaskName = this.TaskName;
            clone.RequestPara = this.RequestPara;
            return clone;
        }
    }
}
