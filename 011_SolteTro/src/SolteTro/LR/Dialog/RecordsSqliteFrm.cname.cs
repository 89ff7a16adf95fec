// The cache ChangeCname (.3/.4) keeps in the history dialog that opens it (its Tag): a visitor's stored name|note
// by number.
using System.Collections;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm
    {
        public Hashtable htTel1 = new Hashtable();
    }
}
