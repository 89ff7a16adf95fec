// The dialogs WeiXinHistoryMessageView opens that no file holds (filter set, session types, follower pick, mass message,
// news monitoring), written from its callers: each holds only what the view reads back from it.
using System.Collections.Generic;
using System.Windows.Forms;
using WeiXin.Config.ConfigModel;

namespace WeiXin
{
    public class SessionTypeParamSet
    {
        public int AClientNum { get; set; }
        public int AUserNum { get; set; }
        public int BClientNum { get; set; }
        public int BUserNum { get; set; }
        public int CClientNum { get; set; }
        public int CUserNum { get; set; }
    }

    public class WeiXinHistoryFilterSet : Form
    {
        public WeiXinHistoryMessageView CurrentView;
        public Dictionary<string, string> FilterParamSet = new Dictionary<string, string>();
    }

    public class WeiXinHistorySessionTypeSet : Form
    {
        public WeiXinHistoryMessageView CurrentView;
        public SessionTypeParamSet SessionTypeParam = new SessionTypeParamSet();
    }

    public class WeiXinHistorySendMassMessage : Form
    {
        public string MessageContent;
    }

    public class WeiXinNewsMonitoring : Form { }
}

namespace WeiXin.Config
{
    public class WeiXinClientInFoSelect : Form
    {
        public List<WeiXinClientInFo> ResultValue;

        public WeiXinClientInFoSelect(string weiXinCode, List<WeiXinClientInFo> selected, string searchText, bool multiSelect) { }
    }
}
