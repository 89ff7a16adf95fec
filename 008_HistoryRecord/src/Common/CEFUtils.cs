/*
 * Defines an empty CEFUtils class with no members or behaviour.
 */
namespace HistoryRecord.Common
{
    public class CEFUtils
    {
    }
}
