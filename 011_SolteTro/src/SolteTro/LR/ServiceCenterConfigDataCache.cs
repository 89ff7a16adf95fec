/*
 * Keeps a process-wide in-memory cache of ServiceCenterNoticeInfoItemModel entries keyed by Id,
 * held in static fields that every caller shares. InitDataDictionary reloads the cache from
 * ServiceTalleRioanage.InitTemplateSendDataWithSN. It upserts each returned entry through AddData,
 * then removes cached keys absent from the result through DeleteData, so the cache ends up
 * mirroring the latest successful load. Per-entry reads and writes take a ReaderWriterLock, while
 * a separate monitor guards only the flag that lets one refresh run at a time. Most methods catch
 * their failures, pass them to MyDeBug.debug, and return false or null instead of throwing.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SolteTro.LR
{
    public partial class ServiceCenterConfigDataCache
    {
        /// <summary>
        /// Guards the dictionary in AddData, GetDataByID, DeleteData, ClearDataDictionary and
        /// GetDataAll; readers share it, and writers hold it exclusively.
        /// </summary>
        private static ReaderWriterLock _readerWriterLock;

        /// <summary>
        /// Monitor object that protects only the IsRefreshing flag, not the dictionary itself.
        /// </summary>
        private static readonly object _syncRoot;

        /// <summary>
        /// Keyed by each entry's Id; it is created in the static constructor and re-created if a
        /// method finds it null.
        /// </summary>
        private static Dictionary<string, ServiceCenterNoticeInfoItemModel> _dataDictionary;

        /// <summary>
        /// True while an InitDataDictionary call has claimed the refresh and not yet released it;
        /// read and written only under _syncRoot.
        /// </summary>
        private static bool _isRefreshing;

        private static bool IsRefreshing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isRefreshing; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isRefreshing = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InitDataDictionary(string initType)
        {
            bool result = false;
            // The check and the set happen together under the monitor, so two threads cannot both
            // see false and start a refresh. The monitor is released before the slow load, so
            // other callers are not blocked and simply return false.
            Monitor.Enter(_syncRoot);
            try
            {
                if (IsRefreshing)
                {
                    // A concurrent caller gets false at once and leaves the refresh time
                    // unchanged, because this return lies outside the try whose finally sets that
                    // time.
                    return result;
                }
                IsRefreshing = true;
            }
            finally
            {
                Monitor.Exit(_syncRoot);
            }
            try
            {
                try
                {
                    if (_dataDictionary == null)
                    {
                        _dataDictionary = new Dictionary<string, ServiceCenterNoticeInfoItemModel>();
                    }
                    // When initType equals this resource string, the cache is emptied before
                    // loading so the load starts from nothing; for other values, existing entries
                    // stay until the stale-key pass below.
                    if (initType == GetResourceString(10860))
                    {
                        if (_dataDictionary != null && _dataDictionary.Count > 0)
                        {
                            _dataDictionary.Clear();
                        }
                    }
                    List<ServiceCenterNoticeInfoItemModel> list = null;
                    // The cache changes only when this returns true with a non-null list;
                    // otherwise the cache is left as it was and the method still reports true.
                    bool flag2 = ServiceTalleRioanage.InitTemplateSendDataWithSN(initType, ref list);
                    if (flag2 && list != null)
                    {
                        if (list.Count > 0)
                        {
                            // Used as a set of the Ids just loaded, with unused values. A
                            // duplicate Id in the list is recorded once here, while AddData lets
                            // the later entry overwrite the earlier one.
                            Dictionary<string, object> dictionary = new Dictionary<string, object>();
                            foreach (ServiceCenterNoticeInfoItemModel current in list)
                            {
                                try
                                {
                                    // Entries without an Id are skipped, and an exception on one
                                    // entry is swallowed so the remaining entries still load.
                                    if (current == null || string.IsNullOrEmpty(current.Id))
                                    {
                                        continue;
                                    }
                                    AddData(current);
                                    if (!dictionary.ContainsKey(current.Id))
                                    {
                                        dictionary.Add(current.Id, null);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            if (dictionary != null && dictionary.Count > 0)
                            {
                                try
                                {
                                    // Stale-key pass. Example: the cache holds A, B and C, and the
                                    // list returns B and D; after the upserts the cache is A, B,
                                    // C, D and the loaded set is {B, D}, so A and C go into
                                    // dictionary2 and are deleted, leaving B and D.
                                    if (_dataDictionary != null && _dataDictionary.Count > 0)
                                    {
                                        // Keys are gathered first and deleted afterwards, because
                                        // removing from _dataDictionary while enumerating it would
                                        // invalidate the enumerator.
                                        Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
                                        IDictionaryEnumerator enumerator = (IDictionaryEnumerator)_dataDictionary.GetEnumerator();
                                        while (enumerator.MoveNext())
                                        {
                                            try
                                            {
                                                // A key whose CheckData.Check_String result is null
                                                // or empty is never removed.
                                                string value = (string)CheckData.Check_String(enumerator.Key);
                                                if (string.IsNullOrEmpty(value))
                                                {
                                                    continue;
                                                }
                                                if (!dictionary.ContainsKey(value) && !dictionary2.ContainsKey(value))
                                                {
                                                    dictionary2.Add(value, null);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        if (dictionary2 != null && dictionary2.Count > 0)
                                        {
                                            foreach (string key in dictionary2.Keys)
                                            {
                                                try
                                                {
                                                    DeleteData(key);
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        else
                        {
                            // A successful but empty result empties the whole cache.
                            _dataDictionary.Clear();
                        }
                    }
                    result = true;
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format(GetResourceString(1063014), initType, ex.ToString()));
                }
            }
            finally
            {
                try
                {
                    // Runs for every call that claimed the refresh, whether the load succeeded or
                    // threw. Resetting IsRefreshing here keeps a failed load from blocking all
                    // later refreshes.
                    ServiceTalleRioanage.ServiceCenterNoticeConfigData_LastRefreshTime = DateTime.Now;
                    Monitor.Enter(_syncRoot);
                    try
                    {
                        IsRefreshing = false;
                    }
                    finally
                    {
                        Monitor.Exit(_syncRoot);
                    }
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts or replaces the entry by Id; returns false for null input, an empty Id or an
        /// exception, and true otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddData(ServiceCenterNoticeInfoItemModel configData)
        {
            bool result = false;
            if (configData != null)
            {
                if (!string.IsNullOrEmpty(configData.Id))
                {
                    try
                    {
                        // A timeout of -1 waits without limit.
                        _readerWriterLock.AcquireWriterLock(-1);
                        if (_dataDictionary == null)
                        {
                            _dataDictionary = new Dictionary<string, ServiceCenterNoticeInfoItemModel>();
                        }
                        if (!_dataDictionary.ContainsKey(configData.Id))
                        {
                            _dataDictionary.Add(configData.Id, configData);
                        }
                        else
                        {
                            _dataDictionary[configData.Id] = configData;
                        }
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        result = false;
                        MyDeBug.debug(string.Format(GetResourceString(1063190), JsonConvert.SerializeObject(configData), ex.ToString()));
                    }
                    finally
                    {
                        try
                        {
                            // Wrapped because ReleaseWriterLock throws when this thread does not
                            // hold the lock, which happens if AcquireWriterLock itself failed.
                            _readerWriterLock.ReleaseWriterLock();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    return result;
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Returns the entry stored under id, or null for an empty id, a missing key or an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ServiceCenterNoticeInfoItemModel GetDataByID(string id)
        {
            ServiceCenterNoticeInfoItemModel result = null;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    _readerWriterLock.AcquireReaderLock(-1);
                    if (_dataDictionary != null && _dataDictionary.Count != 0 && _dataDictionary.ContainsKey(id))
                    {
                        result = _dataDictionary[id];
                    }
                }
                catch (Exception ex)
                {
                    MyDeBug.debug(string.Format(GetResourceString(1063348), id, ex.ToString()));
                }
                finally
                {
                    try
                    {
                        _readerWriterLock.ReleaseReaderLock();
                    }
                    catch (Exception)
                    {
                    }
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Returns true whether or not the key was present. Returns false for an empty id, an
        /// exception, or a null dictionary, which is recreated empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteData(string id)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    _readerWriterLock.AcquireWriterLock(-1);
                    if (_dataDictionary == null)
                    {
                        _dataDictionary = new Dictionary<string, ServiceCenterNoticeInfoItemModel>();
                        result = false;
                        // This early return still runs the finally below, so the writer lock is
                        // released.
                        return result;
                    }
                    if (_dataDictionary.ContainsKey(id))
                    {
                        _dataDictionary.Remove(id);
                    }
                    result = true;
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format(GetResourceString(1063498), id, ex.ToString()));
                }
                finally
                {
                    try
                    {
                        _readerWriterLock.ReleaseWriterLock();
                    }
                    catch (Exception)
                    {
                    }
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Empties the cache under the writer lock and returns false only if an exception occurred.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ClearDataDictionary()
        {
            bool result = false;
            try
            {
                _readerWriterLock.AcquireWriterLock(-1);
                if (_dataDictionary != null && _dataDictionary.Count > 0)
                {
                    _dataDictionary.Clear();
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug(string.Format(GetResourceString(1063646), ex.ToString()));
            }
            finally
            {
                try
                {
                    _readerWriterLock.ReleaseWriterLock();
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a new list of the cached values taken under the reader lock, so callers can
        /// iterate it while the cache changes; an empty cache gives an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ServiceCenterNoticeInfoItemModel> GetDataAll()
        {
            List<ServiceCenterNoticeInfoItemModel> result = new List<ServiceCenterNoticeInfoItemModel>();
            // This unlocked check skips taking the lock when the cache looks empty; the same test
            // is repeated inside the lock before reading.
            if (_dataDictionary != null && _dataDictionary.Count != 0)
            {
                try
                {
                    _readerWriterLock.AcquireReaderLock(-1);
                    if (_dataDictionary != null && _dataDictionary.Count != 0)
                    {
                        result = _dataDictionary.Values.ToList();
                    }
                }
                catch (Exception ex)
                {
                    MyDeBug.debug(string.Format(GetResourceString(1063798), ex.ToString()));
                }
                finally
                {
                    try
                    {
                        _readerWriterLock.ReleaseReaderLock();
                    }
                    catch (Exception)
                    {
                    }
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Runs InitializeDependencies and InitializeInstance for the new instance; the cached data
        /// lives only in static fields, so instances hold none of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceCenterConfigDataCache()
        {
            InitializeDependencies();
            InitializeInstance(this);
        }

        /// <summary>
        /// Creates the lock, the monitor object and the empty dictionary before any static member
        /// is used; this is the only place the readonly _syncRoot is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ServiceCenterConfigDataCache()
        {
            InitializeDependencies();
            _readerWriterLock = new ReaderWriterLock();
            _syncRoot = new object();
            _dataDictionary = new Dictionary<string, ServiceCenterNoticeInfoItemModel>();
        }

        /// <summary>
        /// Looks up, by numeric id, the log formats and the comparison string used above, through
        /// Resources2.StringTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetResourceString(int id)
        {
            return Resources2.StringTable.tT7Og0ed8MU(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            Bootstrap.Bootstrapper.TQsyR6iz6waTR();
        }
    }
}
