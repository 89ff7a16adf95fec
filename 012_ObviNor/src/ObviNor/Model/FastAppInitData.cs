/*
 * Groups three settable values, a JArray, a ProcessingTasksThread instance and the sendappid
 * string, with no logic.
 */
using ObviNor.BusinessLogic;

namespace ObviNor.Model
{
    public class FastAppInitData
    {
       public Newtonsoft.Json.Linq.JArray cususername { get; set; }
        public ProcessingTasksThread ProcessingTasks { get; set; }

        /// <summary>
        ///发送消息APPID
        /// </summary>
        public string sendappid { get; set; }
    }
}
