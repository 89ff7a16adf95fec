// Models this part's callers use that no file holds; members from their callers.
namespace IxreDor.Model.Jsons.CustomsMass
{
    public class CustomsMassModel
    {
    }

    public class CustomsDetailMassModel
    {
    }
}

namespace IxreDor.Model.Jsons
{
    public class SetIconInfoModel
    {
    }
}
