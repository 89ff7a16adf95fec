// Stand-ins for the hidden texts TransferFrmForLogOut reads (its captions, status and error messages) and no file holds.
// They decode nothing: each returns a marker made from its name.
namespace SolteTro.LR.Dialog
{
    public partial class TransferFrmForLogOut
    {
        private static class TextProvider
        {
            internal static class C4qVp8jzES8eXs3DcPo
            {
                private static string Marker(string name) => "[str:TextProvider." + name + "]";
                internal static string tkexyNPBEZN() => Marker(nameof(tkexyNPBEZN));
                internal static string EYUxySNn46e() => Marker(nameof(EYUxySNn46e));
                internal static string JqDxykw4gTH() => Marker(nameof(JqDxykw4gTH));
                internal static string jebxy5vWU8j() => Marker(nameof(jebxy5vWU8j));
                internal static string tRlxy9Z3RGn() => Marker(nameof(tRlxy9Z3RGn));
                internal static string kiAxyH0hcEd() => Marker(nameof(kiAxyH0hcEd));
                internal static string LtpxyKQvbWo() => Marker(nameof(LtpxyKQvbWo));
                internal static string AXLxy7ZV3Ei() => Marker(nameof(AXLxy7ZV3Ei));
                internal static string c9exy3UJTg6() => Marker(nameof(c9exy3UJTg6));
                internal static string lpmxyEetgV6() => Marker(nameof(lpmxyEetgV6));
                internal static string z1bxyyfpPBv() => Marker(nameof(z1bxyyfpPBv));
                internal static string bIjxyVXta3D() => Marker(nameof(bIjxyVXta3D));
            }
        }
    }
}

namespace AppLabels
{
    internal static partial class ClientInfoProvider
    {
        internal static string CAv1e7v3GCs() => "[str:ClientInfoProvider.CAv1e7v3GCs]";
        internal static string HfT1JzhXLSi() => "[str:ClientInfoProvider.HfT1JzhXLSi]";
    }
}
