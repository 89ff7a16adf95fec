/*
 * Keeps a list of Douyin accounts that several threads share, guarded by one ReaderWriterLock.
 * Add, GetName, Clear and Remove take the writer lock, and GetList takes the reader lock. Each
 * waits without timeout and releases in finally. Lookups match on Openid and stop at the first
 * hit. Exceptions inside the locked section are swallowed.
 */
using System.Collections.Generic;
using System.Threading;

namespace MivoLia.Codes.Pool
{
    /// <summary>
    /// <para>描述：抖音矩阵账号信息</para>
    /// </summary>
    public class PoolDouYinAccountList
    {
        private ReaderWriterLock m_Lock;
        private List<PoolDouYinAccountItem> m_List;
        /// <summary>
        /// Reads the list directly, without taking the lock.
        /// </summary>
        public int Count
        {
            get { return m_List.Count; }
        }

        public void Add(PoolDouYinAccountItem item)
        {
            try
            {
                m_Lock.AcquireWriterLock(-1);
                m_List.Add(item);
            }
            catch { }
            finally { m_Lock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// Returns the first NickName whose Openid equals id, or an empty string when there is no
        /// match.
        /// </summary>
        public string GetName(string id)
        {
            string name = "";
            try
            {
                m_Lock.AcquireWriterLock(-1);
                for (int i = 0; i < m_List.Count; i++)
                {
                    if (m_List[i].Openid == id)
                    {
                        name = m_List[i].NickName;
                        break;
                    }
                }
            }
            catch { }
            finally { m_Lock.ReleaseWriterLock(); }
            return name;
        }

        public List<PoolDouYinAccountItem> GetList()
        {
            List<PoolDouYinAccountItem> list = new List<PoolDouYinAccountItem>();
            try
            {
                m_Lock.AcquireReaderLock(-1);
                // The copy holds the same item references, so changing a returned item's
                // properties changes the stored item.
                list.AddRange(m_List);
            }
            catch { }
            finally { m_Lock.ReleaseReaderLock(); }
            return list;
        }

        public void Clear()
        {
            try
            {
                m_Lock.AcquireWriterLock(-1);
                m_List.Clear();
            }
            catch { }
            finally { m_Lock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// Removes only the first match. Later items with the same Openid stay, and no match leaves
        /// the list unchanged.
        /// </summary>
        public void Remove(string id)
        {
            try
            {
                m_Lock.AcquireWriterLock(-1);
                for (int i = 0; i < m_List.Count; i++)
                {
                    if (m_List[i].Openid == id)
                    {
                        m_List.RemoveAt(i);
                        break;
                    }
                }
            }
            catch { }
            finally { m_Lock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// The lock and the list are created here because every other member uses them.
        /// </summary>
        public PoolDouYinAccountList()
        {
            m_Lock = new ReaderWriterLock();
            m_List = new List<PoolDouYinAccountItem>();
        }
    }
}
