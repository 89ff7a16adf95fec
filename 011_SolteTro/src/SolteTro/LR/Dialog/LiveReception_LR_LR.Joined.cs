// CheckLeftContactSettingFrm's messages, which its code reads from MessageHost.MessageProvider and no file holds:
// strings the repo does not hold, each a marker made from its name.
namespace SolteTro.LR.Dialog
{
    public partial class CheckLeftContactSettingFrm
    {
        private static class MessageHost
        {
            internal static class MessageProvider
            {
                internal const string Close_Data_No_Save = "[res:Close_Data_No_Save]";
                internal const string Data_Save_Success_Return_Main_Setting_Default = "[res:Data_Save_Success_Return_Main_Setting_Default]";
                internal const string Query_Guest_Info_Check_Data_Error = "[res:Query_Guest_Info_Check_Data_Error]";
                internal const string Title_GuestContactSetting_Get = "[res:Title_GuestContactSetting_Get]";
            }
        }
    }
}
