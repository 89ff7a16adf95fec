/*
 * Keeps chat messages in one in-memory list guarded by a ReaderWriterLock, with every lock taken
 * using a timeout of -1 so callers wait indefinitely. Add and Update take the writer lock, while
 * lookups and JSON exports take the reader lock and release it in finally blocks. Exceptions
 * inside the locked sections are swallowed by empty catch blocks, so a failing call returns
 * whatever result it held at that point. Messages are expected to be added in creation-time order,
 * which GetMaxTickJArray relies on to stop early.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

public class PoolChatMsgList
{

    ReaderWriterLock m_Lock = null;
    List<PoolChatMsgItem> m_List = null;
    public int Count
    {
        get {
            return m_List.Count;
        }
    }
    public PoolChatMsgList()
    {

        if (true)
        {
            m_Lock = new ReaderWriterLock();
        }
        if (true)
        {
            m_List = new List<PoolChatMsgItem>();
        }
    }

    /// <summary>
    /// Scans from the newest end and stops at the first message whose MsgID equals msgid, and
    /// returns false for an empty list.
    /// </summary>
    public bool IsHaveMsgId(string msgid)
    {
        bool result;

        if (true)
        {
            result = false;

            if (true)
            {
                m_Lock.AcquireReaderLock(-1);
                try
                {
                    for (int i = m_List.Count - 1; i >= 0; i--)
                    {
                        if (m_List[i].MsgID == msgid)
                        {
                            result= true;
                            break;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    m_Lock.ReleaseReaderLock();
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the stored list instance itself rather than a copy, so the lock covers only the
    /// assignment and later Add calls show up in the returned list.
    /// </summary>
    public List<PoolChatMsgItem> GetList()
    {
        List<PoolChatMsgItem> olist = new List<PoolChatMsgItem>();

        if (true)
        {
            m_Lock.AcquireReaderLock(-1);

            try
            {
                olist = m_List;
            }
            catch
            {
            }
            finally
            {
                m_Lock.ReleaseReaderLock();
            }
        }
        return olist;
    }

    /// <summary>
    /// Walks backward from the newest message and stops at the first one whose CreateTime.Ticks is
    /// not greater than tick, so the array comes out newest first. For creation times
    /// t1&lt;t2&lt;t3 and tick between t1 and t2, the result is [t3, t2]; a newer entry stored
    /// before an older one would be missed.
    /// </summary>
    public JArray GetMaxTickJArray(long tick)
    {
        JArray oresult;

        if (true)
        {
            oresult = new JArray();

            if (true)
            {
                m_Lock.AcquireReaderLock(-1);
                try
                {
                    for (int i = m_List.Count - 1; i >= 0; i--)
                    {

                        if (true)
                        {
                            if (m_List[i].CreateTime.Ticks > tick)
                                oresult.Add(m_List[i].GetJson());
                            else
                                break;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    m_Lock.ReleaseReaderLock();
                }

            }
        }
        return oresult;
    }

    /// <summary>
    /// Exports every message in insertion order, oldest first, which is the opposite order to
    /// GetMaxTickJArray.
    /// </summary>
    public JArray GetJArray()
    {
        JArray oresult = new JArray();

        if (true)
        {
            oresult = new JArray();

            if (true)
            {
                m_Lock.AcquireReaderLock(-1);
                try
                {
                    for (int i = 0; i < m_List.Count; i++)
                    {
                        
                        if (true)
                        { 
                            oresult.Add(m_List[i].GetJson());
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    m_Lock.ReleaseReaderLock();
                }

            }
        }
        return oresult;
    }
    public void Add(PoolChatMsgItem item)
    {

        if (true)
        {
            m_Lock.AcquireWriterLock(-1);

            try
            {
                m_List.Add(item);
            }
            catch
            {
            }
            finally
            {
                m_Lock.ReleaseWriterLock();
            }
        }
    }

    /// <summary>
    /// Filters on the string Ticks property, not CreateTime, and on Cid matching openid. If any
    /// stored Ticks fails long.Parse, the exception is caught before AddRange runs, so the whole
    /// result is empty.
    /// </summary>
    public List<PoolChatMsgItem> GetListByTick(long ticks, string openid)
    {
        List<PoolChatMsgItem> olist = new List<PoolChatMsgItem>();
        if (true)
        {
            m_Lock.AcquireReaderLock(-1);
            try
            {
                olist.AddRange(m_List.Where(o => long.Parse(o.Ticks) > ticks && o.Cid == openid).ToList());
            }
            catch
            {
            }
            finally
            {
                m_Lock.ReleaseReaderLock();
            }

        } 
        return olist;
    }
    /// <summary>
    /// Updates only the first message with a matching MsgID, replacing its Ticks, Sid and Content,
    /// and returns true; returns false when no MsgID matches.
    /// </summary>
    public bool Update(string msgid , string tick, string sid, string newContent)
    {
        bool result;
        if (true)
        {
            
            result = false;

            if (true)
            {
                m_Lock.AcquireWriterLock(-1);
                try
                {

                    foreach (var i in m_List)
                    {
                        if (i.MsgID == msgid)
                        {
                            result = true;

                            if (true)
                            {
                                i.Ticks = tick; 
                            }

                            if (true)   // 更新送圣杯的用户 第一个
                            {
                                i.Sid = sid;
                            }

                            if (true)
                            {
                                i.Content = newContent;
                            }
                            break;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    m_Lock.ReleaseWriterLock();
                }

            }
        }


        return result;
    }
}
