/*
 * Carries startup data as settable properties: a JSON array, a ProcessingTasksThread instance and
 * an app id string.
 */
using TalleRel.BusinessLogic;
using Newtonsoft.Json.Linq;

namespace TalleRel.Model
{
    // 用于快速应用程序初始化的数据类
    public class FastAppInitData
    {
    /// <summary>
    /// Stays null until a caller assigns it.
    /// </summary>
    public JArray cususername { get; set; }

    #region 属性
    /// <summary>
    /// 进程任务
    /// </summary>
    public ProcessingTasksThread ProcessingTasks { get; set; }

    public string sendappid { get; set; }
        #endregion
    }
}
