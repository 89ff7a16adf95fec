// The records and models the history import and the visitor counters read and write, which no file holds; written
// from their callers (App/Import, App/DataImport, DataImport, BrowserLaunch): only the members they use.
using System.Collections.Generic;

namespace SolteTro.LR
{
    /// <summary>A row of the YKT appointment statistics the import reads.</summary>
    public class YKTRecord
    {
        public long pm6_pid;
        public decimal Measure0;
        public decimal Measure1;
        public string pm6_siteid;
        public string pm6_skey;
        public string Param1;
        public string Result1;
        public string Descriptor;
    }

    /// <summary>The channel (ad source) a visitor message came through.</summary>
    public class QuDaoInfoWhenReceiveVisitorMsgModel
    {
        public string SWTID;
        public string SWTCID;
        public string SWTSID;
        public string QuDaoSID;
        public string ChannelName;
        public string QueryWord;
        public string BuyWord;
        public string AduserID;
        public string KeyWordID;
    }

    /// <summary>A mobile number item of a visitor.</summary>
    public class MobileItem
    {
    }

    /// <summary>A group of domains and the operators who sign in for it.</summary>
    public class DomainGroup
    {
        public List<string> userloginnames = new List<string>();
        public List<string> domains = new List<string>();
    }

    /// <summary>The operator's authorisation as the server sends it: its domain groups.</summary>
    public class LRAuthItem
    {
        public List<DomainGroup> GroupInfo = new List<DomainGroup>();
    }

    /// <summary>The domains of the operator's function group (PublicData.funGroupDomain).</summary>
    public class FunctionGroupDomainCache
    {
        public bool isGroupDomain;
        public List<string> totalDomains = new List<string>();
    }
}

namespace SolteTro.LR.Model
{
    /// <summary>Visitor messages counted per channel (kept as JSON in the session row).</summary>
    public class ModelQuDaoSidVisitorMsgCountItem
    {
        public string qudaosid;
        public int msgcount;
    }

    public class ModelQuDaoRobotInfoItem
    {
        public string qudaorobottype;
    }
}
