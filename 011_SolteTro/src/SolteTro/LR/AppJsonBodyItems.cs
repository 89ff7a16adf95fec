using System;

namespace SolteTro.LR
{
    // The item types DouYinAppJsonBody, JuLiangAppJsonBody and BaiduAIMsgModel hold, which no file holds; nothing reads
    // their members, so they carry none (JSON fills only what a type declares).
    public class DouYinAppUserInfo { }
    public class DouYinAppReceivedMessage { }
    public class JuLiangAppUserInfo { }
    public class JuLiangAppReceivedMessage { }
    [Serializable]
    public class BaiduAIChatMsgItem { }
}
