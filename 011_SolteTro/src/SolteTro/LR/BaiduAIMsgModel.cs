/*
 * Serializable record carrying four string fields and a list of BaiduAIChatMsgItem entries.
 */
using System;
using System.Collections.Generic;

namespace SolteTro.LR
{
    [Serializable]
    public class BaiduAIMsgModel
    {
        public string siteid { get; set; }
        public string cid { get; set; }
        public string sessionid { get; set; }
        public string keyword { get; set; }
        public List<BaiduAIChatMsgItem> msglist { get; set; }

        /// <summary>
        /// Starts every string empty and the list empty, so a fresh instance can be read or
        /// appended to without null checks.
        /// </summary>
        public BaiduAIMsgModel()
        {
            siteid = string.Empty;
            cid = string.Empty;
            sessionid = string.Empty;
            keyword = string.Empty;
            msglist = new List<BaiduAIChatMsgItem>();
        }
    }
}
