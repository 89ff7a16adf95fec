using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace VellaRex.Codes.Pool
{
    /// <summary>
    /// 小红书账号
    /// </summary>
    public class PoolXiaoHSItem
    {
        public string UserId { get; set; }
        public string NickName { get; set; }
        public string RefEndTime { get; set; }
        public long Rank1 { get; set; }
        public string Rank2 { get; set; }
        public string Rank3 { get; set; }
        /// <summary>
        /// 账号下的 Kos 列表
        /// </summary>
        public PoolKosList KosList { get; } = new PoolKosList();

        public JObject GetJson()
        {
            return new JObject { { "userid", UserId }, { "nickname", NickName }, { "refendtime", RefEndTime }, { "rank1", Rank1 }, { "rank2", Rank2 }, { "rank3", Rank3 } };
        }
    }

    /// <summary>
    /// 小红书账号列表（按 UserId 查找）
    /// </summary>
    public class PoolXiaoHSList
    {
        private readonly ReaderWriterLock m_Lock = new ReaderWriterLock();
        private readonly List<PoolXiaoHSItem> m_List = new List<PoolXiaoHSItem>();
        public int Count => m_List.Count;

        public void Add(PoolXiaoHSItem item)
        {
            m_Lock.AcquireWriterLock(-1);
            try { m_List.Add(item); }
            finally { m_Lock.ReleaseWriterLock(); }
        }

        public void Clear()
        {
            m_Lock.AcquireWriterLock(-1);
            try { m_List.Clear(); }
            finally { m_Lock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// 没有该账号时返回 null
        /// </summary>
        public PoolXiaoHSItem Get(string userid)
        {
            m_Lock.AcquireReaderLock(-1);
            try { return m_List.Find(x => x.UserId == userid); }
            finally { m_Lock.ReleaseReaderLock(); }
        }

        public List<PoolXiaoHSItem> getList()
        {
            m_Lock.AcquireReaderLock(-1);
            try { return new List<PoolXiaoHSItem>(m_List); }
            finally { m_Lock.ReleaseReaderLock(); }
        }
    }

    /// <summary>
    /// Kos（员工号）
    /// </summary>
    public class PoolKosItem
    {
        public string EmployId { get; set; }
        public string UserId { get; set; }
        public string AuthStatus { get; set; }
        public string KosNickName { get; set; }
        public string KosUserId { get; set; }
        public string KosAvatarImg { get; set; }

        public JObject GetJson()
        {
            return new JObject { { "employid", EmployId }, { "userid", UserId }, { "authstatus", AuthStatus }, { "kosnickname", KosNickName }, { "kosuserid", KosUserId }, { "kosavatarimg", KosAvatarImg } };
        }
    }

    /// <summary>
    /// Kos 列表（按 KosUserId 存取）
    /// </summary>
    public class PoolKosList
    {
        private readonly Dictionary<string, PoolKosItem> m_Dic = new Dictionary<string, PoolKosItem>();

        public void Clear()
        {
            lock (m_Dic) m_Dic.Clear();
        }

        public void Set(PoolKosItem item)
        {
            lock (m_Dic) m_Dic[item.KosUserId ?? ""] = item;
        }

        public PoolKosItem Get(string kosuserid)
        {
            lock (m_Dic) return m_Dic.TryGetValue(kosuserid ?? "", out PoolKosItem item) ? item : null;
        }

        public List<PoolKosItem> GetList()
        {
            lock (m_Dic) return new List<PoolKosItem>(m_Dic.Values);
        }
    }

    /// <summary>
    /// 小红书粉丝
    /// </summary>
    public class PoolXiaoHSFansItem
    {
        public string XiaoHSId { get; set; }
        public string UserId { get; set; }
        public string Name { get; set; }
        public string Head { get; set; }
        public string Remark { get; set; }
        public string Oname { get; set; }
    }

    public class PoolXiaoHSFansList
    {
        private readonly List<PoolXiaoHSFansItem> m_List = new List<PoolXiaoHSFansItem>();

        public void Add(PoolXiaoHSFansItem item)
        {
            lock (m_List) m_List.Add(item);
        }

        public void Clear()
        {
            lock (m_List) m_List.Clear();
        }
    }
}
