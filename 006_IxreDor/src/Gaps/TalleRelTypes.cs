// Classes this part shares with 004/014 TalleRel (built there into TalleRel.exe), used by reference.
global using MsgModel = IxreDor.Model.MsgModel;
global using ArchiveModel = IxreDor.Model.Jsons.AsycArchiveData.ArchiveModel;
global using COPYDATASTRUCT = TalleRel.Common.ImportFromDLL.COPYDATASTRUCT;
global using HttpUtil = IxreDor.Common.HttpUtil;
global using ProcessMessage = TalleRel.Common.ProcessMessage;
global using SendProcessMessage = TalleRel.Common.SendProcessMessage;
global using ImportFromDLL = TalleRel.Common.ImportFromDLL;
global using LockHistoryClass = TalleRel.Common.LockHistoryClass;
global using UpdateCustomerArchiveModel = IxreDor.Model.Jsons.UpdateCustomerArchive.UpdateCustomerArchiveModel;
global using MakeChatHtmlModel = IxreDor.Model.Jsons.MakeRightHtml.MakeChatHtmlModel;
// The browser stand-in's frame and browser under the names GetChatBLL.GetChatWithPaging uses:
global using CefFrame = Chromium.Remote.CfrFrame;
global using HostBrowser = Net.HtmlUI.ChromiumCore.ChromiumBrowser;
