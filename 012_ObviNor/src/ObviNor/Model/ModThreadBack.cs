/*
 * Pairs a task name with its request parameter string.
 */
namespace ObviNor.Model
{
    public class ModThreadBack
    {
        public string TaskName { get; set; }
        public string RequestPara { get; set; }

        /// <summary>
        /// Copying the two string references fully separates the copy from the source, because
        /// strings are immutable.
        /// </summary>
        public ModThreadBack Clone()
        {
            ModThreadBack NewPara = new ModThreadBack();
            NewPara.TaskName = TaskName;
            NewPara.RequestPara = RequestPara;
            return NewPara;
        }
    }
}
