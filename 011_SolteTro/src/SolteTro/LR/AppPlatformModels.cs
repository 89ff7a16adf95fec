using System.Collections.Generic;

namespace SolteTro.LR
{
    /// <summary>A message to a Kuaishou fan (serialised as the request's JSON body).</summary>
    public class KuaiShouAppSendMsgRequest
    {
        public string openid;
        public string to_openid;
        public string oname;
        public int msgtype;
        public string content;
    }

    /// <summary>A message to a Juliang (Ocean Engine) fan (serialised as the request's JSON body).</summary>
    public class JuLiangAppSendMsgRequest
    {
        public string openid;
        public string to_openid;
    }

    /// <summary>A Kuaishou customer-service card (lead form) of the site, as the platform lists it.</summary>
    public class ModKwaiKfCardItem
    {
        public string id;
        public string openid;
        public string name;
        public int type;
        public string card_title;
        public string guide_words;
        public string button_words;
        public string audit_status;
        public int sms_verification_type;
        public List<string> rights_explain;
    }
}
