/*
 * Keeps an in-memory list of chat sessions, found either by an OpenId and Dy_Openid pair or by ID,
 * behind one ReaderWriterLock. Add and Add1 insert sessions. Add1, Reset and Update refresh a
 * session's last message, visit time, visit count and Ticks stamp, and SaveMessage appends a
 * message to a session. The Get methods copy entries out under a reader lock, keeping those whose
 * Ticks string, parsed as a long, passes a comparison with the caller's value, and sort them by
 * LastVisitTime. Every method catches and discards exceptions, so a failure shows only as
 * unchanged state or an empty or null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 用户聊天历史池
/// </summary>
public class PoolTalkList
{
    /// <summary>
    /// 访问锁
    /// </summary>
    private System.Threading.ReaderWriterLock m_Lock;

    /// <summary>
    /// 聊天记录集合
    /// </summary>
    private List<PoolTalkItem> m_List;

    /// <summary>
    /// 构造函数
    /// </summary>
    public PoolTalkList()
    {
        m_List = new List<PoolTalkItem>();

        // One lock is shared by all methods. Writers take it exclusively and readers may overlap.
        m_Lock = new System.Threading.ReaderWriterLock();
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="item"></param>
    public void Add(PoolTalkItem item)
    {
        try
        {
            // The argument -1 waits without a time limit until the writer lock is granted.
            m_Lock.AcquireWriterLock(-1);
            m_List.Add(item);
        }
        catch { }
        finally
        {
            m_Lock.ReleaseWriterLock();
        }
    }

    /// <summary>
    /// 存在更新不存在添加
    /// </summary>
    public void Add1(PoolTalkItem TalkItem)
    {
        try
        {
            m_Lock.AcquireWriterLock(-1);

            // Stays false when no entry has the same OpenId and Dy_Openid, which makes the
            // incoming item be appended.
            bool bSuc = false;

            // There is no break, so every entry with a matching pair is refreshed and its
            // VisitTotal incremented, for example from 3 to 4.
            foreach (PoolTalkItem item in m_List)
            {
                if (TalkItem.OpenId == item.OpenId && TalkItem.Dy_Openid == item.Dy_Openid)
                {
                    item.LastMsg = TalkItem.LastMsg;
                    item.LastVisitTime = TalkItem.LastVisitTime;
                    item.Ticks = DateTime.Now.Ticks.ToString();
                    item.VisitTotal = item.VisitTotal + 1;

                    bSuc = true;
                }
            }

            if (!bSuc)
            {
                // The caller's object itself is stored, keeping whatever Ticks it already carries.
                m_List.Add(TalkItem);
            }
        }
        catch { }
        finally
        {
            m_Lock.ReleaseWriterLock();
        }
    }

    /// <summary>
    /// 重置访问次数
    /// </summary>
    public void Reset(string strOpenId, string strDy_OpenId, string strMsgContent)
    {
        try
        {
            m_Lock.AcquireWriterLock(-1);

            bool msgIsNull = false;
            foreach (PoolTalkItem item in m_List)
            {
                if (strOpenId == item.OpenId && strDy_OpenId == item.Dy_Openid)
                {
                    // A null or empty message keeps the existing LastMsg, while the time, Ticks
                    // and VisitTotal reset still apply.
                    msgIsNull = string.IsNullOrEmpty(strMsgContent);

                    if (!msgIsNull)
                        item.LastMsg = strMsgContent;


                    // This zero-padded, fixed-width format makes later times sort later as
                    // strings, which the OrderByDescending in the Get methods depends on.
                    item.LastVisitTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    item.Ticks = DateTime.Now.Ticks.ToString();
                    item.VisitTotal = 0;

                    // Only the first matching entry is reset.
                    break;
                }
            }
        }
        catch { }
        finally
        {
            m_Lock.ReleaseWriterLock();
        }
    }

    /// <summary>
    /// 获取聊天记录列表
    /// </summary>
    /// <param name="ticks">记录时间搓</param>
    /// <returns></returns>
    public List<PoolTalkItem> GetTalkList(long ticks)
    {
        List<PoolTalkItem> lstItem = new List<PoolTalkItem>();

        try
        {
            m_Lock.AcquireReaderLock(-1);
            // Only Ticks strictly greater than the argument pass. If any Ticks fails to parse, the
            // exception is caught before AddRange runs and an empty list is returned.
            lstItem.AddRange(m_List.Where(o => long.Parse(o.Ticks) > ticks).OrderByDescending(o => (o.LastVisitTime)).ToList());
        }
        catch { }
        finally
        {
            m_Lock.ReleaseReaderLock();
        }

        return lstItem;
    }

    /// <summary>
    /// 获取聊天记录列表
    /// </summary>
    /// <returns></returns>
    public List<PoolTalkItem> GetTalkListAll()
    {
        List<PoolTalkItem> lstItem = null;

        try
        {
            m_Lock.AcquireReaderLock(-1);
            // The list is copied, but its items are the same objects held in the pool. The result
            // is null if the copy throws.
            lstItem = m_List.ToList();
        }
        catch { }
        finally
        {
            m_Lock.ReleaseReaderLock();
        }

        return lstItem;
    }

    /// <summary>
    /// 保存聊天记录
    /// </summary>
    /// <param name="strTalkID">聊天会话ID</param>
    /// <param name="msgAutoItem">消息内容</param>
    public void SaveMessage(string strTalkID, PoolChatMsgItem msgAutoItem)
    {
        try
        {
            m_Lock.AcquireReaderLock(-1);

            for (int i = 0; i < m_List.Count; i++)
            {
                // Only the first entry whose ID matches receives the message. With no match, the
                // message is dropped.
                if (m_List[i].ID == strTalkID)
                {
                    m_List[i].Messages.Add(msgAutoItem);
                    break;
                }
            }

        }
        catch { }
        finally
        {
            m_Lock.ReleaseReaderLock();
        }
    }

    /// <summary>
    /// 更新聊天最后一句话和最后访问时间
    /// </summary>
    /// <param name="id"></param>
    /// <param name="lastmsg"></param>
    public void Update(string id, string lastmsg, string lastvisittime, int visittotal)
    {
        try
        {
            m_Lock.AcquireWriterLock(-1);

            // Matches on ID rather than the OpenId pair, and updates every entry with that ID.
            foreach (PoolTalkItem item in m_List)
            {
                if (item.ID == id)
                {
                    item.LastMsg = lastmsg;
                    item.LastVisitTime = lastvisittime;
                    item.VisitTotal = visittotal;
                    item.Ticks = DateTime.Now.Ticks.ToString();
                }
            }
        }
        catch { }
        finally
        {
            m_Lock.ReleaseWriterLock();
        }
    }

    /// <summary>
    /// 获取聊天记录列表
    /// </summary>
    /// <param name="ticks">记录时间搓</param>
    /// <returns></returns>
    public List<PoolTalkItem> GetTalkListMin(long ticks)
    {
        List<PoolTalkItem> lstItem = new List<PoolTalkItem>();

        try
        {
            m_Lock.AcquireReaderLock(-1);
            // The comparison is strict. With ticks 100 and entries stamped 90, 100 and 110, only
            // 90 is returned here, 110 is returned by GetTalkListMax, and 100 by neither.
            lstItem.AddRange(m_List.Where(o => long.Parse(o.Ticks) < ticks).OrderByDescending(o => (o.LastVisitTime)).ToList());
        }
        catch { }
        finally
        {
            m_Lock.ReleaseReaderLock();
        }

        return lstItem;
    }

    /// <summary>
    /// 获取聊天记录列表
    /// </summary>
    /// <param name="ticks">记录时间搓</param>
    /// <returns></returns>
    public List<PoolTalkItem> GetTalkListMax(long ticks)
    {
        List<PoolTalkItem> lstItem = new List<PoolTalkItem>();

        try
        {
            m_Lock.AcquireReaderLock(-1);
            // Same filter and order as GetTalkList.
            lstItem.AddRange(m_List.Where(o => long.Parse(o.Ticks) > ticks).OrderByDescending(o => (o.LastVisitTime)).ToList());
        }
        catch { }
        finally
        {
            m_Lock.ReleaseReaderLock();
        }

        return lstItem;
    }
}
