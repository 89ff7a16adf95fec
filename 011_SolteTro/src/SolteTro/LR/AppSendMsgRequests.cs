namespace SolteTro.LR
{
    /// <summary>A message sent to a visitor of a quick app (serialised as the request's JSON body).</summary>
    public class QuickAppSendMsgRequest
    {
        public string sid;
        public string swtusername;
        public string source;
        public string msg;
        public string msgtype;
        public string sCompanyID;
        public string sVisitorID_s;
        public string sMsg_s;
        public string nMsgLX_n;
        public string nFileLX_n;
    }

    /// <summary>A message sent to a visitor of a Baidu smart app (serialised as the request's JSON body).</summary>
    public class bdAppSendMsgRequest
    {
        public string sid;
        public string swtusername;
        public string source;
        public string msg;
        public string msgid;
        public string msgtype;
        public string sCompanyID;
        public string sVisitorID_s;
        public string sMsg_s;
        public string nFileLX_n;
        public string robotAccType;
        public string robotAppId;
    }

    /// <summary>A message sent to a visitor of a Weibo tiny app (serialised as the request's JSON body).</summary>
    public class WkbtinyAppSendMsgRequest
    {
        public string sid;
        public string swtusername;
        public string source;
        public string msg;
        public string msgid;
        public string msgtype;
        public string sCompanyID;
        public string sVisitorID_s;
        public string sMsg_s;
        public string nFileLX_n;
        public string robotAccType;
        public string robotAppId;
    }

    /// <summary>A quick-app visitor's data as the visitor row keeps it (JSON).</summary>
    public class QuickAppUserInfo
    {
        public string cid;
        public string remarkname;
        public string lastcustomername;
        public string screenwidth;
        public string screenheight;
        public string positionx;
        public string positiony;
        public string devmac;
        public string devcode;
        public string devbrand;
        public string devfactor;
        public string devver;
        public string rpname;
        public string rpver;
        public string sysarea;
        public string syslng;
        public string sysname;
        public string sysver;
    }

    /// <summary>A Baidu smart-app visitor's data as the visitor row keeps it (JSON).</summary>
    public class BdAppUserInfo
    {
        public string source;
        public string ip;
        public string city;
        public string gender;
        public string age;
        public string mobile;
        public string qq;
        public string remark;
        public string lastcustomername;
        public string nowcustomername;
    }

    /// <summary>A Weibo tiny-app visitor's data as the visitor row keeps it (JSON).</summary>
    public class WkbtinyAppUserInfo
    {
        public string source;
        public string ip;
        public string city;
        public string gender;
        public string age;
        public string mobile;
        public string qq;
        public string remark;
        public string lastcustomername;
        public string nowcustomername;
    }

    /// <summary>A message received from a quick-app visitor.</summary>
    public class QuickAppReceivedMessage
    {
        public string source;
        public string msgtype;
        public string content;
    }

    /// <summary>The JSON body of a quick-app push: the visitor and the message.</summary>
    public class QuickAppJsonBody
    {
        public QuickAppUserInfo user;
        public QuickAppReceivedMessage msg;
    }
}
