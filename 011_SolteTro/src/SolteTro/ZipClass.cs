// The program's zip helper under the name 011 calls (SolteTro.ZipClass): 008_HistoryRecord holds it.
namespace SolteTro
{
    public class ZipClass : HistoryRecord.Common.ZipClass { }
}
