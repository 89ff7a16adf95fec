/*
 * Keeps a static, process-wide cache of TecentOpenPlatformAuthConfigItem entries keyed by
 * "Swt_ID_Account_ID", shared by every caller of the class. InitDataDictionary fetches a list
 * through TXAdvertTGManager and upserts each item with AddData. It then prunes cached keys that
 * the list no longer holds via DeleteDataByKey, and reports back to TXAdvertTGManager whether
 * anything is cached and when the refresh happened. Lookups, checks, deletes, clearing and
 * snapshots use the ReaderWriterLock, while lockHelper only guards the flag that allows one reload
 * at a time. Each method catches its own exceptions, logs them through MyDeBug.debug and signals
 * failure as false, null or an empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SolteTro.LR;
using System.Threading;

namespace SolteTro.LR
{
    /// <summary>
    /// 开放平台授权数据缓存
    /// </summary>
    public class TecentOpenPlatformAuthConfigDataCache
    {
        //读写锁
        private static ReaderWriterLock rwlock = new ReaderWriterLock();
        //锁定资源，确保并发情况下，数据安全性
        private static readonly object lockHelper = new object();
        /// <summary>
        /// 存储缓存
        /// </summary>
        private static Dictionary<string, TecentOpenPlatformAuthConfigItem> dic = new Dictionary<string, TecentOpenPlatformAuthConfigItem>();
        /// <summary>
        /// 是否正在加载数据
        /// </summary>
        private static bool isInitDictionary = false;

        #region InitDataDictionary 初始化缓存
        /// <summary>
        /// 初始化缓存
        /// </summary>
        /// <param name="initType"></param>
        /// <returns></returns>
        public static bool InitDataDictionary(string initType)
        {
            // Stays false on the early exit while another reload is running and on any exception;
            // it becomes true once loading finishes, even when the fetch reported failure and
            // nothing changed.
            bool bOk = false;

            string strKey;
            object thisLock;

            thisLock = lockHelper;
            // The flag is checked and set under lockHelper so two threads cannot both see false
            // and both start a reload; the monitor is released before loading so the slow fetch
            // does not hold it.
            System.Threading.Monitor.Enter(thisLock);
            try
            {
                // A concurrent call does not wait for the running reload but returns false at
                // once; because this return sits outside the later try, the enabled flag and
                // refresh time are left untouched.
                if (isInitDictionary)
                {
                    //正在加载，直接返回
                    return bOk;
                }
                isInitDictionary = true;
            }
            finally
            {
                System.Threading.Monitor.Exit(thisLock);
            }

            // Everything from here is covered by a finally that resets the flag, so an exception
            // during loading cannot block later reloads.
            try
            {
                if (dic == null)
                {
                    dic = new Dictionary<string, TecentOpenPlatformAuthConfigItem>();
                }
                // Only the "Network" mode empties the cache before fetching; in that mode a failed
                // fetch or a null list leaves the cache empty and the enabled flag false, while
                // other modes keep old entries until the pruning below.
                if (initType == "Network")
                {
                    if (dic != null && dic.Count > 0)
                    {
                        //清除原数据
                        dic.Clear();
                    }
                }

                //读取配置数据
                List<TecentOpenPlatformAuthConfigItem> lst = null;
                // The init type is passed straight to the loader; when it returns false or a null
                // list, the cache stays as it was apart from the "Network" clear above.
                bool rnBean = TXAdvertTGManager.GetTecentOpenPlatformAuthConfigData(initType, out lst);
                if (rnBean)
                {
                    if (lst != null)
                    {
                        if (lst.Count > 0)
                        {
                            //去重复
                            Dictionary<string, object> linshidic = new Dictionary<string, object>();
                            // Each usable item is upserted, so when two items share a key the
                            // later one in the list wins; linshidic records the set of keys
                            // present in the fresh list.
                            foreach (TecentOpenPlatformAuthConfigItem item in lst)
                            {
                                // A failure on one item is swallowed so the rest of the list still
                                // loads.
                                try
                                {
                                    if (item == null)
                                    {
                                        continue;
                                    }
                                    // An item missing either ID cannot form a key, so it is
                                    // skipped here just as AddData would reject it.
                                    if (string.IsNullOrEmpty(item.Swt_ID) || string.IsNullOrEmpty(item.Account_ID))
                                    {
                                        continue;
                                    }
                                    //添加到缓存
                                    AddData(item);
                                    strKey = string.Format("{0}_{1}", item.Swt_ID, item.Account_ID);

                                    if (!linshidic.ContainsKey(strKey))
                                    {
                                        linshidic.Add(strKey, null);
                                    }
                                }
                                catch { }
                            }

                            // Pruning: any cached key not in the fresh list is stale. Example: the
                            // cache holds s1_a1 and s2_a2, the list holds s1_a1 and s3_a3; after
                            // the adds the cache has all three, linshidic has s1_a1 and s3_a3, so
                            // only s2_a2 is deleted.
                            if (linshidic != null && linshidic.Count > 0)
                            {
                                try
                                {
                                    if (dic != null && dic.Count > 0)
                                    {
                                        // Stale keys are gathered into linshi2dic first and
                                        // deleted in a second pass, so dic is not modified while
                                        // it is being enumerated.
                                        Dictionary<string, object> linshi2dic = new Dictionary<string, object>();
                                        IDictionaryEnumerator linshi1dic = dic.GetEnumerator();
                                        while (linshi1dic.MoveNext())
                                        {
                                            try
                                            {
                                                // Each key goes through CheckData.Check_String and
                                                // is skipped when that yields an empty string.
                                                strKey = (string)CheckData.Check_String(linshi1dic.Key);
                                                if (string.IsNullOrEmpty(strKey))
                                                {
                                                    continue;
                                                }
                                                if (!linshidic.ContainsKey(strKey))
                                                {
                                                    if (!linshi2dic.ContainsKey(strKey))
                                                    {
                                                        linshi2dic.Add(strKey, null);
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                        if (linshi2dic != null && linshi2dic.Count > 0)
                                        {
                                            try
                                            {
                                                foreach (string aa in linshi2dic.Keys)
                                                {
                                                    try
                                                    {
                                                        // Each removal goes through DeleteDataByKey, which
                                                        // takes the writer lock separately for every key.
                                                        DeleteDataByKey(aa);
                                                    }
                                                    catch { }
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                catch { }
                            }
                        }
                        else
                        {
                            // A successful fetch of an empty list means there should be no
                            // entries, so the cache is emptied in every mode.
                            if (dic != null && dic.Count > 0)
                            {
                                //清除原数据
                                dic.Clear();
                            }
                        }
                    }
                }

                bOk = true;
            }
            catch (Exception ex)
            {
                bOk = false;
                MyDeBug.debug(string.Format("initType:{0},InitDataDictionary error：{1}", initType, ex.ToString()));
            }
            finally
            {
                // Runs whether loading succeeded or threw: the enabled flag mirrors whether any
                // entry is cached after this reload, and the refresh time is stamped even on
                // failure.
                if (dic != null && dic.Count > 0)
                {
                    TXAdvertTGManager.TecentOpenPlatformIsEnabled = true;
                }
                else
                {
                    TXAdvertTGManager.TecentOpenPlatformIsEnabled = false;
                }

                TXAdvertTGManager.TecentOpenPlatformAuthConfigData_LastRefreshTime = DateTime.Now;

                try
                {
                    // The flag is cleared under the same lockHelper used at the start, which lets
                    // the next reload run; errors here are swallowed so they cannot replace the
                    // method's result.
                    System.Threading.Monitor.Enter(thisLock);
                    try
                    {
                        isInitDictionary = false;
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(thisLock);
                    }
                }
                catch
                { }
            }

            return bOk;
        }
        #endregion

        #region AddData 添加数据
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        public static bool AddData(TecentOpenPlatformAuthConfigItem configData)
        {
            // True once the entry is stored; false for a null item, a missing Swt_ID or
            // Account_ID, or an exception.
            bool bOk = false;

            if (configData == null)
            {
                return bOk;
            }
            // Both IDs must be non-empty because together they form the key; the empty if-branch
            // just lets the valid case fall through.
            if (!string.IsNullOrEmpty(configData.Swt_ID) && !string.IsNullOrEmpty(configData.Account_ID))
            {
            }
            else
            {
                return bOk;
            }

            try
            {
                // A timeout of -1 waits indefinitely for exclusive access, blocking until every
                // reader and any other writer has released.
                rwlock.AcquireWriterLock(-1);

                if (dic == null)
                {
                    dic = new Dictionary<string, TecentOpenPlatformAuthConfigItem>();
                }

                // The key is Swt_ID, an underscore, then Account_ID; for example "s1" and "a9"
                // give "s1_a9". Every lookup and delete rebuilds the key the same way.
                string strKey = string.Format("{0}_{1}", configData.Swt_ID, configData.Account_ID);
                bool isKeyExists = dic.ContainsKey(strKey);
                // An existing key is overwritten, so AddData acts as insert-or-replace.
                if (isKeyExists == false)
                {
                    dic.Add(strKey, configData);
                }
                else
                {
                    dic[strKey] = configData;
                }

                bOk = true;
            }
            catch (Exception ex)
            {
                bOk = false;
                MyDeBug.debug(string.Format("AddData error,data[{0}_{1}]：{2}", configData.Swt_ID, configData.Account_ID, ex.ToString()));
            }
            finally
            {
                try
                {
                    // The release has its own try, so an error from releasing is swallowed and
                    // does not escape the method.
                    rwlock.ReleaseWriterLock();
                }
                catch
                { }
            }

            return bOk;
        }
        #endregion

        #region GetDataByID 通过ID获取数据
        /// <summary>
        /// 通过ID获取数据
        /// </summary>
        /// <param name="swtid"></param>
        /// <param name="accountid"></param>
        /// <returns></returns>
        public static TecentOpenPlatformAuthConfigItem GetDataByID(string swtid, string accountid)
        {
            // Stays null for an empty ID, an empty cache, a missing key or an error.
            TecentOpenPlatformAuthConfigItem configData = null;

            if (string.IsNullOrEmpty(swtid))
            {
                return configData;
            }
            if (string.IsNullOrEmpty(accountid))
            {
                return configData;
            }
            try
            {
                // A shared reader lock lets lookups run alongside each other while excluding
                // AddData, the deletes and ClearDataDictionary.
                rwlock.AcquireReaderLock(-1);
                if (dic == null || dic.Count == 0)
                {
                    // Returning inside the try still runs the finally, so the reader lock is
                    // released.
                    return configData;
                }

                string strKey = string.Format("{0}_{1}", swtid, accountid);
                if (dic.ContainsKey(strKey))
                {
                    configData = dic[strKey];
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(string.Format("GetDataByID error.swtid：{0},accountid：{1},{2}", swtid, accountid, ex.ToString()));
            }
            finally
            {
                try
                {
                    rwlock.ReleaseReaderLock();
                }
                catch
                { }
            }
            return configData;
        }
        #endregion

        #region CheckIsHasTecentOpenPlatformAuthConfigData 检查是否有公众号开放平台授权数据
        /// <summary>
        /// 检查是否有公众号开放平台授权数据
        /// </summary>
        /// <returns></returns>
        public static bool CheckIsHasTecentOpenPlatformAuthConfigData(string swtid, string accountid)
        {
            // True only when the key exists and the stored item is non-null with both IDs
            // non-empty; the IDs are checked again on the stored item instead of relying on the
            // key.
            bool bOk = false;

            if (string.IsNullOrEmpty(swtid))
            {
                return bOk;
            }
            if (string.IsNullOrEmpty(accountid))
            {
                return bOk;
            }
            //检查数据
            try
            {
                rwlock.AcquireReaderLock(-1);
                if (dic == null || dic.Count == 0)
                {
                    return bOk;
                }

                string strKey = string.Format("{0}_{1}", swtid, accountid);
                if (dic.ContainsKey(strKey))
                {
                    TecentOpenPlatformAuthConfigItem onedata = dic[strKey];
                    if (onedata != null)
                    {
                        if (!string.IsNullOrEmpty(onedata.Swt_ID) && !string.IsNullOrEmpty(onedata.Account_ID))
                        {
                            bOk = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(string.Format("CheckIsHasTecentOpenPlatformAuthConfigData error.swtid：{0},accountid：{1},{2}", swtid, accountid, ex.ToString()));
            }
            finally
            {
                try
                {
                    rwlock.ReleaseReaderLock();
                }
                catch
                { }
            }
            return bOk;
        }
        #endregion

        #region DeleteDataByID 通过ID删除数据
        /// <summary>
        /// 通过ID删除数据
        /// </summary>
        /// <param name="swtid"></param>
        /// <param name="accountid"></param>
        public static bool DeleteDataByID(string swtid, string accountid)
        {
            // Also true when the key was never cached, so true means the key is now absent, not
            // that something was removed.
            bool bOk = false;

            if (string.IsNullOrEmpty(swtid))
            {
                return bOk;
            }
            if (string.IsNullOrEmpty(accountid))
            {
                return bOk;
            }
            try
            {
                rwlock.AcquireWriterLock(-1);

                // A null dictionary is replaced with an empty one under the writer lock and
                // reported as false.
                if (dic == null)
                {
                    dic = new Dictionary<string, TecentOpenPlatformAuthConfigItem>();
                    bOk = false;
                    return bOk;
                }

                string strKey = string.Format("{0}_{1}", swtid, accountid);
                if (dic.ContainsKey(strKey))
                {
                    dic.Remove(strKey);
                }
                bOk = true;
            }
            catch (Exception ex)
            {
                bOk = false;
                MyDeBug.debug(string.Format("DeleteDataByID error.swtid：{0},accountid：{1},{2}", swtid, accountid, ex.ToString()));
            }
            finally
            {
                try
                {
                    rwlock.ReleaseWriterLock();
                }
                catch
                { }
            }
            return bOk;
        }
        #endregion

        #region DeleteDataByKey 通过Key删除数据
        /// <summary>
        /// 通过Key删除数据
        /// </summary>
        /// <param name="keyData"></param>
        public static bool DeleteDataByKey(string keyData)
        {
            // Takes an already built key such as "s1_a9", as InitDataDictionary passes when
            // pruning; otherwise it behaves like DeleteDataByID.
            bool bOk = false;

            if (string.IsNullOrEmpty(keyData))
            {
                return bOk;
            }
            try
            {
                rwlock.AcquireWriterLock(-1);

                if (dic == null)
                {
                    dic = new Dictionary<string, TecentOpenPlatformAuthConfigItem>();
                    bOk = false;
                    return bOk;
                }

                if (dic.ContainsKey(keyData))
                {
                    dic.Remove(keyData);
                }
                bOk = true;
            }
            catch (Exception ex)
            {
                bOk = false;
                MyDeBug.debug(string.Format("DeleteDataByKey error.keyData：{0},：{1}", keyData, ex.ToString()));
            }
            finally
            {
                try
                {
                    rwlock.ReleaseWriterLock();
                }
                catch
                { }
            }
            return bOk;
        }
        #endregion

        #region ClearDataDictionary 清除缓存
        /// <summary>
        /// 清除缓存
        /// </summary>
        /// <returns></returns>
        public static bool ClearDataDictionary()
        {
            // True even when the cache was already empty; false only if locking or clearing threw.
            bool bOk = false;
            try
            {
                rwlock.AcquireWriterLock(-1);

                if (dic != null && dic.Count > 0)
                {
                    //清除原数据
                    dic.Clear();
                }
                bOk = true;
            }
            catch (Exception ex)
            {
                bOk = false;
                MyDeBug.debug("ClearDataDictionary error：" + ex.ToString());
            }
            finally
            {
                try
                {
                    rwlock.ReleaseWriterLock();
                }
                catch
                { }
            }
            return bOk;
        }
        #endregion

        #region GetDataAll 返回所有信息
        /// <summary>
        /// 返回所有信息
        /// </summary>
        /// <returns></returns>
        public static List<TecentOpenPlatformAuthConfigItem> GetDataAll()
        {
            // Starts as an empty list, so callers never receive null, even after an error.
            List<TecentOpenPlatformAuthConfigItem> lst = new List<TecentOpenPlatformAuthConfigItem>();

            // A quick exit without locking for the empty case; the same test is repeated under the
            // reader lock because the cache may change in between.
            if (dic == null || dic.Count == 0)
            {
                return lst;
            }

            try
            {
                rwlock.AcquireReaderLock(-1);

                if (dic == null || dic.Count == 0)
                {
                    return lst;
                }

                // ToList builds a new list, so later adds and deletes do not change what the
                // caller holds, and it can be iterated without the lock.
                lst = dic.Values.ToList();
            }
            catch (Exception ex)
            {
                MyDeBug.debug(string.Format("GetDataAll error：{0}", ex.ToString()));
            }
            finally
            {
                try
                {
                    rwlock.ReleaseReaderLock();
                }
                catch
                { }
            }
            return lst;
        }
        #endregion
    }
}
