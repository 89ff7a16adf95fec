/*
 * Pairs a task name with its request parameter text.
 */
namespace TalleRel.Model {
    public class ModThreadBack {
        public string TaskName { get; set; }

        public string RequestPara { get; set; }

        /// <summary>
        /// Both strings are copied by reference, and since strings are immutable, changing a
        /// property on either copy leaves the other unchanged.
        /// </summary>
        public ModThreadBack Clone() {
            ModThreadBack modThreadBack = new ModThreadBack();
            modThreadBack.TaskName = this.TaskName;
            modThreadBack.RequestPara = this.RequestPara;
            return modThreadBack;
        }
    }
}
