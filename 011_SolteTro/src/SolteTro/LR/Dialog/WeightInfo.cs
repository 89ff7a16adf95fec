// The URL-weight records FrmSetWeight edits (operator|domain|weight|tag), which no file holds; written from its calls.
namespace SolteTro.LR.Dialog
{
    public class WeightInfo
    {
        public string ID;
        public string Operater;
        public string DomainName;
        public int Weight;
        public OperType Type;
    }

    /// <summary>What a record's save does: the tags add, update and delete, or nothing.</summary>
    public enum OperType { None, Add, Update, Delete }

    /// <summary>What FrmSetWeight's worker loads.</summary>
    public enum LoadType { LoadWeightList }
}
