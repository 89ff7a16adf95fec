/*
 * Builds JSON response strings for test calls from stored stage data. CreateTestHuanJieData fills
 * six static groups: branching and non-branching info, phone and obtained-phone stages. Each group
 * is a list of three stage IDs plus a dictionary mapping each ID to a JSON array text, all read
 * from the string table through LookupText. The two public builders run that loader first, then
 * take IDs as given or pick them at random through PickRandomId, parse the stage text with
 * CheckData.Check_JArray and serialize a JObject on one line. Any exception inside a builder
 * produces an empty string instead of propagating.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    /// <summary>
    /// 【测试】分治（发话术系统接口：接受到数据之后响应的结果）
    /// </summary>
    public class TestRobotServerResultData
    {
        #region 分支式话术测试数据

        /// <summary>
        /// 分支式话术：信息环节数据（环节ID，话术数组）
        /// </summary>
        private static Dictionary<string, string> branchInfoData;

        /// <summary>
        /// 分支式话术：电话环节数据（环节ID，话术数组）
        /// </summary>
        private static Dictionary<string, string> branchPhoneData;

        /// <summary>
        /// 分支式话术：获取电话环节数据（环节ID，话术数组）
        /// </summary>
        private static Dictionary<string, string> branchObtainedData;

        /// <summary>
        /// 分支式话术：信息环节ID
        /// </summary>
        private static List<string> branchInfoIds;

        /// <summary>
        /// 分支式话术：电话环节ID
        /// </summary>
        private static List<string> branchPhoneIds;

        /// <summary>
        /// 分支式话术：获取电话环节ID
        /// </summary>
        private static List<string> branchObtainedIds;

        #endregion

        #region 非分支式话术测试数据

        /// <summary>
        /// 非分支式话术：信息环节数据（环节ID，话术数组）
        /// </summary>
        private static Dictionary<string, string> plainInfoData;

        /// <summary>
        /// 非分支式话术：电话环节数据（环节ID，话术数组）
        /// </summary>
        private static Dictionary<string, string> plainPhoneData;

        /// <summary>
        /// 非分支式话术：获取电话环节数据（环节ID，话术数组）
        /// </summary>
        private static Dictionary<string, string> plainObtainedData;

        /// <summary>
        /// 非分支式话术：信息环节ID
        /// </summary>
        private static List<string> plainInfoIds;

        /// <summary>
        /// 非分支式话术：电话环节ID
        /// </summary>
        private static List<string> plainPhoneIds;

        /// <summary>
        /// 非分支式话术：获取电话环节ID
        /// </summary>
        private static List<string> plainObtainedIds;

        #endregion

        /// <summary>
        /// 【通用】加载测试数据（环节数据）
        /// </summary>
        /// <returns></returns>
        public static bool CreateTestHuanJieData()
        {
            bool result = false;
            try
            {
                #region 加载测试数据（分支式：信息环节）
                // Each group loads inside its own try, so an exception in one group, such as a
                // duplicate key rejected by Dictionary.Add, does not stop the later groups from
                // loading.
                try
                {
                    // The first three numbers are table ids for the stage IDs and the last three
                    // are ids for their texts, paired in order: keyId1 with valueId1, keyId2 with
                    // valueId2, keyId3 with valueId3.
                    LoadTestGroup(ref branchInfoData, ref branchInfoIds, 1358062, 1358148, 1358234, 1358320, 1360336, 1362352);
                }
                catch
                { }
                #endregion

                #region 加载测试数据（分支式：电话环节）
                try
                {
                    LoadTestGroup(ref branchPhoneData, ref branchPhoneIds, 1364368, 1364454, 1364540, 1364626, 1366642, 1368658);
                }
                catch
                { }
                #endregion

                #region 加载测试数据（分支式：获取电话环节）
                try
                {
                    LoadTestGroup(ref branchObtainedData, ref branchObtainedIds, 1370674, 1370760, 1370846, 1370932, 1372968, 1375004);
                }
                catch
                { }
                #endregion

                #region 加载测试数据（非分支式：信息环节）
                try
                {
                    LoadTestGroup(ref plainInfoData, ref plainInfoIds, 1377040, 1377132, 1377224, 1377316, 1379352, 1381388);
                }
                catch
                { }
                #endregion

                #region 加载测试数据（非分支式：电话环节）
                try
                {
                    LoadTestGroup(ref plainPhoneData, ref plainPhoneIds, 1383424, 1383516, 1383608, 1383700, 1385736, 1387772);
                }
                catch
                { }
                #endregion

                #region 加载测试数据（非分支式：获取电话环节）
                try
                {
                    LoadTestGroup(ref plainObtainedData, ref plainObtainedIds, 1389808, 1389900, 1389992, 1390084, 1392140, 1394196);
                }
                catch
                { }
                #endregion
            }
            catch
            { }

            return result;
        }

        /// <summary>
        /// 加载一组测试数据：数据为空时写入三个环节ID及其话术数组
        /// </summary>
        private static void LoadTestGroup(ref Dictionary<string, string> data, ref List<string> ids, int keyId1, int keyId2, int keyId3, int valueId1, int valueId2, int valueId3)
        {
            // The ref parameters let this method create the static field in place: a null field
            // becomes a new empty collection before it is filled.
            if (data == null)
            {
                data = new Dictionary<string, string>();
            }
            if (ids == null)
            {
                ids = new List<string>();
            }
            // Only the dictionary's count decides whether to fill, so after the first successful
            // load every later call from either builder changes nothing.
            if (data.Count == 0)
            {
                string key1 = LookupText(keyId1);
                string key2 = LookupText(keyId2);
                string key3 = LookupText(keyId3);
                string value1 = LookupText(valueId1);
                string value2 = LookupText(valueId2);
                string value3 = LookupText(valueId3);

                // The list keeps the order key1, key2, key3, and PickRandomId draws indexes in
                // that order.
                ids.Add(key1);
                ids.Add(key2);
                ids.Add(key3);
                data.Add(key1, value1);
                data.Add(key2, value2);
                data.Add(key3, value3);
            }
        }

        /// <summary>
        /// 从环节ID列表中随机取一个ID，随机值越界时取第一个
        /// </summary>
        private static string PickRandomId(List<string> ids)
        {
            // Any index outside 0 to Count-1 is replaced by 0 in the next step; for a three-item
            // list, a draw of 3 or -1 yields the first ID.
            int index = CheckData.GetRandom(0, ids.Count);
            if (index < 0 || index >= ids.Count)
            {
                index = 0;
            }
            // An empty list still fails here, because List indexing throws on index 0. The calling
            // builder's catch then turns that into an empty response string.
            return ids[index];
        }

        /// <summary>
        /// 【测试】分支式话术：获取华术数据
        /// </summary>
        /// <param name="isMatchedFenZhiHuaShu">是否有匹配分支式话术(是：true，否：false)</param>
        /// <param name="isHasAnswerData">是否有答案数据(是：true，否：false)</param>
        /// <param name="getinfoid">信息环节ID，为空时随机选取</param>
        /// <param name="getphoneid">电话环节ID，为空时随机选取</param>
        /// <param name="phoneobtainedid">获取电话环节ID，为空时随机选取</param>
        /// <returns></returns>
        public static string CreateTestRobotServerResultData_ForGetHuaShu(bool isMatchedFenZhiHuaShu, bool isHasAnswerData, string getinfoid, string getphoneid, string phoneobtainedid)
        {
            // The catch below also resets this, so callers get either a complete JSON text or an
            // empty string.
            string requestResult = string.Empty;

            #region 响应生成JSON
            try
            {
                // The six static groups must be populated before any ID is drawn or looked up
                // below; after the first load this call has no effect.
                CreateTestHuanJieData();

                // Keys are added in a fixed order, and JObject keeps that order when it is
                // serialized.
                JObject rootData = new JObject();                                                        //根节点
                rootData.Add(LookupText(221076), true);
                rootData.Add(LookupText(104812), string.Empty);
                rootData.Add(LookupText(1019712), LookupText(6962));

                #region 答案数据
                // Without answer data the answer key holds an empty JSON array rather than being
                // left out, so the key is present in both cases.
                if (!isHasAnswerData)
                {
                    rootData.Add(LookupText(1019900), new JArray());
                }
                else
                {
                    // The whole answer array comes from a single stored text that
                    // CheckData.Check_JArray parses.
                    string answerData = LookupText(1396252);
                    rootData.Add(LookupText(1019900), CheckData.Check_JArray(answerData));
                }
                #endregion

                rootData.Add(LookupText(1019918), string.Empty);

                // Caller-supplied IDs are used as given, and only null or empty ones are replaced
                // by a random pick. A given ID missing from the matching dictionary makes the
                // indexer throw, which ends in an empty result.
                string infoId = getinfoid;
                string phoneId = getphoneid;
                string obtainedId = phoneobtainedid;
                JObject huaShuData = new JObject();

                // Both branches add the same keys to huaShuData. They differ in the numeric type
                // (4 versus 1), one stored text value, the groups the IDs come from, and which
                // root key receives the object.
                if (isMatchedFenZhiHuaShu)
                {
                    #region 分支式话术
                    huaShuData.Add(LookupText(1019966), 4);
                    huaShuData.Add(LookupText(1019990), true);
                    huaShuData.Add(LookupText(1020014), true);
                    huaShuData.Add(LookupText(987472), 0);
                    huaShuData.Add(LookupText(1020038), LookupText(1397696));

                    if (string.IsNullOrEmpty(infoId))
                    {
                        infoId = PickRandomId(branchInfoIds);
                    }
                    if (string.IsNullOrEmpty(phoneId))
                    {
                        phoneId = PickRandomId(branchPhoneIds);
                    }
                    if (string.IsNullOrEmpty(obtainedId))
                    {
                        obtainedId = PickRandomId(branchObtainedIds);
                    }

                    // Each stage adds its ID and then the array parsed from that same ID's
                    // dictionary entry, so the two always belong together.
                    huaShuData.Add(LookupText(1020054), infoId);
                    huaShuData.Add(LookupText(742098), CheckData.Check_JArray(branchInfoData[infoId]));
                    huaShuData.Add(LookupText(1020076), phoneId);
                    huaShuData.Add(LookupText(742116), CheckData.Check_JArray(branchPhoneData[phoneId]));
                    huaShuData.Add(LookupText(1020100), obtainedId);
                    huaShuData.Add(LookupText(742136), CheckData.Check_JArray(branchObtainedData[obtainedId]));

                    // The branching data goes under the first of the two root keys while the
                    // second gets an empty object. The other branch swaps them, so exactly one key
                    // carries data.
                    rootData.Add(LookupText(1019938), huaShuData);
                    rootData.Add(LookupText(1020134), new JObject());
                    #endregion
                }
                else
                {
                    #region 非分支式话术
                    huaShuData.Add(LookupText(1019966), 1);
                    huaShuData.Add(LookupText(1019990), true);
                    huaShuData.Add(LookupText(1020014), true);
                    huaShuData.Add(LookupText(987472), 0);
                    huaShuData.Add(LookupText(1020038), LookupText(1397764));

                    if (string.IsNullOrEmpty(infoId))
                    {
                        infoId = PickRandomId(plainInfoIds);
                    }
                    if (string.IsNullOrEmpty(phoneId))
                    {
                        phoneId = PickRandomId(plainPhoneIds);
                    }
                    if (string.IsNullOrEmpty(obtainedId))
                    {
                        obtainedId = PickRandomId(plainObtainedIds);
                    }

                    huaShuData.Add(LookupText(1020054), infoId);
                    huaShuData.Add(LookupText(742098), CheckData.Check_JArray(plainInfoData[infoId]));
                    huaShuData.Add(LookupText(1020076), phoneId);
                    huaShuData.Add(LookupText(742116), CheckData.Check_JArray(plainPhoneData[phoneId]));
                    huaShuData.Add(LookupText(1020100), obtainedId);
                    huaShuData.Add(LookupText(742136), CheckData.Check_JArray(plainObtainedData[obtainedId]));

                    rootData.Add(LookupText(1019938), new JObject());
                    rootData.Add(LookupText(1020134), huaShuData);
                    #endregion
                }

                #region 发起请求
                // Formatting.None writes the JSON without indentation or line breaks.
                requestResult = rootData.ToString(Formatting.None);
                #endregion
            }
            catch
            {
                requestResult = string.Empty;
            }
            #endregion

            return requestResult;
        }

        /// <summary>
        /// 【测试】通过环节改变话术（随机选取同类的其它环节）
        /// </summary>
        /// <param name="currentHuaShuType">当前话术类型：1、2、3为非分支式话术，4、5、6为分支式话术</param>
        /// <param name="currentHuaShuDataID">当前话术ID</param>
        /// <param name="changeHuanJieKind">要求改变的环节类型：1、2、3</param>
        /// <param name="currentHuanJieDataID">当前环节数据ID</param>
        /// <returns></returns>
        public static string CreateTestRobotServerResultData_ForChangeHuaShuBySingleHuanJie(int currentHuaShuType, string currentHuaShuDataID, int changeHuanJieKind, string currentHuanJieDataID)
        {
            string requestResult = string.Empty;
            // FilterContext carries the current stage ID into the Where predicates, so each
            // candidate list leaves out the stage being replaced.
            FilterContext filter = new FilterContext();
            filter.currentHuanJieDataID = currentHuanJieDataID;

            #region 响应生成JSON
            try
            {
                CreateTestHuanJieData();

                JObject rootData = new JObject();                                                        //根节点
                rootData.Add(LookupText(221076), true);
                rootData.Add(LookupText(104812), string.Empty);
                // The caller's type and script ID are echoed back unchanged.
                rootData.Add(LookupText(1019966), currentHuaShuType);
                rootData.Add(LookupText(987494), currentHuaShuDataID);

                string huanJieDataID = string.Empty;
                JArray huaShuArray = null;

                // Types 4 to 6 use the branching groups and types 1 to 3 the non-branching ones.
                // Any other type, or a changeHuanJieKind outside 1 to 3, leaves huanJieDataID
                // empty and falls through to the fallback below.
                if (currentHuaShuType == 4 || currentHuaShuType == 5 || currentHuaShuType == 6)
                {
                    #region 分支式话术
                    if (changeHuanJieKind == 1)
                    {
                        // Example: with IDs [A, B, C] and current B, the filtered list is [A, C],
                        // and a draw of 1 picks C. If every ID equals the current one, the
                        // filtered list is empty and PickRandomId throws, so the response is an
                        // empty string rather than the fallback.
                        huanJieDataID = PickRandomId(branchInfoIds.Where(filter.MatchesPrimaryId).ToList());
                        huaShuArray = CheckData.Check_JArray(branchInfoData[huanJieDataID]);
                    }
                    else if (changeHuanJieKind == 2)
                    {
                        huanJieDataID = PickRandomId(branchPhoneIds.Where(filter.MatchesSecondaryId).ToList());
                        huaShuArray = CheckData.Check_JArray(branchPhoneData[huanJieDataID]);
                    }
                    else if (changeHuanJieKind == 3)
                    {
                        huanJieDataID = PickRandomId(branchObtainedIds.Where(filter.MatchesTertiaryId).ToList());
                        huaShuArray = CheckData.Check_JArray(branchObtainedData[huanJieDataID]);
                    }
                    #endregion
                }
                else if (currentHuaShuType == 1 || currentHuaShuType == 2 || currentHuaShuType == 3)
                {
                    #region 非分支式话术
                    if (changeHuanJieKind == 1)
                    {
                        huanJieDataID = PickRandomId(plainInfoIds.Where(filter.MatchesFourthId).ToList());
                        huaShuArray = CheckData.Check_JArray(plainInfoData[huanJieDataID]);
                    }
                    else if (changeHuanJieKind == 2)
                    {
                        huanJieDataID = PickRandomId(plainPhoneIds.Where(filter.MatchesFifthId).ToList());
                        huaShuArray = CheckData.Check_JArray(plainPhoneData[huanJieDataID]);
                    }
                    else if (changeHuanJieKind == 3)
                    {
                        huanJieDataID = PickRandomId(plainObtainedIds.Where(filter.MatchesSixthId).ToList());
                        huaShuArray = CheckData.Check_JArray(plainObtainedData[huanJieDataID]);
                    }
                    #endregion
                }

                #region 未取得话术：返回当前环节与空数组
                // The fallback also applies when the chosen stage's text parses to null or to an
                // empty array; the response then repeats the current stage ID with an empty array.
                if (string.IsNullOrEmpty(huanJieDataID) || huaShuArray == null || huaShuArray.Count == 0)
                {
                    huanJieDataID = currentHuanJieDataID;
                    huaShuArray = new JArray();
                }
                #endregion

                // The stage ID and array are written after the fallback, so they always form a
                // matching pair.
                rootData.Add(LookupText(988804), huanJieDataID);
                rootData.Add(LookupText(1028160), huaShuArray);

                #region 发起请求
                requestResult = rootData.ToString(Formatting.None);
                #endregion
            }
            catch
            {
                // This catch handles failures such as a missing dictionary key or an empty
                // candidate list.
                requestResult = string.Empty;
            }
            #endregion

            return requestResult;
        }

        /// <summary>
        /// Creating an instance runs the bootstrap call again, in addition to the static
        /// constructor's call.
        /// </summary>
        public TestRobotServerResultData()
        {
            InitializeDependencies();
        }

        /// <summary>
        /// The static constructor runs before the first static member is used, so the bootstrap
        /// call precedes any LookupText call made through this class.
        /// </summary>
        static TestRobotServerResultData()
        {
            InitializeDependencies();
        }

        /// <summary>
        /// Every JSON key and stored test text in this class is resolved here from a numeric id.
        /// The cast throws InvalidCastException if the table returns a non-string object.
        /// </summary>
        internal static string LookupText(int id)
        {
            return (string)global::Resources2.StringTable.tT7Og0ed8MU(id);
        }

        internal static void InitializeDependencies()
        {
            global::Bootstrap.Bootstrapper.TQsyR6iz6waTR();
        }

        /// <summary>
        /// All six predicates apply one rule, keeping only IDs that differ from
        /// currentHuanJieDataID. Each stage-kind call site names a different method, but the result
        /// is the same.
        /// </summary>
        private sealed class FilterContext
        {
            public string currentHuanJieDataID;

            public bool MatchesPrimaryId(string id)
            {
                return IsNotEqual(id, currentHuanJieDataID);
            }

            public bool MatchesSecondaryId(string id)
            {
                return IsNotEqual(id, currentHuanJieDataID);
            }

            public bool MatchesTertiaryId(string id)
            {
                return IsNotEqual(id, currentHuanJieDataID);
            }

            public bool MatchesFourthId(string id)
            {
                return IsNotEqual(id, currentHuanJieDataID);
            }

            public bool MatchesFifthId(string id)
            {
                return IsNotEqual(id, currentHuanJieDataID);
            }

            public bool MatchesSixthId(string id)
            {
                return IsNotEqual(id, currentHuanJieDataID);
            }

            internal static bool IsNotEqual(object left, object right)
            {
                // Both arguments are cast to string, so the comparison is by string value rather
                // than by reference; a null current ID keeps every non-null candidate.
                return (string)left != (string)right;
            }
        }
    }
}
