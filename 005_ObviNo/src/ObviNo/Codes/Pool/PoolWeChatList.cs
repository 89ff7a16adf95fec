/*
 * Keeps an in-memory list of WeChat official account entries guarded by a ReaderWriterLock.
 * AddList replaces the whole list from a JSON array under the writer lock. GetList and
 * GetWeChatName read the list under reader locks, so they never observe it while it is being
 * refilled. Every method swallows its exceptions, which leaves callers with an empty or partial
 * result.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Threading;

namespace ObviNo.Codes.Pool
{
    /// <summary>
    /// 微信公众号集合
    /// </summary>
    public class PoolWeChatList
    {
        public PoolWeChatList()
        {
            this.rwLock = new ReaderWriterLock();
            this.list = new List<PoolWeChatItem>();
        }

        /// <summary>
        /// Each acquire below passes a timeout of -1, which waits indefinitely.
        /// </summary>
        private ReaderWriterLock rwLock;
        private List<PoolWeChatItem> list;


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="jadata"></param>
        public void AddList(JArray jadata)
        {
            try
            {
                rwLock.AcquireWriterLock(-1);
                // The old entries are dropped before parsing starts, so a failure partway through
                // leaves only the items added so far.
                list.Clear();

                for (int r = 0; r < jadata.Count; r++)
                {
                    // Each array element becomes one item, with its fields looked up by the
                    // RequestParam key names.
                    var item = new PoolWeChatItem()
                    {
                        Id = ObviNo.Codes.Common.LrExtend.ToInt(jadata[r][RequestParam.Id]),
                        NickName = ObviNo.Codes.Common.LrExtend.ToObjectString(jadata[r][RequestParam.NickName]),
                        HeadImg = ObviNo.Codes.Common.LrExtend.ToObjectString(jadata[r][RequestParam.HeadImgPath]),
                        AppId = ObviNo.Codes.Common.LrExtend.ToObjectString(jadata[r][RequestParam.AppId]),
                        Service_Type_Info = ObviNo.Codes.Common.LrExtend.ToObjectString(jadata[r][RequestParam.ServiceType_Info])
                    };

                    list.Add(item);
                }
            }
            catch
            {

            }
            finally
            {
                // Releasing the lock in finally keeps a parse error from leaving other readers and
                // writers blocked.
                rwLock.ReleaseWriterLock();
            }
        }


        /// <summary>
        /// 读取
        /// </summary>
        public List<PoolWeChatItem> GetList()
        {
            List<PoolWeChatItem> result = new List<PoolWeChatItem>();
            try
            {
                rwLock.AcquireReaderLock(-1);
                // Copies the entries into a new list, so callers can enumerate it without holding
                // the lock and later AddList calls do not alter it.
                result.AddRange(list);
            }
            catch
            {

            }
            finally
            {
                rwLock.ReleaseReaderLock();
            }
            return result;
        }

        /// <summary>
        /// 获取指定AppId的微信昵称
        /// </summary>
        public string GetWeChatName(string appid)
        {
            string result = "";
            try
            {
                rwLock.AcquireReaderLock(-1);
                foreach (var o in list)
                {
                    // Uses ordinal string equality. The first matching entry wins, and an empty
                    // string is returned when none matches.
                    if (o.AppId == appid)
                    {
                        result = o.NickName;
                        break;
                    }
                }
            }
            catch
            {

            }
            finally
            {
                rwLock.ReleaseReaderLock();
            }
            return result;
        }
    }
}
