// Classes this part uses from other parts by reference (named here once for the whole part).
extern alias IxreDor;
global using PeldaRio = LRSystemConfig.PeldaRio;
global using TorvoNo = MyFunction.TorvoNo;
global using EnumTorvoNoKey = ZalneZo.EnumTorvoNoKey;
global using SendProcessMessage = LRSystemConfig.SendProcessMessage;
global using ProcessMessage = MivoLia.Codes.Common.ProcessMessage;
global using ImportFromDLL = MivoLia.Codes.Common.ImportFromDLL;
global using ConvertTo = MivoLia.Codes.Common.ConvertTo;
global using HttpUtil = MivoLia.Codes.Common.HttpUtil;
global using NPOIHelper = ObviNor.Common.NPOIHelper;
global using EmojiHelper = IxreDor::IxreDor.Common.EmojiHelper;
