namespace HistoryRecord.BusinessLogic
{
    /// <summary>
    /// Names of the page functions SetCustomerTypeBLL registers and calls: JsName is the page object
    /// a call goes to (empty: the page's global scope), JsMethodName the function on it.
    /// </summary>
    internal static class JsName
    {
        public const string GetCustomerTypeBindData = "GetCustomerTypeBindData";
        public const string UpdataCustomerType = "UpdataCustomerType";
        public const string SetCustomerTypeColor_Callback = "";
        public const string AjaxRequestValidate = "";
    }

    internal static class JsMethodName
    {
        public const string SetCustomerTypeColor_Callback = "SetCustomerTypeColor_Callback";
        public const string AjaxRequestValidate = "AjaxRequestValidate";
    }

    /// <summary>The visitor's visit times, newest first (the cid goes between the two parts).</summary>
    internal static class PublicSql
    {
        public const string VisitorVtimeByEditChatType = "select id, vtime from visitors where cid = '";
        public const string VisitorVtimeByEditChatType_order = "' order by vtime desc";
    }
}
