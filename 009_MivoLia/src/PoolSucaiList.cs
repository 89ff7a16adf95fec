/*
 * Keeps PoolSucaiItem records in one list guarded by a ReaderWriterLock, with reads taken under
 * the reader lock and changes under the writer lock. Callers can add items, read all of them or
 * only those matching a Dy_Id, clear the whole list, or remove one item by Media_ID. Exceptions
 * inside the locked sections are caught and dropped.
 */
using Net.HtmlUI;
using System.Collections.Generic;
using System.Web;
using System.Threading;

using NPOI;
using NPOI.SS.UserModel;



public class PoolSucaiList
{
    private ReaderWriterLock m_Lock;
    private List<PoolSucaiItem> m_List;
    public List<PoolSucaiItem> GetList()
    {
        List<PoolSucaiItem> ret_list = new List<PoolSucaiItem>();
        try
        {
            // A timeout of -1 makes the call wait until the lock is free.
            m_Lock.AcquireReaderLock(-1);
            // This returns the same list instance the class keeps, not a copy, so later Add and
            // Remove calls show through it.
            ret_list = m_List;
        }
        catch { }
        finally { m_Lock.ReleaseReaderLock(); }
        return ret_list;
    }
    /// <summary>
    /// Matches Dy_Id by exact string equality and returns a new list, which is empty when nothing
    /// matches.
    /// </summary>
    public List<PoolSucaiItem> GetList(string dyid)
    {
        List<PoolSucaiItem> ret_list = new List<PoolSucaiItem>();
        try
        {
            m_Lock.AcquireReaderLock(-1);
            for (int i = 0; i < m_List.Count; i++)
            { 
                
                if(m_List[i].Dy_Id == dyid)
                    ret_list.Add(m_List[i]);
            }
        }
        catch { }
        finally { m_Lock.ReleaseReaderLock(); }
        return ret_list;
    }
    public void Add(PoolSucaiItem item)
    {
        try
        {
            m_Lock.AcquireWriterLock(-1);
            m_List.Add(item);
        }
        catch { }
        finally { m_Lock.ReleaseWriterLock(); }
    }
    public void Remove()
    {
        try
        {
            m_Lock.AcquireWriterLock(-1);
            // Empties the list by removing entries one at a time from the last index down.
            for (int i = m_List.Count - 1; i >= 0; i--)
                m_List.RemoveAt(i);
        }
        catch { }
        finally { m_Lock.ReleaseWriterLock(); }
    }
    public void RemoveByid(string media_id)
    {
        try
        {
            m_Lock.AcquireWriterLock(-1);
            // Because the scan runs from the end and stops at the first hit, only the last item
            // with this Media_ID is removed when duplicates exist.
            for (int i = m_List.Count - 1; i >= 0; i--)
            { 
                
                if (m_List[i].Media_ID == media_id)
                {
                    m_List.RemoveAt(i);
                    break;
                }
            }
        }
        catch { }
        finally { m_Lock.ReleaseWriterLock(); }
    }
    public PoolSucaiList()
    {
        m_Lock = new ReaderWriterLock();
        m_List = new List<PoolSucaiItem>();
    }

}
