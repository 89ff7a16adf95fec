using System;

namespace HistoryRecord.Common.CustomAttributes
{
    /// <summary>
    /// 排除显示的列
    /// </summary>
    public class ColumnIgnoreDisplay : Attribute
    {
    }
}
