using System.Data;

namespace SolteTro.LR
{
    /// <summary>A WeChat fan served through the KYJ platform: the names and the signed request values sent with each call.</summary>
    public class KYJ_Info
    {
        public string CompanyId;
        public string AppId;
        public string FansId;
        public string SessionId;
        public string Ticks;
        public string Sign;
        public string RemarkName;
        public string WeChatName;
        public string DisplayName;
    }

    /// <summary>A page of KYJ chat history as parsed from the platform's answer.</summary>
    public class KYJ_Result_Analysis_Entity
    {
        public string id;
        public DataRow[] rows;
    }

    /// <summary>One message of a KYJ history page.</summary>
    public class KYJ_Result_Analysis_Item
    {
    }

    /// <summary>An image-and-text (article) message of the KYJ platform.</summary>
    public class KYJ_Result_ImageText
    {
        public string title;
        public string url;
    }

    /// <summary>Where the history of the current KYJ session was last read up to.</summary>
    public class Current_KYJ_History_Info
    {
        public string SessionId;
        public string LastId;
        public int LastPageSize;
        public string LastOrderBy;
        public KYJ_Result_Analysis_Entity LastResult;
    }
}
