/*
 * Keeps four process-wide caches of card and course records, each a map keyed by a string id, and
 * fills them from remote JSON card data. InitQuDaoCardsCache pulls four payloads in turn. It maps
 * each entry to a record and passes it to the matching Add method, which inserts or replaces that
 * record by id under a shared writer lock. The GetDataAll methods copy one cache's values into a
 * new list under a reader lock, so callers can walk the list while a load goes on. One
 * ReaderWriterLock guards all four maps, and a separate flag stops two loads from running at once.
 */
namespace SolteTro.LR
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class QuDaoCardsCache
    {
        /// <summary>
        /// Guards only the cacheQuDaoCards flag; the four maps are guarded by locker instead.
        /// </summary>
        private static readonly object cacheLocker;
        private static Dictionary<string, ModXiaoHSCardItem> ConfigCachesCards;
        private static Dictionary<string, FeedItem> ConfigCachesJyk;
        /// <summary>
        /// True while InitQuDaoCardsCache is loading; it is set and cleared only under cacheLocker.
        /// </summary>
        private static bool cacheQuDaoCards;
        private Dictionary<int, string> dicQuDaoTable;
        /// <summary>
        /// A single lock shared by all four static maps, so a writer on any one map also blocks
        /// readers of the other three.
        /// </summary>
        private static ReaderWriterLock locker;
        private static Dictionary<string, CardItem> myCachesKSCard;
        private static Dictionary<string, ModKwaiKfCardItem> myQuDaoCardKS;
        private ReaderWriterLock wrlock;

        /// <summary>
        /// Creates all four maps empty and sets the flag to false before any static member runs, so
        /// the Get methods return empty lists until a load has added items.
        /// </summary>
        static QuDaoCardsCache()
        {
            ConfigCachesCards = new Dictionary<string, ModXiaoHSCardItem>();
            myQuDaoCardKS = new Dictionary<string, ModKwaiKfCardItem>();
            ConfigCachesJyk = new Dictionary<string, FeedItem>();
            myCachesKSCard = new Dictionary<string, CardItem>();
            cacheQuDaoCards = false;
            locker = new ReaderWriterLock();
            cacheLocker = new object();
        }

        /// <summary>
        /// Each instance gets its own table and lock, separate from the static caches that every
        /// instance shares.
        /// </summary>
        public QuDaoCardsCache()
        {
            this.dicQuDaoTable = new Dictionary<int, string>();
            this.wrlock = new ReaderWriterLock();
        }

        /// <summary>
        /// Inserts or replaces a card keyed by card_id and returns true. A null item or an empty
        /// card_id returns false without taking the lock, and any exception raised inside the lock
        /// is logged with the item's JSON and gives false.
        /// </summary>
        public static bool AddDataCards(ModXiaoHSCardItem configData)
        {
            bool flag;
            if (configData == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(configData.card_id))
            {
                return false;
            }
            try
            {
                // A timeout of -1 waits without limit, so the call blocks until every reader and
                // writer has let go.
                locker.AcquireWriterLock(-1);
                if (ConfigCachesCards == null)
                {
                    ConfigCachesCards = new Dictionary<string, ModXiaoHSCardItem>();
                }
                // Adding a card_id that is already present overwrites the old entry, so the last
                // write wins and loading the same card twice leaves one entry.
                if (!ConfigCachesCards.ContainsKey(configData.card_id))
                {
                    ConfigCachesCards.Add(configData.card_id, configData);
                }
                else
                {
                    ConfigCachesCards[configData.card_id] = configData;
                }
                flag = true;
            }
            catch (Exception exception)
            {
                flag = false;
                MyDeBug.debug(string.Format("QuDaoCardsCache_AddDataCards_Error:{0}【{1}】", JsonConvert.SerializeObject(configData), exception.ToString()));
            }
            finally
            {
                // Release errors are swallowed, for instance when the acquire itself threw and
                // this thread holds no writer lock, so the flag still reaches the caller.
                try
                {
                    locker.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return flag;
        }

        /// <summary>
        /// Does the same upsert as AddDataCards for course feed items, keyed by JykId, which the
        /// loader takes from the payload's card_id.
        /// </summary>
        public static bool AddDataJyk(FeedItem configData)
        {
            bool flag;
            if (configData == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(configData.JykId))
            {
                return false;
            }
            try
            {
                locker.AcquireWriterLock(-1);
                if (ConfigCachesJyk == null)
                {
                    ConfigCachesJyk = new Dictionary<string, FeedItem>();
                }
                if (!ConfigCachesJyk.ContainsKey(configData.JykId))
                {
                    ConfigCachesJyk.Add(configData.JykId, configData);
                }
                else
                {
                    ConfigCachesJyk[configData.JykId] = configData;
                }
                flag = true;
            }
            catch (Exception exception)
            {
                flag = false;
                MyDeBug.debug(string.Format("QuDaoCardsCache_AddDataJyk_Error:{0}【{1}】", JsonConvert.SerializeObject(configData), exception.ToString()));
            }
            finally
            {
                try
                {
                    locker.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return flag;
        }

        /// <summary>
        /// Does the same upsert for KuaiShou service cards, keyed by id; the loader fills id from
        /// the payload's card_id.
        /// </summary>
        public static bool AddDataKuaiShouCards(ModKwaiKfCardItem configData)
        {
            bool flag;
            if (configData == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(configData.id))
            {
                return false;
            }
            try
            {
                locker.AcquireWriterLock(-1);
                if (myQuDaoCardKS == null)
                {
                    myQuDaoCardKS = new Dictionary<string, ModKwaiKfCardItem>();
                }
                if (!myQuDaoCardKS.ContainsKey(configData.id))
                {
                    myQuDaoCardKS.Add(configData.id, configData);
                }
                else
                {
                    myQuDaoCardKS[configData.id] = configData;
                }
                flag = true;
            }
            catch (Exception exception)
            {
                flag = false;
                MyDeBug.debug(string.Format("QuDaoCardsCache_AddDataKuaiShouCards_Error:{0}【{1}】", JsonConvert.SerializeObject(configData), exception.ToString()));
            }
            finally
            {
                try
                {
                    locker.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return flag;
        }

        /// <summary>
        /// Does the same upsert for CardItem records, keyed by card_id, into myCachesKSCard, which
        /// is the map GetDataAllByLiuZi reads.
        /// </summary>
        public static bool AddDataLiuZi(CardItem configData)
        {
            bool flag;
            if (configData == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(configData.card_id))
            {
                return false;
            }
            try
            {
                locker.AcquireWriterLock(-1);
                if (myCachesKSCard == null)
                {
                    myCachesKSCard = new Dictionary<string, CardItem>();
                }
                if (!myCachesKSCard.ContainsKey(configData.card_id))
                {
                    myCachesKSCard.Add(configData.card_id, configData);
                }
                else
                {
                    myCachesKSCard[configData.card_id] = configData;
                }
                flag = true;
            }
            catch (Exception exception)
            {
                flag = false;
                MyDeBug.debug(string.Format("QuDaoCardsCache_AddDataLiuZi_Error:{0}【{1}】", JsonConvert.SerializeObject(configData), exception.ToString()));
            }
            finally
            {
                try
                {
                    locker.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns a new list of every cached card, or an empty list when the map is empty or the
        /// read fails; later adds do not change a list already returned.
        /// </summary>
        public static List<ModXiaoHSCardItem> GetDataAllByCard()
        {
            List<ModXiaoHSCardItem> list = new List<ModXiaoHSCardItem>();
            // The unlocked check skips locking when nothing is cached. It is repeated under the
            // reader lock because another thread may change the map between the two checks.
            if ((ConfigCachesCards != null) && (ConfigCachesCards.Count != 0))
            {
                try
                {
                    // The reader lock lets many Get calls run together but waits while any Add
                    // holds the writer lock.
                    locker.AcquireReaderLock(-1);
                    if ((ConfigCachesCards != null) && (ConfigCachesCards.Count != 0))
                    {
                        list = ConfigCachesCards.Values.ToList<ModXiaoHSCardItem>();
                    }
                }
                catch (Exception exception)
                {
                    MyDeBug.debug(string.Format("卡片—【quDaoCache_GetDataAllByCard_Error】错误信息：【{0}】", exception.ToString()));
                }
                finally
                {
                    // A failed release is ignored so that the list, possibly empty, is still
                    // returned.
                    try
                    {
                        locker.ReleaseReaderLock();
                    }
                    catch
                    {
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Takes the same snapshot read as GetDataAllByCard, but of the course feed map.
        /// </summary>
        public static List<FeedItem> GetDataAllByJyk()
        {
            List<FeedItem> list = new List<FeedItem>();
            if ((ConfigCachesJyk != null) && (ConfigCachesJyk.Count != 0))
            {
                try
                {
                    locker.AcquireReaderLock(-1);
                    if ((ConfigCachesJyk != null) && (ConfigCachesJyk.Count != 0))
                    {
                        list = ConfigCachesJyk.Values.ToList<FeedItem>();
                    }
                }
                catch (Exception exception)
                {
                    MyDeBug.debug(string.Format("精英课—【quDaoCache_GetDataAllByJyk_Error】错误信息：【{0}】", exception.ToString()));
                }
                finally
                {
                    try
                    {
                        locker.ReleaseReaderLock();
                    }
                    catch
                    {
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Takes the same snapshot read, but of the KuaiShou card map.
        /// </summary>
        public static List<ModKwaiKfCardItem> GetDataAllByKSCard()
        {
            List<ModKwaiKfCardItem> list = new List<ModKwaiKfCardItem>();
            if ((myQuDaoCardKS != null) && (myQuDaoCardKS.Count != 0))
            {
                try
                {
                    locker.AcquireReaderLock(-1);
                    if ((myQuDaoCardKS != null) && (myQuDaoCardKS.Count != 0))
                    {
                        list = myQuDaoCardKS.Values.ToList<ModKwaiKfCardItem>();
                    }
                }
                catch (Exception exception)
                {
                    MyDeBug.debug(string.Format("获取卡片—【quDaoCache_GetDataAllByCard_Error】错误信息：【{0}】", exception.ToString()));
                }
                finally
                {
                    try
                    {
                        locker.ReleaseReaderLock();
                    }
                    catch
                    {
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Takes the same snapshot read, but of the CardItem map that AddDataLiuZi fills.
        /// </summary>
        public static List<CardItem> GetDataAllByLiuZi()
        {
            List<CardItem> list = new List<CardItem>();
            if ((myCachesKSCard != null) && (myCachesKSCard.Count != 0))
            {
                try
                {
                    locker.AcquireReaderLock(-1);
                    if ((myCachesKSCard != null) && (myCachesKSCard.Count != 0))
                    {
                        list = myCachesKSCard.Values.ToList<CardItem>();
                    }
                }
                catch (Exception exception)
                {
                    MyDeBug.debug(string.Format("卡片—【quDaoCache_GetDataAllByLiuZi_Error】错误信息：【{0}】", exception.ToString()));
                }
                finally
                {
                    try
                    {
                        locker.ReleaseReaderLock();
                    }
                    catch
                    {
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Loads all four caches from remote JSON and returns true if at least one of the four
        /// sections ran to its end; it returns false at once if another load is running. The
        /// sections run in order and stand apart: an exception in one is logged, what that section
        /// already added stays, and the next section still runs. Nothing is removed, so cards
        /// missing from a newer payload stay cached.
        /// </summary>
        public static bool InitQuDaoCardsCache()
        {
            bool result = false;
            // Testing and setting the flag inside one lock means two callers cannot both pass; the
            // second one returns false.
            lock (cacheLocker)
            {
                if (cacheQuDaoCards)
                    return result;
                cacheQuDaoCards = true;
            }
            try
            {
                try
                {
                    //小胡子卡片
                    JObject data_cards = (JObject)XiaoHSAppManage.GetXHSCardsData();
                    // The payload's data is an array of per-account entries, each with its own
                    // status, userid and card list. A cast fails if the shape differs, and that
                    // ends this section in its catch.
                    JArray data_cards_list = (JArray)((JObject)data_cards)["data"];
                    foreach (JToken dataItems_cards in data_cards_list)
                    {
                        // Only entries whose status converts to true add cards. For example, with
                        // two entries, the first true with three cards and the second false, three
                        // cards are added.
                        if (TypeOperation.ToBool(dataItems_cards["response_status"]))
                        {
                            JToken datacards = (JToken)dataItems_cards["data"];
                            // An entry whose cards field is not an array is skipped rather than
                            // ending the section.
                            if (datacards["cards"] is JArray)
                            {
                                JArray dataItems_cards_list = (JArray)datacards["cards"];
                                foreach (JObject quDaoCardsItem in dataItems_cards_list)
                                {
                                    ModXiaoHSCardItem itemData = new ModXiaoHSCardItem();
                                    // The userid comes from the outer entry, not from the card, so
                                    // every card under one account shares it; bisid is the
                                    // configured websiteid for all cards.
                                    itemData.userid = dataItems_cards["userid"].ToString();
                                    itemData.bisid = Properties.Settings.Default.websiteid;
                                    // Indexing a field the card lacks gives null, and calling
                                    // ToString on it throws, which ends the section after the
                                    // cards already added.
                                    itemData.card_id = quDaoCardsItem["card_id"].ToString();
                                    itemData.card_type = quDaoCardsItem["card_type"].ToString();
                                    itemData.name = quDaoCardsItem["name"].ToString();
                                    itemData.title = quDaoCardsItem["title"].ToString();
                                    itemData.image = quDaoCardsItem["image"].ToString();
                                    // The Add result is ignored, so a card with an empty card_id
                                    // is silently dropped. If two accounts return the same
                                    // card_id, only the later one is kept.
                                    AddDataCards(itemData);
                                }
                            }
                        }
                    }
                    // Set only after the loop completes, so a section that stops partway does not
                    // count as a success on its own.
                    result = true;
                }
                catch (Exception exxxk)
                {
                    MyDeBug.debug("小胡子卡片—获取配置数据有误，错误信息：" + exxxk.ToString());
                }
                try
                {
                    //小胡子留资卡片
                    JObject data_cards = (JObject)XiaoHSAppManage.GetXHSLiuZiData();
                    // Uses the same per-account shape as the cards section, but copies fewer
                    // fields.
                    JArray data_cards_list = (JArray)((JObject)data_cards)["data"];
                    foreach (JToken dataItems_cards in data_cards_list)
                    {
                        if (TypeOperation.ToBool(dataItems_cards["response_status"]))
                        {
                            JToken datacards = (JToken)dataItems_cards["data"];
                            if (datacards["cards"] is JArray)
                            {
                                JArray dataItems_cards_list = (JArray)datacards["cards"];
                                foreach (JObject quDaoCardsItem in dataItems_cards_list)
                                {
                                    CardItem itemData = new CardItem();
                                    itemData.userid = dataItems_cards["userid"].ToString();
                                    itemData.bisid = Properties.Settings.Default.websiteid;
                                    itemData.card_id = quDaoCardsItem["card_id"].ToString();
                                    itemData.title = quDaoCardsItem["title"].ToString();
                                    itemData.image = quDaoCardsItem["image"].ToString();
                                    AddDataLiuZi(itemData);
                                }
                            }
                        }
                    }
                    result = true;
                }
                catch (Exception exxxk)
                {
                    MyDeBug.debug("小胡子卡片升级—获取配置数据有误，错误信息：" + exxxk.ToString());
                }
                try
                {
                    //小胡子精英课
                    JObject data_cards = (JObject)XiaoHSAppManage.GetJykData();
                    // Uses the same per-account shape again; only the field mapping below differs.
                    JArray data_cards_list = (JArray)((JObject)data_cards)["data"];
                    foreach (JToken dataItems_cards in data_cards_list)
                    {
                        if (TypeOperation.ToBool(dataItems_cards["response_status"]))
                        {
                            JToken datacards = (JToken)dataItems_cards["data"];
                            if (datacards["cards"] is JArray)
                            {
                                JArray dataItems_cards_list = (JArray)datacards["cards"];
                                foreach (JObject quDaoCardsItem in dataItems_cards_list)
                                {
                                    FeedItem itemData = new FeedItem();
                                    itemData.userid = dataItems_cards["userid"].ToString();
                                    itemData.bisid = Properties.Settings.Default.websiteid;
                                    // The course id is read from the payload's card_id.
                                    itemData.JykId = quDaoCardsItem["card_id"].ToString();
                                    itemData.image = quDaoCardsItem["image"].ToString();
                                    // Here card_type is indexed as an object rather than read as
                                    // text. sub_title and link_platform are set only when both
                                    // card_type and its link_urls are present; otherwise they keep
                                    // their defaults.
                                    var cpdds = quDaoCardsItem["card_type"];
                                    if (cpdds != null)
                                    {
                                        var linkUrls = cpdds["link_urls"];
                                        if (linkUrls != null)
                                        {
                                            // If either key is missing inside link_urls, the call
                                            // throws and ends the section.
                                            itemData.sub_title = linkUrls["sub_title"].ToString();
                                            itemData.link_platform = linkUrls["link_platform"].ToString();
                                        }
                                    }
                                    itemData.title = quDaoCardsItem["title"].ToString();
                                    AddDataJyk(itemData);
                                }
                            }
                        }
                    }
                    result = true;
                }
                catch (Exception exxxk)
                {
                    MyDeBug.debug("小胡子精英课—获取配置数据有误，错误信息：" + exxxk.ToString());
                }
                try
                {
                    //快手客服卡片
                    JObject data_cards = (JObject)KuaiShouAppManage.GetKuaiShouCardsData();
                    // KuaiShou entries are the cards themselves. There is no per-account wrapper
                    // and no response_status check, so every element becomes a card.
                    JArray data_cards_list = (JArray)((JObject)data_cards)["data"];
                    foreach (JToken dataItems_cards in data_cards_list)
                    {
                        ModKwaiKfCardItem itemData = new ModKwaiKfCardItem();

                        itemData.card_title = dataItems_cards["card_title"].ToString();
                        // type and sms_verification_type go through TypeOperation.ToInt; the other
                        // fields are copied as text.
                        itemData.type = TypeOperation.ToInt(dataItems_cards["type"]);
                        itemData.openid = dataItems_cards["openid"].ToString();
                        itemData.name = dataItems_cards["name"].ToString();
                        itemData.guide_words = dataItems_cards["guide_words"].ToString();
                        // ToString yields JSON text whether the field holds an array or a string
                        // containing one, so Parse accepts both; an empty string gives an empty
                        // list instead of a parse error.
                        var rightsexplain = dataItems_cards["rights_explain"].ToString();
                        if (!string.IsNullOrEmpty(rightsexplain))
                        {
                            itemData.rights_explain = Newtonsoft.Json.Linq.JArray.Parse(rightsexplain).ToObject<List<string>>();
                        }
                        else
                        {
                            itemData.rights_explain = new List<string>();
                        }
                        itemData.sms_verification_type = TypeOperation.ToInt(dataItems_cards["sms_verification_type"]);
                        itemData.button_words = dataItems_cards["button_words"].ToString();
                        itemData.audit_status = dataItems_cards["audit_status"].ToString();
                        // The cache key comes from card_id; if it is empty, AddDataKuaiShouCards
                        // rejects the card.
                        itemData.id = dataItems_cards["card_id"].ToString();
                        AddDataKuaiShouCards(itemData);
                    }
                    result = true;
                }
                catch (Exception exxxk)
                {
                    MyDeBug.debug("快手客服卡片—获取配置数据有误，错误信息：" + exxxk.ToString());
                }
            }
            catch (Exception ex)
            {
                // Catches anything that escapes the four section handlers, so the flag reset below
                // still runs.
                MyDeBug.debug("QuDaoCardsCache_InitQuDaoCardsCache_Error:" + ex.ToString());
            }
            finally
            {
                try
                {
                    // Clearing the flag in finally lets a later call load again even after a
                    // failure, so this load does not block future reloads once it ends.
                    lock (cacheLocker)
                    {
                        cacheQuDaoCards = false;
                    }
                }
                catch
                {
                }
            }
            return result;
        }
    }
}
