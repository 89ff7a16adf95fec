// Called by Program and FrmJSFun but absent from the part (written from its callers): the start data Main fills.
using ObdaNor.Model;

namespace ObdaNor
{
    public class PublicData
    {
        public static PublicData Instance = new PublicData();
        public FastAppInitData InitData;
    }
}
