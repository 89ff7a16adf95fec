// Stand-ins for the hidden-value hosts the WeChat statistics window (ReportMain) reads and no file holds: texts are
// markers made from their names (nothing decoded); the window icon is the program's "online" resource image.
namespace cPqeB7G2FEW87nw8qba
{
    internal static partial class qqIPyCGf6McHQKtGddS
    {
        internal static System.Drawing.Icon online => SolteTro.LR.Properties.Resources.online;
        internal static string FFfEtJMIkna() => "[str:qqIPyCGf6McHQKtGddS.FFfEtJMIkna]";
    }
}
namespace pH1kTiw9YcSItQ0UIv
{
    internal static partial class QA46DP0I4WgBcC5SQg
    {
        internal static object ybZ8tNo7At() => "[str:QA46DP0I4WgBcC5SQg.ybZ8tNo7At]";
    }
}
namespace KZK18UQeJseKtpCT9Fk
{
    internal static partial class VWL2u5QuV8dWFeFiTkP
    {
        internal static object yHySemj2Ygv() => "[str:VWL2u5QuV8dWFeFiTkP.yHySemj2Ygv]";
    }
}
