/*
 * Runs one pass of the robot reply flow for a single staff row, then returns. It checks the row
 * and finds the matching staff row and the per-staff cache item. It then moves through fixed
 * stages: robot phone account, opening lines (one per call), a delayed script fetch whose JSON may
 * switch branch or stop the robot, and a fallback reply chosen from the branch line, the default
 * line or a no-answer pool. Progress is kept between calls in the cache, keyed by staff number,
 * and in flags written to the staff row, so repeated calls pick up where the last one stopped. The
 * finally block releases one count of semaphoreHuaShuThread on every exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace SolteTro.LR
{
    public partial class TuoGuanRobot
    {
        /// <summary>
        /// 线程 接收话术
        /// </summary>
        /// <param name="t"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessRow(Object t)
        {
            //邀约账号
            String strInviteStaffName = String.Empty;
            //邀约员工号
            String strInviteStaffNo = String.Empty;
            // The outer try/catch/finally covers the whole method, so an early return or an
            // unhandled exception still reaches the finally block that releases the semaphore.
            // Exceptions that escape the inner handlers are logged here with the staff name and
            // number read so far; both stay empty if the failure comes before they are read.
            try
            {
                // The argument arrives as Object, so a null value ends the call with nothing done.
                if (t == null)
                {
                    return;
                }
                //数据行
                DataRow dataRow = t as DataRow;
                // Any argument that is not a DataRow is ignored in the same way.
                if (dataRow == null)
                {
                    return;
                }
                //邀约员工号
                strInviteStaffNo = CommonFun.GetRowObjToString(dataRow[DataRowKey.inviteStaffNo]);
                // The staff number is the key for every cache read and write below, so a row
                // without one is skipped.
                if (CheckData.IsEmpty(strInviteStaffNo))
                {
                    return;
                }
                //通过邀约员工号获取托管数据行
                DataRow drStaffName = DBHelperCommon.GetStaffName(ParametersManage.PD.ods.Tables, strInviteStaffNo);
                // The staff number is looked up in the tables of ParametersManage.PD.ods. With no
                // matching row there is no account, customer count or flag to work with. The row
                // found here is the one written to later (deleteStatus, deleteFlag).
                if (drStaffName == null)
                {
                    return;
                }
                //邀约员工账号
                strInviteStaffName = CommonFun.GetRowObjToString(drStaffName[DataRowKey.inviteStaffName]);
                //企微号
                int corp_id = CheckData.GetIntStr(drStaffName[DataRowKey.corpID]);
                //托管标识
                bool delete_status = CheckData.GetBoolStr(drStaffName[DataRowKey.deleteStatus]);
                //话术已处理标识
                bool delete_flag = CheckData.GetBoolStr(drStaffName[DataRowKey.deleteFlag]);
                //客户数
                int init_member_num = CheckData.GetIntStr(drStaffName[DataRowKey.initMemberNum]);
                //企微号 小于10，大于3，并且不等于6 && 已托管
                if (!(corp_id < 10 && corp_id > 3 && corp_id != 6 && delete_status))
                {
                    //清除话术缓存
                    ClearTuoGuanRobotHuaShuCache(strInviteStaffNo);
                    // Only corp_id values 4, 5, 7, 8 and 9 with deleteStatus true go on; for
                    // example 6 or 10 fail. On failure the cached reply state for this staff
                    // number is cleared before returning.
                    return;
                }
                // deleteFlag is set at the end of this method when no reply text could be found.
                // While it reads as true, calls stop here; the stop path below clears it.
                if (delete_flag)
                {
                    return;
                }

                if (init_member_num < 0)
                {
                    // A negative customer count is treated as zero, so the later tests on
                    // init_member_num > 0 read it as having no customers.
                    init_member_num = 0;
                }
                //获取缓存中的客户信息
                ModVisitorRobotHuaShuItem visitorRobotHuaShuItem = TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShu_GetVisitorRobotHuaShuItem(strInviteStaffNo);
                // When the cache has no item for this staff number, or the item has no acctid, an
                // add is attempted. The ref argument lets the add hand back an item, and its bool
                // result is not used; the next test decides whether to go on.
                if (visitorRobotHuaShuItem == null || CheckData.IsEmpty(visitorRobotHuaShuItem.acctid))
                {
                    //添加缓存
                    bool isAdded = TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_Add(strInviteStaffName, strInviteStaffNo, ref visitorRobotHuaShuItem);
                }
                if (visitorRobotHuaShuItem == null || CheckData.IsEmpty(visitorRobotHuaShuItem.acctid))
                {
                    // If the item is still missing or still has no acctid after the add, nothing
                    // below can run.
                    return;
                }
                #region 更新客户的邀约账号
                //缓存没有邀约账号 && 有邀约账号
                if (CheckData.IsEmpty(visitorRobotHuaShuItem.inviteStaffName) && !CheckData.IsEmpty(strInviteStaffName))
                {
                    // The account name is copied into the cache only when the cache lacks one and
                    // the staff row has one, so a cached name is never overwritten here.
                    Dictionary<String, Object> dictProperty = new Dictionary<String, Object>();
                    //邀约账号
                    dictProperty.Add(DBHelperCommon.FieldInviteStaffName, strInviteStaffName);
                    TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(strInviteStaffNo, dictProperty);
                }
                #endregion

                //唤术已经进行过
                if (visitorRobotHuaShuItem.isRobotHuaShuReceive)
                {
                    // isRobotHuaShuReceive is written further down, when the stop path hands a
                    // reply to ProcessAutoMessage. Calls that then read it as true stop at this
                    // point.
                    return;
                }
                // Errors while fetching the robot phone account are logged and swallowed, so the
                // opening and reply stages still run in this call.
                try
                {
                    //未获取互动手机账号
                    if (visitorRobotHuaShuItem.isGetRobotPhone == false)
                    {
                        String robot_user = String.Empty;
                        String robot_pwd = String.Empty;
                        //获取互动手机账号，密码
                        bool isGetRobotPhone = RobotManage.GetRobotPhone(ref robot_user, ref robot_pwd);
                        // The account is stored when the fetch reports success and at least one of
                        // user or password is non-empty. A user with an empty password still
                        // counts; both empty does not.
                        if (isGetRobotPhone && !(CheckData.IsEmpty(robot_user) && CheckData.IsEmpty(robot_pwd)))
                        {
                            Dictionary<String, Object> dictProperty = new Dictionary<String, Object>();
                            dictProperty.Add(DBHelperCommon.FieldIsGetRobotPhone, true);
                            dictProperty.Add(DBHelperCommon.FieldRobotPwd, robot_pwd);
                            dictProperty.Add(DBHelperCommon.FieldRobotUser, robot_user);
                            TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(strInviteStaffNo, dictProperty);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged with the account and staff number, and the call goes on
                    // to the opening stage.
                    LogManage.LogError(String.Format(ConstantRobot.逻辑_唤术_开场白_失败, ex.ToString(), strInviteStaffName, strInviteStaffNo));
                }
                //转换的开场白
                string strOpenChangBais = String.Empty;
                //是否已获取转换的开场白
                bool isPartOpenChangBai = false;
                // While the opening stage is unfinished, at most one opening line is sent per
                // call. The stored step index holds the position of the last line sent, and 999 is
                // the value this block writes for the final line and reads back as "all sent".
                try
                {
                    //开场白未完成
                    if (visitorRobotHuaShuItem.isOpenChangBai == false)
                    {
                        //已发送的开场白下标
                        int _getKaiChangBaisNum = TuoGuanRobotHuaShuCache.GetSendStepIndex(strInviteStaffNo, CommonEnum.EnumSendTGRobotStepType.KaiChangBai, String.Empty);
                        //有客户 || 开场白已经发送完
                        bool isKaiChangBaiEnd = init_member_num > 0 || _getKaiChangBaisNum == 999;
                        // The opening stage is skipped when the row reports customers or the
                        // stored index is 999. In both cases control falls through to marking the
                        // stage complete.
                        if (isKaiChangBaiEnd == false)
                        {
                            //获取关键词指向开场白
                            String strKeyWords = CommonFun.GetRowObjToString(CacheRobotSetting.GetValue(CommonEnum.RobotSettingParamKeyEnum.keywordfirstmsg));
                            //获取开场白
                            String strKaiChangBais = CommonFun.GetRowObjToString(CacheRobotSetting.GetValue(CommonEnum.RobotSettingParamKeyEnum.firstmsg));

                            // keyWrodsList gathers the lines to send. Keyword-based lines come
                            // first, and the plain opening setting is the fallback when none are
                            // produced.
                            List<String> keyWrodsList = new List<String>();
                            //获取开场白转换值
                            Access.BrowserStartupHelper.TryResolveFieldValue(drStaffName, ref strOpenChangBais);
                            isPartOpenChangBai = true;

                            //获取符合关键词的开场白
                            if (CheckData.IsEmpty(strOpenChangBais) == false && CheckData.IsEmpty(strKeyWords) == false)
                            {
                                // Keyword templates are split on Flag.ddflag, with empty pieces
                                // dropped; keyword lines are built only when both the resolved
                                // value and the keyword setting are non-empty.
                                String[] ArrkeyWords = strKeyWords.Split(new String[] { Flag.ddflag }, StringSplitOptions.RemoveEmptyEntries);
                                if (ArrkeyWords != null && ArrkeyWords.Length > 0)
                                {
                                    foreach (String kw in ArrkeyWords)
                                    {
                                        // Each template has every match of the Flag.macthFlag
                                        // pattern replaced by the resolved value, ignoring case.
                                        // Results that come out empty are skipped.
                                        String txt = Regex.Replace(kw, Flag.macthFlag, strOpenChangBais, RegexOptions.IgnoreCase);
                                        if (CheckData.IsEmpty(txt))
                                        {
                                            continue;
                                        }
                                        keyWrodsList.Add(txt);
                                    }
                                }
                            }

                            //没有关键词开场白
                            if ((keyWrodsList == null || keyWrodsList.Count == 0) && CheckData.IsEmpty(strKaiChangBais) == false)
                            {
                                //分割开场白
                                keyWrodsList = strKaiChangBais.Split(new String[] { Flag.ddflag }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            }
                            //有未发送的开场白
                            if (keyWrodsList != null && keyWrodsList.Count > 0 && _getKaiChangBaisNum < keyWrodsList.Count - 1)
                            {
                                for (int _iKaiChangBaiIndex = 0; _iKaiChangBaiIndex < keyWrodsList.Count; _iKaiChangBaiIndex++)
                                {
                                    if (_iKaiChangBaiIndex <= _getKaiChangBaisNum)
                                    {
                                        continue;
                                    }
                                    //需要发送的开场白
                                    String textkeyWrods = keyWrodsList[_iKaiChangBaiIndex];
                                    //记录开场白下标，最后一条记为完成
                                    TuoGuanRobotHuaShuCache.SetSendStepIndex(strInviteStaffNo, CommonEnum.EnumSendTGRobotStepType.KaiChangBai, String.Empty,
                                        _iKaiChangBaiIndex == keyWrodsList.Count - 1 ? 999 : _iKaiChangBaiIndex);
                                    // The first line (stored index below 0) goes out with isSend
                                    // false, and later lines with true. The index was recorded
                                    // before this send, so if sending throws, the error is logged
                                    // below and the next call moves on to the following line
                                    // instead of repeating this one.
                                    bool isSend = _getKaiChangBaisNum >= 0;
                                    SendTuoGuanRobotMsg(drStaffName, visitorRobotHuaShuItem, isSend, textkeyWrods,
                                        CommonEnum.EnumTuoGuanRobotAutoMsgKind.KaiChangBaiResponse, null);
                                    return;
                                }
                            }
                        }
                        //开场白完成
                        Dictionary<String, Object> dictProperty = new Dictionary<String, Object>();
                        // This is reached when the stage is skipped or no unsent line remains.
                        // Examples are a one-line list after its line is sent and stored as 999,
                        // or both settings empty. The opening stage is then marked complete in the
                        // cache.
                        dictProperty.Add(DBHelperCommon.FieldIsOpenChangBai, true);
                        TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(strInviteStaffNo, dictProperty);
                    }
                }
                catch (Exception ex)
                {
                    // Opening-stage failures are logged, and processing continues to the script
                    // stage.
                    LogManage.LogError(String.Format(ConstantLog.需要开场白, ex.ToString(), strInviteStaffName, strInviteStaffNo));
                }
                //已发送话术
                bool isSendHuaShu = false;
                //拉取话术
                bool isLoadedHuaShu = false;
                //停止托管
                bool isStopTuoGuan = false;
                //是否需要默认话术
                bool isNeedDefaultHuaShu = false;
                //是否有话术剧本
                bool isNeedHuaShuJuBen = false;
                // These flags carry results from the script fetch to the fallback reply: whether a
                // fetch happened, whether a reply was sent, whether the response asked to stop,
                // whether it carried a mode, and whether the item has a script id.
                try
                {
                    //需要拉取话术
                    if (visitorRobotHuaShuItem.isNeedHuaShuConvert == true)
                    {
                        if (CheckData.IsEmpty(visitorRobotHuaShuItem.huaShuJuBenId) == false)
                        {
                            // A script id on the item marks the scripted path. It later exempts
                            // the fallback reply from the customer-count and time test.
                            isNeedHuaShuJuBen = true;
                        }
                        //开场延迟秒数
                        int taken_minute = CheckData.GetIntStr(CacheRobotSetting.GetValue(CommonEnum.RobotSettingParamKeyEnum.domainstrtime));
                        //未拉取过话术 && 延迟秒数 > 0
                        if (visitorRobotHuaShuItem.loadHuaShuTimes <= 0 && taken_minute > 0)
                        {
                            // Before the first fetch, a positive delay setting (applied as
                            // seconds) postpones the fetch. The first call only stores the current
                            // time plus the delay, and later calls return until that time has
                            // passed. With a delay of 30, a call at 10:00:00 stores 10:00:30, and
                            // calls before then do nothing. A delay of zero or less, or a fetch
                            // count above zero, skips the wait.
                            if (visitorRobotHuaShuItem.kaiChangTime == DateTime.MinValue)
                            {
                                //设置开场时间
                                Dictionary<String, Object> dictProperty = new Dictionary<String, Object>();
                                dictProperty.Add(DBHelperCommon.FieldKaiChangTime, DateTime.Now.AddSeconds(taken_minute));
                                TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(strInviteStaffNo, dictProperty);
                                // Returning right after storing the time makes the delay count
                                // from the first call that reaches this point.
                                return;
                            }
                            //未到开场的时间
                            if (visitorRobotHuaShuItem.kaiChangTime > DateTime.Now)
                            {
                                return;
                            }
                        }

                        //获取开场白转换值
                        if (CheckData.IsEmpty(strOpenChangBais) && isPartOpenChangBai == false)
                        {
                            // The value is resolved here only if the opening stage did not already
                            // try it in this call.
                            Access.BrowserStartupHelper.TryResolveFieldValue(drStaffName, ref strOpenChangBais);
                            isPartOpenChangBai = true;
                        }
                        String strHuaShuSetting = String.Empty;
                        // A settings string is resolved from the staff row. It is passed to the
                        // fetch together with the resolved value, script id, current branch id,
                        // customer count and reload flag.
                        Access.BrowserStartupHelper.TryResolveSettingValue(drStaffName, ref strHuaShuSetting);
                        //当前分支
                        String strFenZhiId = String.Empty;
                        if (CheckData.IsEmpty(visitorRobotHuaShuItem.fenZhiId) == false)
                        {
                            strFenZhiId = visitorRobotHuaShuItem.fenZhiId;
                        }
                        //重新加载标识
                        bool _ReLoad = true;
                        // _ReLoad turns false once the item's branch count reaches a positive
                        // fenzhicount setting. For example, with a limit of 3, a count of 3 or
                        // more passes false; a setting of zero or less leaves it true.
                        int fenzhicount = CheckData.GetIntStr(CacheRobotSetting.GetValue(CommonEnum.RobotSettingParamKeyEnum.fenzhicount));
                        //分支数量
                        if (fenzhicount > 0)
                        {
                            //达到分支数量
                            if (visitorRobotHuaShuItem.fenZhiCount >= fenzhicount)
                            {
                                _ReLoad = false;
                            }
                        }

                        // strHuaShu receives the raw response through the ref argument. isUpdated
                        // becomes true only if the parsed response is written to the cache below.
                        String strHuaShu = String.Empty;
                        //缓存更新成功
                        bool isUpdated = false;
                        //获取员工的话术
                        bool getRobotHuaShu = RobotManage.GetTuoGuanRobotHuaShu(strInviteStaffName, strInviteStaffNo, strOpenChangBais, strHuaShuSetting,
                            visitorRobotHuaShuItem.huaShuJuBenId, strFenZhiId, init_member_num, _ReLoad, ref strHuaShu);

                        //拉取话术
                        isLoadedHuaShu = true;  //标记为已经拉取

                        //获取话术成功 && 非空
                        if (getRobotHuaShu == true && CheckData.IsEmpty(strHuaShu) == false)
                        {
                            // isLoadedHuaShu is already true here whether or not the fetch
                            // succeeded, so the no-answer fallback can still apply after a failed
                            // fetch.
                            JObject jObjGetHuaShu = strHuaShu.DeserializeObjectJObject();
                            if (jObjGetHuaShu != null && jObjGetHuaShu.Count > 0)
                            {
                                // The response is used only when it parses to a non-empty object
                                // whose AI value reads as true.
                                if (jObjGetHuaShu.GetValue(ConstantJson.AI) != null && CheckData.GetBoolStr(jObjGetHuaShu[ConstantJson.AI]))
                                {
                                    #region 解析话术

                                    String strHuaShuData = String.Empty;
                                    String strHuaShuNext = String.Empty;
                                    String strFenZhiInfo = String.Empty;
                                    String strQuestion = String.Empty;
                                    String strIntention = String.Empty;
                                    String strEmotion = String.Empty;
                                    String strNewFenZhiId = String.Empty;
                                    String strMode = String.Empty;
                                    //模式
                                    if (jObjGetHuaShu.GetValue(ConstantJson.mode) != null)
                                    {
                                        // Any non-empty mode makes the reply go out as
                                        // ChatGPTKnowledgeResponse. A mode equal to
                                        // ConstantJson.modeStop also sets the stop flag, which is
                                        // acted on after sending.
                                        strMode = CommonFun.GetRowObjToString(jObjGetHuaShu[ConstantJson.mode]);
                                        if (CheckData.IsEmpty(strMode) == false)
                                        {
                                            isNeedDefaultHuaShu = true;
                                            if (String.Equals(strMode, ConstantJson.modeStop))
                                            {
                                                isStopTuoGuan = true;
                                            }
                                        }
                                    }
                                    if (jObjGetHuaShu.GetValue(ConstantJson.huashu) != null)
                                    {
                                        strHuaShuData = CommonFun.GetRowObjToString(jObjGetHuaShu[ConstantJson.huashu]);
                                    }
                                    if (jObjGetHuaShu.GetValue(ConstantJson.huashuNext) != null)
                                    {
                                        strHuaShuNext = CommonFun.GetRowObjToString(jObjGetHuaShu[ConstantJson.huashuNext]);
                                    }
                                    if (jObjGetHuaShu.GetValue(ConstantJson.question) != null)
                                    {
                                        try
                                        {
                                            // question is read as a nested object. If that lookup
                                            // throws, strQuestion stays empty.
                                            strQuestion = CommonFun.GetRowObjToString(jObjGetHuaShu[ConstantJson.question][ConstantJson.message]);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    if (jObjGetHuaShu.GetValue(ConstantJson.intention) != null)
                                    {
                                        strIntention = CommonFun.GetRowObjToString(jObjGetHuaShu[ConstantJson.intention]);
                                    }
                                    if (jObjGetHuaShu.GetValue(ConstantJson.emotion) != null)
                                    {
                                        strEmotion = CommonFun.GetRowObjToString(jObjGetHuaShu[ConstantJson.emotion]);
                                    }
                                    // Question, intention and emotion are packed into a compact
                                    // JSON string, which is stored only when the branch changes.
                                    JObject jObjFenZhiInfo = new JObject();
                                    jObjFenZhiInfo.Add(ConstantJson.questionText, strQuestion);
                                    jObjFenZhiInfo.Add(ConstantJson.intentionText, strIntention);
                                    jObjFenZhiInfo.Add(ConstantJson.emotionText, strEmotion);
                                    strFenZhiInfo = jObjFenZhiInfo.ToString(Formatting.None);
                                    if (jObjGetHuaShu.GetValue(ConstantJson.fenzhi) != null)
                                    {
                                        strNewFenZhiId = CommonFun.GetRowObjToString(jObjGetHuaShu[ConstantJson.fenzhi]);
                                    }

                                    // The reply lines and next lines are always written, but when
                                    // the response names a branch, the next lines are blanked.
                                    Dictionary<String, Object> dictHuaShu = new Dictionary<String, Object>();
                                    dictHuaShu.Add(DBHelperCommon.FieldHuaShu, strHuaShuData);
                                    dictHuaShu.Add(DBHelperCommon.FieldHuaShuNext, strHuaShuNext);
                                    //有分支
                                    if (CheckData.IsEmpty(strNewFenZhiId) == false)
                                    {
                                        dictHuaShu[DBHelperCommon.FieldHuaShuNext] = String.Empty;
                                        //分支切换
                                        if (strFenZhiId != strNewFenZhiId)
                                        {
                                            // On a branch change, the summary, the previous branch
                                            // id, the new id and the incremented branch count are
                                            // written in one update. A negative count is treated
                                            // as 0, so -1 becomes 1 and 2 becomes 3. This is the
                                            // count that _ReLoad is tested against on later
                                            // fetches.
                                            dictHuaShu.Add(DBHelperCommon.FieldFinalRubotMsg, strFenZhiInfo);
                                            dictHuaShu.Add(DBHelperCommon.FieldLastFenZhiId, visitorRobotHuaShuItem.fenZhiId);
                                            dictHuaShu.Add(DBHelperCommon.FieldFenZhiId, strNewFenZhiId);
                                            if (visitorRobotHuaShuItem.fenZhiCount < 0)
                                            {
                                                visitorRobotHuaShuItem.fenZhiCount = 0;
                                            }
                                            int newFenZhiCount = visitorRobotHuaShuItem.fenZhiCount + 1;
                                            dictHuaShu.Add(DBHelperCommon.FieldFenZhiCount, newFenZhiCount);
                                        }
                                    }
                                    // isUpdated holds the result of the cache write. The step
                                    // resets below and the reply send further on both depend on
                                    // it.
                                    isUpdated = TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(strInviteStaffNo, dictHuaShu);
                                    //分支切换后重置步骤
                                    if (isUpdated)
                                    {
                                        // After a successful branch switch, the three per-branch
                                        // step indexes for the new branch are set to -1.
                                        if (CheckData.IsEmpty(strNewFenZhiId) == false && strFenZhiId != strNewFenZhiId)
                                        {
                                            TuoGuanRobotHuaShuCache.SetSendStepIndex(strInviteStaffNo, CommonEnum.EnumSendTGRobotStepType.XinXiCaiJi, strNewFenZhiId, -1);
                                            TuoGuanRobotHuaShuCache.SetSendStepIndex(strInviteStaffNo, CommonEnum.EnumSendTGRobotStepType.GetPhone, strNewFenZhiId, -1);
                                            TuoGuanRobotHuaShuCache.SetSendStepIndex(strInviteStaffNo, CommonEnum.EnumSendTGRobotStepType.PhoneObtained, strNewFenZhiId, -1);
                                        }
                                    }

                                    #endregion
                                }
                            }
                        }

                        //拉取次数，开始回复状态，下次时间
                        Dictionary<String, Object> dictLoad = new Dictionary<String, Object>();
                        // This is written after every fetch attempt, whether it succeeded or not.
                        // The fetch count goes up by one (negative or 0 becomes 1, 2 becomes 3),
                        // the begin-spoken flag is cleared, and the start time is set one minute
                        // in the past so that tests of the form start time > now do not hold.
                        dictLoad.Add(DBHelperCommon.FieldLoadHuaShuTimes, visitorRobotHuaShuItem.loadHuaShuTimes < 0 ? 1 : visitorRobotHuaShuItem.loadHuaShuTimes + 1);
                        dictLoad.Add(DBHelperCommon.FieldIsBeginSpoken, false);
                        dictLoad.Add(DBHelperCommon.FieldKaiChangTime, DateTime.Now.AddMinutes(-1));
                        TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(strInviteStaffNo, dictLoad);

                        // A reply is sent only when both the fetch and the cache write succeeded.
                        // The item's huaShu text must parse as a JSON array; otherwise
                        // JArray.Parse throws, the outer handler logs it, and the rest of this
                        // stage, including the stop handling, is skipped.
                        if (getRobotHuaShu && isUpdated)
                        {
                            if (CheckData.IsEmpty(visitorRobotHuaShuItem.huaShu) == false)
                            {
                                JArray jArrHuaShu = JArray.Parse(visitorRobotHuaShuItem.huaShu);
                                if (jArrHuaShu != null && jArrHuaShu.Count > 0)
                                {
                                    JObject jObjFirst = jArrHuaShu[0] as JObject;
                                    if (jObjFirst != null && jObjFirst.Count > 0)
                                    {
                                        if (jObjFirst.GetValue(ConstantJson.message) != null)
                                        {
                                            // Only the message of the first array element is used.
                                            // If the element is not an object or the message is
                                            // empty, nothing is sent.
                                            String problem_msg = CommonFun.GetRowObjToString(jObjFirst[ConstantJson.message]);
                                            if (CheckData.IsEmpty(problem_msg) == false)
                                            {
                                                try
                                                {
                                                    // Without a stop request, the message goes through
                                                    // SendTuoGuanRobotMsg with isSend true, tagged
                                                    // KnowledgeResponse, or ChatGPTKnowledgeResponse
                                                    // when a mode was given.
                                                    if (isStopTuoGuan == false)
                                                    {
                                                        #region 执行话术插入

                                                        ModTuoGuanRobotKnowledgeQuestionAutoMsg knowledgeQuestionAutoMsg = null;
                                                        try
                                                        {
                                                            // An attachment is built only when no mode was
                                                            // given, isUseKnowledgeAttach is on and the element
                                                            // has a non-empty data string. A deserialize failure
                                                            // is swallowed and leaves it null.
                                                            if (isNeedDefaultHuaShu == false)
                                                            {
                                                                if (ParametersManage.RobotSetting.isUseKnowledgeAttach)
                                                                {
                                                                    if (jObjFirst.GetValue(ConstantJson.data) != null)
                                                                    {
                                                                        String jsonMessage = CommonFun.GetRowObjToString(jObjFirst[ConstantJson.data]);
                                                                        if (CheckData.IsEmpty(jsonMessage) == false)
                                                                        {
                                                                            knowledgeQuestionAutoMsg = JsonConvert.DeserializeObject<ModTuoGuanRobotKnowledgeQuestionAutoMsg>(jsonMessage);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        CommonEnum.EnumTuoGuanRobotAutoMsgKind enumTuoGuanRobotAutoMsgKind = CommonEnum.EnumTuoGuanRobotAutoMsgKind.KnowledgeResponse;
                                                        if (true == isNeedDefaultHuaShu)
                                                        {
                                                            enumTuoGuanRobotAutoMsgKind = CommonEnum.EnumTuoGuanRobotAutoMsgKind.ChatGPTKnowledgeResponse;
                                                        }
                                                        //发送任务单-话术机器人-拟人发送话术信息
                                                        SendTuoGuanRobotMsg(drStaffName, visitorRobotHuaShuItem, true,
                                                            problem_msg, enumTuoGuanRobotAutoMsgKind, knowledgeQuestionAutoMsg);

                                                        #endregion
                                                    }
                                                    else
                                                    {
                                                        //话术可发送
                                                        bool isnotKeyWords = true;
                                                        //获取话术内容的图片
                                                        String htmlImgUrl = CheckData.GetHtmlImageUrl(problem_msg);
                                                        // With a stop request, the message is handed to
                                                        // ProcessAutoMessage instead. Text containing an
                                                        // image is sent only if at least one image passes
                                                        // GetHtmlImageUrlListNoFaceUrl; text without images
                                                        // is always sent.
                                                        if (CheckData.IsEmpty(htmlImgUrl) == false)
                                                        {
                                                            List<String> htmlImgUrlList = CheckData.GetHtmlImageUrlListNoFaceUrl(problem_msg);
                                                            //没有符合规则的图片
                                                            if (htmlImgUrlList == null || htmlImgUrlList.Count == 0)
                                                            {
                                                                isnotKeyWords = false;
                                                            }
                                                        }
                                                        if (isnotKeyWords)
                                                        {
                                                            CommonEnum.EnumTuoGuanRobotAutoMsgKind enumTuoGuanRobotAutoMsgKind = CommonEnum.EnumTuoGuanRobotAutoMsgKind.KnowledgeResponse;
                                                            if (true == isNeedDefaultHuaShu)
                                                            {
                                                                enumTuoGuanRobotAutoMsgKind = CommonEnum.EnumTuoGuanRobotAutoMsgKind.ChatGPTKnowledgeResponse;
                                                            }
                                                            // The auto-message record gets a new id in
                                                            // Flag.guidFormat, both staff identifiers, the kind,
                                                            // the text and the current time.
                                                            ModTuoGuanRobotAutoMsg robotAutoMsg = new ModTuoGuanRobotAutoMsg();
                                                            robotAutoMsg.id = Guid.NewGuid().ToString(Flag.guidFormat);
                                                            robotAutoMsg.inviteStaffName = strInviteStaffName;
                                                            robotAutoMsg.inviteStaffNo = strInviteStaffNo;
                                                            robotAutoMsg.msgKind = (int)enumTuoGuanRobotAutoMsgKind;
                                                            robotAutoMsg.msgContent = problem_msg;
                                                            robotAutoMsg.createTime = DateTime.Now;
                                                            //唤术已经进行过
                                                            Dictionary<String, Object> dictReceive = new Dictionary<String, Object>();
                                                            // isRobotHuaShuReceive is written before the message
                                                            // is processed. This is the flag checked near the
                                                            // top of this method.
                                                            dictReceive.Add(DBHelperCommon.FieldIsRobotHuaShuRecive, true);
                                                            TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(strInviteStaffNo, dictReceive);
                                                            Object autoMsg = robotAutoMsg;
                                                            Object isAsync = false;
                                                            ProcessAutoMessage(autoMsg, isAsync);
                                                        }
                                                    }
                                                    // This is set whenever the block finishes without an
                                                    // exception, including the stop path when the image
                                                    // filter held the message back. The no-answer
                                                    // fallback checks it.
                                                    isSendHuaShu = true;
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //停止托管
                        if (isStopTuoGuan)
                        {
                            // When the response asked to stop, deleteStatus and deleteFlag on the
                            // staff row are cleared, so a later call that reads this row fails the
                            // check at the top. The formatted notice goes to the staff and to the
                            // log, the cache is cleared, and the call ends.
                            drStaffName[DataRowKey.deleteStatus] = false;
                            drStaffName[DataRowKey.deleteFlag] = false;
                            String strTip = ConstantTinYu.停止托管;
                            strTip = CommonFun.FormatTipText(strTip);
                            RobotManage.SendStaffMessage(strInviteStaffName, strInviteStaffNo, ConstantTinYu.员工提示 + strTip);
                            RobotManage.SaveTuoGuanLog(strInviteStaffName, strInviteStaffNo, ConstantTinYu.日志提示 + strTip);
                            ClearTuoGuanRobotHuaShuCache(strInviteStaffNo);
                            return;
                        }
                    }

                    //未到时间 || 正在回复
                    if (visitorRobotHuaShuItem.kaiChangTime > DateTime.Now || visitorRobotHuaShuItem.isBeginSpoken)
                    {
                        // This is reached both after a fetch and on calls that skipped the fetch.
                        // A start time still in the future, or isBeginSpoken on the item, ends the
                        // call before any fallback reply.
                        return;
                    }

                    //默认话术
                    String defaultKeyHuaShu = String.Empty;
                    // The fallback kind starts as HuaShuJuBenResponse. Sources are tried in order:
                    // branch line, default line, no-answer pool. Each later source is used only
                    // when the earlier ones produced empty text.
                    CommonEnum.EnumTuoGuanRobotAutoMsgKind defaultHuaShu = CommonEnum.EnumTuoGuanRobotAutoMsgKind.HuaShuJuBenResponse;
                    //配置的分支话术句子
                    if (CheckData.IsEmpty(visitorRobotHuaShuItem.fenZhiHuaShu) == false)
                    {
                        // ProcessDataRow turns a configured line into reply text for the given
                        // line type. An empty result lets the next source be tried.
                        defaultKeyHuaShu = ProcessDataRow(drStaffName, visitorRobotHuaShuItem, visitorRobotHuaShuItem.fenZhiHuaShu,
                            CommonEnum.EnumTGRobotHuaShuJuBenType.FenZhiHuaShu);
                    }
                    //获取配置的缺省话术
                    if (CheckData.IsEmpty(defaultKeyHuaShu) && CheckData.IsEmpty(visitorRobotHuaShuItem.defaultHuaShu) == false)
                    {
                        // The stored summary (FieldFinalRubotMsg) is blanked before the default
                        // line is used.
                        Dictionary<String, Object> dictFinal = new Dictionary<String, Object>();
                        dictFinal.Add(DBHelperCommon.FieldFinalRubotMsg, String.Empty);
                        TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(strInviteStaffNo, dictFinal);
                        defaultKeyHuaShu = ProcessDataRow(drStaffName, visitorRobotHuaShuItem, visitorRobotHuaShuItem.defaultHuaShu,
                            CommonEnum.EnumTGRobotHuaShuJuBenType.DefaultHuaShu);
                    }
                    //已拉取话术但未回复 && 有话术剧本
                    if (isLoadedHuaShu && !isSendHuaShu && CheckData.IsEmpty(defaultKeyHuaShu) && CheckData.IsEmpty(visitorRobotHuaShuItem.huaShuJuBenId) == false)
                    {
                        // The no-answer pool is used only when this call fetched, sent nothing,
                        // found no other text and the item has a script id. listNoAnswerHuaShu is
                        // a field that is built on first use and kept, so noanswerrecv is read
                        // once; if that setting is empty then, the pool stays empty on later
                        // calls.
                        if (listNoAnswerHuaShu == null)
                        {
                            listNoAnswerHuaShu = new List<String>();
                            //无应答话术
                            String strNoAnswer = CommonFun.GetRowObjToString(CacheRobotSetting.GetValue(CommonEnum.RobotSettingParamKeyEnum.noanswerrecv));
                            if (CheckData.IsEmpty(strNoAnswer) == false)
                            {
                                String[] arrNoAnswer = strNoAnswer.Split(new String[] { Flag.ddflag }, StringSplitOptions.RemoveEmptyEntries);
                                if (arrNoAnswer != null && arrNoAnswer.Length > 0)
                                {
                                    foreach (String noAnswer in arrNoAnswer)
                                    {
                                        if (CheckData.IsEmpty(noAnswer))
                                        {
                                            continue;
                                        }
                                        // Entries come from splitting on Flag.ddflag. An entry
                                        // with images is kept only if some image passes the
                                        // filter, and an entry without images is always kept.
                                        String noAnswerImgUrl = CheckData.GetHtmlImageUrl(noAnswer);
                                        if (CheckData.IsEmpty(noAnswerImgUrl) == false)
                                        {
                                            List<String> noAnswerImgUrlList = CheckData.GetHtmlImageUrlListNoFaceUrl(noAnswer);
                                            if (noAnswerImgUrlList != null && noAnswerImgUrlList.Count > 0)
                                            {
                                                listNoAnswerHuaShu.Add(noAnswer);
                                            }
                                        }
                                        else
                                        {
                                            listNoAnswerHuaShu.Add(noAnswer);
                                        }
                                    }
                                    if (listNoAnswerHuaShu != null && listNoAnswerHuaShu.Count > 0)
                                    {
                                        // A random entry is picked, and an index outside 0 to
                                        // Count-1 falls back to 0; with three entries, a returned
                                        // 3 becomes 0. The kind then switches to NoAnswerResponse.
                                        int randomIndex = CommonFun.GetRandom(0, listNoAnswerHuaShu.Count);
                                        if (!(randomIndex >= 0 && randomIndex < listNoAnswerHuaShu.Count))
                                        {
                                            randomIndex = 0;
                                        }
                                        defaultKeyHuaShu = listNoAnswerHuaShu[randomIndex];
                                        defaultHuaShu = CommonEnum.EnumTuoGuanRobotAutoMsgKind.NoAnswerResponse;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Later calls reuse the stored pool with the same random pick and
                            // bounds check.
                            if (listNoAnswerHuaShu.Count > 0)
                            {
                                int randomIndex = CommonFun.GetRandom(0, listNoAnswerHuaShu.Count);
                                if (!(randomIndex >= 0 && randomIndex < listNoAnswerHuaShu.Count))
                                {
                                    randomIndex = 0;
                                }
                                defaultKeyHuaShu = listNoAnswerHuaShu[randomIndex];
                                defaultHuaShu = CommonEnum.EnumTuoGuanRobotAutoMsgKind.NoAnswerResponse;
                            }
                        }
                    }
                    //回复话术
                    if (CheckData.IsEmpty(defaultKeyHuaShu) == false)
                    {
                        #region 回复缺省话术

                        // isSend stays true when this call fetched and the item has a script id,
                        // and for kinds other than HuaShuJuBenResponse. Otherwise it is true only
                        // with customers and a newest fetch time not earlier than messageTimeEnd.
                        // With 2 customers, 10:05 against 10:00 sends and 09:55 does not; zero
                        // customers never sends.
                        bool isSend = true;
                        if (!(isLoadedHuaShu && isNeedHuaShuJuBen))
                        {
                            //话术剧本回复
                            if (defaultHuaShu == CommonEnum.EnumTuoGuanRobotAutoMsgKind.HuaShuJuBenResponse)
                            {
                                DateTime newestLoadRobotHuaShuTime = DataConvert.ConvertDateTime(drStaffName[DataRowKey.newestLoadRobotHuaShuTime]);
                                DateTime endMessageTime = DataConvert.ConvertDateTime(drStaffName[DataRowKey.messageTimeEnd]);
                                //没有客户 || 话术时间小于结束时间
                                if (!(init_member_num > 0 && !(newestLoadRobotHuaShuTime < endMessageTime)))
                                {
                                    isSend = false;
                                }
                            }
                        }
                        // The text goes out through SendTuoGuanRobotMsg with the chosen kind and
                        // no attachment.
                        SendTuoGuanRobotMsg(drStaffName, visitorRobotHuaShuItem, isSend,
                            defaultKeyHuaShu, defaultHuaShu, null);
                        #endregion
                    }
                    else
                    {
                        //话术已处理
                        try
                        {
                            // With no text from any source, deleteFlag is set on the staff row, so
                            // calls that read it stop at the deleteFlag check near the top. A
                            // failure while setting it is ignored.
                            drStaffName[DataRowKey.deleteFlag] = true;
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the script and fallback stages are logged here, and the finally
                    // block still runs.
                    LogManage.LogError(String.Format(ConstantLog.唤术处理出现异常, ex.ToString(), strInviteStaffName, strInviteStaffNo));
                }
            }
            catch (Exception ex)
            {
                //异常退出日志
                LogManage.LogError(String.Format(ConstantLog.处理任务异常退出, ex.ToString(), strInviteStaffName, strInviteStaffNo));
            }
            finally
            {
                //释放线程
                try
                {
                    // One count of semaphoreHuaShuThread is released on every exit, early returns
                    // included. Any exception from Release, such as SemaphoreFullException when
                    // the count is already at its maximum, is swallowed so it cannot escape the
                    // method.
                    if (semaphoreHuaShuThread != null)
                    {
                        try
                        {
                            semaphoreHuaShuThread.Release();
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
