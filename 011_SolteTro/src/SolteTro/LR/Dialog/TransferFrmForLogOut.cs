/*
 * Moves the visitor chats of one operator account (ChatOwnOperator) either to an operator picked
 * from a filtered list or into auto transfer. Both action buttons validate the input, store a mode
 * in OtherInstruction and start backgroundWorker1. DoWork loads the visitor table and queues one
 * task per row in a ManageTaskList. It then sizes a MutipleThreadResetEvent to the task count and
 * blocks until every task has released it once. Each task calls the server, updates the cached
 * visitor row, has the parent MainFrm redraw it, and sends a notice. WorkerCompleted turns the
 * result string into a message box or a close and unlocks the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrowserLaunch;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 转接访客会话（登出原坐席）
    /// </summary>
    public partial class TransferFrmForLogOut : Form
    {
        #region 属性、变量

        /// <summary>
        /// 聊天会话坐席账号
        /// </summary>
        public string ChatOwnOperator { get; set; }

        /// <summary>
        /// 转接类型
        /// </summary>
        public string TransferKindType { get; set; }

        /// <summary>
        /// 父窗体
        /// </summary>
        public MainFrm ParentMainFrmInfo { get; set; }

        /// <summary>
        /// 是否开启调试
        /// </summary>
        private bool IsOpenDebug = false;

        /// <summary>
        /// 多线程事件对象
        /// </summary>
        private MutipleThreadResetEvent MutThreadResetEventObj;

        /// <summary>
        /// 操作标识
        /// </summary>
        private string OtherInstruction = string.Empty;

        /// <summary>
        /// 任务管理对象
        /// </summary>
        private ManageTaskList ManageTaskListObj;

        /// <summary>
        /// Both constructors set this to null and InitializeComponent never assigns it, so Dispose
        /// skips its container branch.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelList;
        private System.Windows.Forms.TextBox txt_SearchTxt;
        private System.Windows.Forms.Label lblSearch;
        /// <summary>
        /// Bound to a BindingSource by LoadOperator, with the operator column as both display and
        /// value, so SelectedValue is the target account string read by Btn_Yes_Click.
        /// </summary>
        public System.Windows.Forms.ListBox listBoxOperator;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button Btn_Close;
        private System.Windows.Forms.Button Btn_Yes;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Button Btn_AutoTransfer;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Written from task threads only through the Invoke wrappers on statusStrip1, never
        /// directly.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel Label_Statu;
        /// <summary>
        /// A Maximum of 0 marks the idle state; the stepping overload of LoadProgressBarUI does
        /// nothing while Maximum is 0.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar progressBar1;
        private System.Windows.Forms.Button Btn_Reload;
        /// <summary>
        /// Supports cancellation and is started only after an IsBusy check in the click handlers,
        /// so at most one batch runs at a time.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Column names used as DataRow indexers and as keys for cache updates come from the string
        /// table by id and are looked up on every access.
        /// </summary>
        private static string ColumnVisitorName { get { return GetLocalizedText(244924); } }

        private static string ColumnVisitorSid { get { return GetLocalizedText(60192); } }

        private static string ColumnVisitorState { get { return GetLocalizedText(91828); } }

        private static string ColumnOperator { get { return GetLocalizedText(16080); } }

        private static string ColumnVisitorChannel { get { return GetLocalizedText(523852); } }

        private static string ColumnDyId { get { return GetLocalizedText(529066); } }

        /// <summary>
        /// TransferKindType is compared with these two by string equality in UpdateFormTitle and
        /// SendLogoutNotice.
        /// </summary>
        private static string KindTypeDefault { get { return GetLocalizedText(10860); } }

        private static string KindTypeOther { get { return GetLocalizedText(38702); } }

        /// <summary>
        /// Stored in OtherInstruction by the click handlers; DoWork and its tasks read it to decide
        /// which worker method each task calls.
        /// </summary>
        private static string InstructionToOperator { get { return GetLocalizedText(840808); } }

        private static string InstructionAutoTransfer { get { return GetLocalizedText(840976); } }

        /// <summary>
        /// DoWork places one of these result strings in e.Result, and WorkerCompleted compares
        /// against them to choose between closing and showing an error.
        /// </summary>
        private static string ResultOk { get { return GetLocalizedText(9148); } }

        private static string ResultNoVisitor { get { return GetLocalizedText(841224); } }

        private static string ResultNoArgument { get { return GetLocalizedText(841256); } }

        private static string ResultNoOperator { get { return GetLocalizedText(841276); } }

        #endregion

        #region 初始化

        /// <summary>
        /// Leaves ChatOwnOperator empty and skips UpdateFormTitle, so the Load handler will show
        /// its error and close the form.
        /// </summary>
        public TransferFrmForLogOut()
        {
            ChatOwnOperator = string.Empty;
            TransferKindType = KindTypeDefault;
            ParentMainFrmInfo = null;
            IsOpenDebug = false;
            MutThreadResetEventObj = null;
            OtherInstruction = string.Empty;
            ManageTaskListObj = null;
            components = null;

            // A failure anywhere in setup is logged and the form is left partly initialised rather
            // than throwing to the caller.
            try
            {
                InitializeComponent();

                Font defaultFont = GetDefaultFont();
                this.statusStrip1.Font = defaultFont;
                this.Font = defaultFont;

                // The search box is prepared before LoadOperator binds the list; its TextChanged
                // handler casts the list's DataSource, which is null until LoadOperator runs.
                ResetInputBox(this.txt_SearchTxt);

                LoadOperator();

                // A total of 0 hides the progress bar and shows the default status text.
                LoadProgressBarUI(0);
            }
            catch (Exception exp)
            {
                MyDeBug.debug(String.Format("TransferFrmForLogOut 构造函数报错：[{0}]", exp.ToString()));
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="chatOperatorParam">聊天会话坐席账号</param>
        /// <param name="transferKindParam">转接类型</param>
        /// <param name="parentMainFrmParam">父窗体</param>
        public TransferFrmForLogOut(string chatOperatorParam, string transferKindParam, MainFrm parentMainFrmParam)
        {
            ChatOwnOperator = string.Empty;
            TransferKindType = KindTypeDefault;
            ParentMainFrmInfo = null;
            IsOpenDebug = false;
            MutThreadResetEventObj = null;
            OtherInstruction = string.Empty;
            ManageTaskListObj = null;
            components = null;

            try
            {
                InitializeComponent();

                // Both strings pass through CheckData.Check_String before being stored; the filter
                // in LoadOperator and every transfer call use the stored value.
                ChatOwnOperator = CheckData.Check_String(chatOperatorParam);
                // Any string can arrive here; UpdateFormTitle later replaces empty or unknown
                // values with KindTypeDefault.
                TransferKindType = CheckData.Check_String(transferKindParam);
                ParentMainFrmInfo = parentMainFrmParam;

                Font defaultFont = GetDefaultFont();
                this.statusStrip1.Font = defaultFont;
                this.Font = defaultFont;

                ResetInputBox(this.txt_SearchTxt);

                // The list filter is built from ChatOwnOperator, so this must run after that
                // property is assigned above.
                LoadOperator();

                LoadProgressBarUI(0);

                // Sets the title and normalises TransferKindType, which SendLogoutNotice reads
                // later to pick its message format.
                UpdateFormTitle();
            }
            catch (Exception exp)
            {
                MyDeBug.debug(String.Format("TransferFrmForLogOut 构造函数报错：[{0}] [{1}] [{2}]", chatOperatorParam, transferKindParam, exp.ToString()));
            }
        }

        /// <summary>
        /// 加载可转接的坐席列表
        /// </summary>
        private void LoadOperator()
        {
            // Rebuilds the list from a private copy of the shared operator table, so filtering and
            // search never touch the shared table's own view.
            try
            {
                // Detaches the old source first so the list is not bound while the new
                // BindingSource is prepared.
                listBoxOperator.DataSource = null;

                // Kept disabled until the new binding yields a selected value.
                this.Btn_Yes.Enabled = false;

                BindingSource dataSource1 = new BindingSource();

                OperatorDS.OperatortbDataTable operatorTable = new OperatorDS.OperatortbDataTable();

                dataSource1.DataSource = operatorTable;

                // The filter is a localized format filled with the escaped owner account; because
                // it is set on the BindingSource, rows merged afterwards are filtered too.
                dataSource1.Filter = string.Format(GetLocalizedText(837620), ToFilterValue(ChatOwnOperator));

                // DataTable.Merge copies the rows of PublicData's ods.Operatortb into the local
                // table.
                operatorTable.Merge(((PublicData)(PublicData.Instance)).ods.Operatortb);

                listBoxOperator.DataSource = dataSource1;

                // Display and value use the same operator column, so the visible text and
                // SelectedValue are the same account string.
                listBoxOperator.DisplayMember = ColumnOperator;
                listBoxOperator.ValueMember = ColumnOperator;

                // After binding, the first matching row is normally selected, so the button is
                // enabled only when a value exists.
                if ((listBoxOperator.SelectedValue != null))
                    this.Btn_Yes.Enabled = true;
                else
                    this.Btn_Yes.Enabled = false;
            }
            catch (Exception exp)
            {
                MyDeBug.debug(String.Format("LoadOperator 报错：[{0}]", exp.ToString()));
            }
        }

        /// <summary>
        /// 初始化进度条，总数小于等于0时复位并隐藏
        /// </summary>
        /// <param name="totalCount">任务总数</param>
        private void LoadProgressBarUI(int totalCount)
        {
            // Marshals itself to the UI thread with a synchronous Invoke when DoWork calls it from
            // the worker thread. A total of 0 or less resets the range to 0..0 and hides the bar.
            // A positive total sets Maximum, so 12 tasks give a range of 0..12 with step 1. Value
            // is not reset in the positive branch; it relies on a prior reset to 0. Exceptions are
            // swallowed.
            try
            {
                if (statusStrip1.InvokeRequired)
                {
                    statusStrip1.Invoke(new ProgressHandler(LoadProgressBarUI), new object[] { totalCount });
                }
                else if (totalCount <= 0)
                {
                    this.progressBar1.Maximum = 0;
                    this.progressBar1.Minimum = 0;
                    this.progressBar1.Step = 1;
                    this.progressBar1.Value = 0;
                    this.progressBar1.Visible = false;
                    this.Label_Statu.Text = GetDefaultStatus();
                }
                else
                {
                    this.progressBar1.Maximum = totalCount;
                    this.progressBar1.Minimum = 0;
                    this.progressBar1.Step = 1;
                    this.progressBar1.Visible = true;
                    this.Label_Statu.Text = GetAppText();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 进度条前进一步并刷新进度提示
        /// </summary>
        private void LoadProgressBarUI()
        {
            // Called from each task's finally block. It invokes itself on the UI thread, steps the
            // bar by one and formats the status with GetCurrentUser's text as the format, passing
            // Maximum as {0} and Value as {1}. For example, with 12 tasks the third call passes 12
            // and 3. The Maximum check makes calls that arrive after a reset do nothing.
            try
            {
                if (statusStrip1.InvokeRequired)
                {
                    statusStrip1.Invoke(new ProgressRefreshHandler(LoadProgressBarUI));
                }
                else if (progressBar1.Maximum > 0)
                {
                    this.progressBar1.PerformStep();

                    this.Label_Statu.Text = string.Format(GetCurrentUser(), progressBar1.Maximum, progressBar1.Value);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 协同

        /// <summary>
        /// 担当协同
        /// </summary>
        /// <param name="drVisitor">会话数据行</param>
        private void DoTransferChatNodeInvoke(DataRow drVisitor)
        {
            // Returns silently without a row or a parent form; the parameterless constructor
            // leaves ParentMainFrmInfo null, so no redraw happens in that case.
            try
            {
                if (drVisitor == null)
                    return;

                if (this.ParentMainFrmInfo == null)
                    return;

                if (ParentMainFrmInfo.InvokeRequired)
                {
                    // Re-enters this method on the parent form's thread because DoChatNode works
                    // on its UI, while callers are task threads.
                    ParentMainFrmInfo.Invoke(new VisitorRowHandler(DoTransferChatNodeInvoke), new object[] { drVisitor });
                }
                else
                {
                    bool isNeedDealSetCurrentChatNodeTop = false;

                    // Passes false for both flags plus a localized reason text; the returned value
                    // is kept only in a local.
                    bool isSwt = ParentMainFrmInfo.DoChatNode(drVisitor, false, isNeedDealSetCurrentChatNodeTop, GetLocalizedText(837800));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Signature matches LoadProgressBarUI(int) so it can be passed to Invoke.
        /// </summary>
        private delegate void ProgressHandler(int totalProess);

        /// <summary>
        /// 修改提示
        /// </summary>
        /// <param name="infoText">提示</param>
        private void TransferChatNodeResultInvoke(string infoText)
        {
            // Called from click handlers on the UI thread, where it assigns directly, and from
            // other threads, where it goes through Invoke.
            try
            {
                if (this.statusStrip1.InvokeRequired)
                {
                    statusStrip1.Invoke(new InfoTextHandler(TransferChatNodeResultInvoke), new object[] { infoText });
                }
                else
                {
                    this.Label_Statu.Text = infoText;
                }
            }
            catch
            {
            }
        }

        private delegate void InfoTextHandler(string infoText);

        /// <summary>
        /// 转接给选中坐席的工作方法，目标坐席不可用时改为自动转接
        /// </summary>
        /// <param name="objOp">访客名称、访客ID、目标坐席</param>
        private void DoTransferChatNode_Worker(object[] objOp)
        {
            // Expects the array [visitor name, visitor sid, target operator] and runs on a task
            // thread started by ManageTaskList. It decides between a direct transfer and auto
            // transfer, and falls back to auto transfer when the direct call fails. Whatever path
            // it takes, its finally block releases the shared event once and steps the progress
            // bar.
            string name = string.Empty;

            string visitor_sid = string.Empty;

            string transferKindtag = string.Empty;

            DataRow visitorDr = null;

            #region 调用转接服务
            try
            {
                try
                {
                    // Even these early returns pass through the finally block, so a skipped
                    // visitor still counts as one finished task for WaitAll.
                    if (objOp == null || objOp.Length < 3)
                        return;

                    name = CheckData.Check_String(objOp[0]);

                    visitor_sid = CheckData.Check_String(objOp[1]);

                    transferKindtag = CheckData.Check_String(objOp[2]);

                    if (string.IsNullOrEmpty(visitor_sid))
                        return;

                    // The row is read from the visitor cache at run time, not from DoWork's table,
                    // so the state check below sees the current cached value.
                    visitorDr = VisitorInfoCacheManage.GetVisitorCacheDataBySid(visitor_sid);

                    if (visitorDr == null)
                        return;

                    // A blank name in the task arguments is filled in from the cached row before
                    // any server call.
                    if (string.IsNullOrEmpty(name))
                        name = CheckData.Check_String(visitorDr[ColumnVisitorName]);

                    int iv = CheckData.Check_Int(visitorDr[ColumnVisitorState]);

                    // Only visitors whose cached state is 5 or 8 are transferred; others are
                    // treated as finished without a server call.
                    if (iv != 5 && iv != 8)
                        return;

                    bool isTransferred = false;

                    bool needAutoTransfer = false;

                    // An empty target goes straight to auto transfer.
                    if (string.IsNullOrEmpty(transferKindtag))
                        needAutoTransfer = true;
                    else
                    {
                        // The target's state is read again for each visitor when the task runs; a
                        // value below 2 switches this visitor to auto transfer. For example, state
                        // 1 means auto transfer and state 3 means a direct attempt.
                        int ivk = ((PublicData)PublicData.Instance).GetOperatorState(transferKindtag);

                        if (ivk < 2)
                            needAutoTransfer = true;
                    }

                    if (!needAutoTransfer)
                    {
                        // Hands the chat from the visitor to the named target operator through the
                        // server.
                        isTransferred = SendMsgToSwtServer.TransferChatSameSite_ToOperator(name, visitor_sid, transferKindtag);

                        if (isTransferred)
                        {
                            try
                            {
                                // On success the cached row gets the target as operator and state
                                // 7, then the parent form redraws the node from that updated row.
                                Dictionary<string, object> dicPage = new Dictionary<string, object>();
                                dicPage.Add(ColumnOperator, transferKindtag);
                                dicPage.Add(ColumnVisitorState, 7);
                                VisitorInfoCacheManage.UpdateDataByPropertyByRow(visitorDr, dicPage);
                                DoTransferChatNodeInvoke(visitorDr);
                            }
                            catch
                            {
                            }

                            // Sent outside the inner try, so a failing cache update or redraw does
                            // not stop the notice.
                            SendTransferNotice(name, visitor_sid, transferKindtag, visitorDr);
                        }
                        else
                            needAutoTransfer = true;
                    }

                    // Reached when the target was empty or below state 2, or when the direct call
                    // returned false. The source account ChatOwnOperator is passed as the operator
                    // the chat leaves.
                    if (needAutoTransfer)
                    {
                        isTransferred = SendMsgToSwtServer.TransferChatSameSite_AutoTransfer(name, visitor_sid, ChatOwnOperator);

                        if (isTransferred)
                        {
                            try
                            {
                                Dictionary<string, object> dicPage = new Dictionary<string, object>();
                                // After auto transfer the cached row has no operator and state 10.
                                dicPage.Add(ColumnOperator, string.Empty);
                                dicPage.Add(ColumnVisitorState, 10);
                                VisitorInfoCacheManage.UpdateDataByPropertyByRow(visitorDr, dicPage);
                                DoTransferChatNodeInvoke(visitorDr);
                            }
                            catch
                            {
                            }

                            // Only a successful auto transfer sends the logout notice.
                            SendLogoutNotice(name, visitor_sid, visitorDr);
                        }
                    }

                    // Logs the outcome only when IsOpenDebug is set, and it is false in both
                    // constructors.
                    if (IsOpenDebug)
                    {
                        string formatInfo = "DoTransferChatNodeWorker 转接会话[{0}] [{1}] [{2}] 验证担当是否转接[{3}], 验证自动转接是否转接[{4}]";
                        MyDeBug.debugSynchronized(String.Format(
                            formatInfo, name, visitor_sid
                            , transferKindtag, needAutoTransfer, isTransferred));
                    }
                }
                catch (Exception exp)
                {
                    if (IsOpenDebug)
                    {
                        string formatInfo = "DoTransferChatNodeWorker 转接会话[{0}] [{1}] [{2}] 报错[{3}]";
                        MyDeBug.debugSynchronized(String.Format(
                            formatInfo, exp.ToString(), name
                            , visitor_sid, transferKindtag));
                    }
                }
            }
            finally
            {
                #region 释放锁
                // Releasing once per task is what lets MutThreadResetEventObj.WaitAll in DoWork
                // return. The null check matters because DoWork disposes the event and sets the
                // field to null in its own finally.
                try
                {
                    if (MutThreadResetEventObj != null)
                    {
                        try
                        {
                            MutThreadResetEventObj.ReleaseOne();
                        }
                        catch { }
                    }
                }
                catch { }
                #endregion

                #region 刷新进度
                try
                {
                    // Advances the progress bar for this visitor whether or not the transfer
                    // succeeded.
                    LoadProgressBarUI();
                }
                catch { }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 转接给选中坐席成功后发送通知
        /// </summary>
        /// <param name="visitorName">访客名称</param>
        /// <param name="visitorSid">访客ID</param>
        /// <param name="toOperator">转入坐席</param>
        /// <param name="visitorDr">会话数据行</param>
        /// <returns>通知是否发送成功</returns>
        private bool SendTransferNotice(string visitorName, string visitorSid, string toOperator, DataRow visitorDr)
        {
            // Builds a notice from a localized format with the URL-encoded login name, source
            // account and target, and sends it through SendNegative8KindMsgToSwt. When either
            // account is empty, no notice is built and the method returns false. It returns
            // whether that first message was sent.
            bool isSent = false;

            try
            {
                if (string.IsNullOrEmpty(visitorSid))
                    return isSent;

                string noticeMsg = string.Empty;

                if (!string.IsNullOrEmpty(ChatOwnOperator) && !string.IsNullOrEmpty(toOperator))
                {
                    noticeMsg = string.Format(GetLocalizedText(838410)
                        , System.Web.HttpUtility.UrlEncode(GetLoginName())
                        , System.Web.HttpUtility.UrlEncode(ChatOwnOperator)
                        , System.Web.HttpUtility.UrlEncode(toOperator));
                }

                // With an empty message nothing is sent and isSent stays false.
                if (!string.IsNullOrEmpty(noticeMsg))
                    isSent = SendMsgToSwtServer.SendNegative8KindMsgToSwt(visitorName, visitorSid, noticeMsg);

                if (IsOpenDebug)
                    MyDeBug.debugSynchronized(String.Format(GetLocalizedText(838498), isSent, visitorName, visitorSid, toOperator));

                try
                {
                    // The second message is tried only after the first one was sent, and its
                    // exceptions are swallowed without changing the return value.
                    if (isSent && visitorDr != null)
                    {
                        // Visitors on channel 9 also get a plain text notice through the
                        // app-message path.
                        int channel = CheckData.Check_Int(visitorDr[ColumnVisitorChannel]);

                        if (channel == 9)
                        {
                            string content = string.Empty;

                            if (!string.IsNullOrEmpty(ChatOwnOperator) && !string.IsNullOrEmpty(toOperator))
                                content = string.Format(GetLocalizedText(838730), GetLoginName(), ChatOwnOperator, toOperator);

                            if (!string.IsNullOrEmpty(content))
                            {
                                DouYinAppSendMsgRequest request = new DouYinAppSendMsgRequest();
                                request.content = content;
                                request.oname = GetLoginName();
                                // The visitor name column is used as openid and the DyId column as
                                // dyid, with the message type taken from the string table.
                                request.openid = CheckData.Check_String(visitorDr[ColumnVisitorName]);
                                request.dyid = CheckData.Check_String(visitorDr[ColumnDyId]);
                                request.msgtype = GetLocalizedText(32438);
                                DouYinAppManage.SendSystemMsg(request);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            catch (Exception exp)
            {
                if (IsOpenDebug)
                    MyDeBug.debugSynchronized(String.Format(GetLocalizedText(838798), exp.ToString(), visitorName, visitorSid, toOperator));
            }

            return isSent;
        }

        /// <summary>
        /// 自动转接登出坐席访客的工作方法
        /// </summary>
        /// <param name="objOp">访客名称、访客ID</param>
        private void TransferLogoutChatWorker(object[] objOp)
        {
            // Same validation as DoTransferChatNode_Worker, but the array is [visitor name,
            // visitor sid] and the chat always goes to auto transfer with ChatOwnOperator as the
            // source. Its finally block releases the shared event and steps the progress bar
            // exactly as the other worker does.
            string name = string.Empty;

            string visitor_sid = string.Empty;

            try
            {
                try
                {
                    if (objOp == null || objOp.Length < 2)
                        return;

                    name = CheckData.Check_String(objOp[0]);

                    visitor_sid = CheckData.Check_String(objOp[1]);

                    if (string.IsNullOrEmpty(visitor_sid))
                        return;

                    DataRow visitorDr = VisitorInfoCacheManage.GetVisitorCacheDataBySid(visitor_sid);

                    if (visitorDr == null)
                        return;

                    if (string.IsNullOrEmpty(name))
                        name = CheckData.Check_String(visitorDr[ColumnVisitorName]);

                    int iv = CheckData.Check_Int(visitorDr[ColumnVisitorState]);

                    // Only visitors whose cached state is 5 or 8 are handed over; others count as
                    // finished.
                    if (iv != 5 && iv != 8)
                        return;

                    bool isTransferred = false;

                    // Always true here; it only appears in the debug log.
                    bool isAutoTransfer = true;

                    isTransferred = SendMsgToSwtServer.TransferChatSameSite_AutoTransfer(name, visitor_sid, ChatOwnOperator);

                    if (isTransferred)
                    {
                        try
                        {
                            Dictionary<string, object> dicPage = new Dictionary<string, object>();
                            dicPage.Add(ColumnOperator, string.Empty);
                            // Matches the auto-transfer branch of the other worker: operator
                            // cleared and state set to 10 before the redraw.
                            dicPage.Add(ColumnVisitorState, 10);
                            VisitorInfoCacheManage.UpdateDataByPropertyByRow(visitorDr, dicPage);
                            DoTransferChatNodeInvoke(visitorDr);
                        }
                        catch
                        {
                        }

                        SendLogoutNotice(name, visitor_sid, visitorDr);
                    }

                    if (IsOpenDebug)
                        MyDeBug.debugSynchronized(String.Format(GetLocalizedText(839012), name, visitor_sid, isAutoTransfer, isTransferred));
                }
                catch (Exception exp)
                {
                    if (IsOpenDebug)
                        MyDeBug.debugSynchronized(String.Format(GetLocalizedText(839256), exp.ToString(), name, visitor_sid));
                }
            }
            finally
            {
                // Must run on every exit so that WaitAll in DoWork can return.
                try
                {
                    if (MutThreadResetEventObj != null)
                    {
                        try
                        {
                            MutThreadResetEventObj.ReleaseOne();
                        }
                        catch { }
                    }
                }
                catch { }

                try
                {
                    LoadProgressBarUI();
                }
                catch { }
            }
        }

        /// <summary>
        /// 自动转接成功后发送坐席登出通知
        /// </summary>
        /// <param name="visitorName">访客名称</param>
        /// <param name="visitorSid">访客ID</param>
        /// <param name="visitorDr">会话数据行</param>
        /// <returns>通知是否发送成功</returns>
        private bool SendLogoutNotice(string visitorName, string visitorSid, DataRow visitorDr)
        {
            // Picks a localized format by TransferKindType. KindTypeOther takes a fixed text and
            // the encoded source account; every other value takes a different fixed text, the
            // encoded source and the encoded login name. Nothing is sent for an empty sid or an
            // empty formatted message, and the method returns whether the message was sent.
            bool isSent = false;

            try
            {
                if (string.IsNullOrEmpty(visitorSid))
                    return isSent;

                string noticeMsg = string.Empty;

                string kindType = TransferKindType;

                // UpdateFormTitle has already turned unknown or empty kinds into KindTypeDefault,
                // so anything except KindTypeOther takes the second format.
                if (kindType == KindTypeOther)
                {
                    noticeMsg = string.Format(GetLocalizedText(839506)
                        , GetLocalizedText(723844)
                        , System.Web.HttpUtility.UrlEncode(ChatOwnOperator));
                }
                else
                {
                    noticeMsg = string.Format(GetLocalizedText(839432)
                        , GetLocalizedText(385932)
                        , System.Web.HttpUtility.UrlEncode(ChatOwnOperator)
                        , System.Web.HttpUtility.UrlEncode(GetLoginName()));
                }

                if (!string.IsNullOrEmpty(noticeMsg))
                    isSent = SendMsgToSwtServer.SendNegative8KindMsgToSwt(visitorName, visitorSid, noticeMsg);

                if (IsOpenDebug)
                    MyDeBug.debugSynchronized(String.Format(GetLocalizedText(839572), isSent, visitorName, visitorSid));
            }
            catch (Exception exp)
            {
                if (IsOpenDebug)
                    MyDeBug.debugSynchronized(String.Format(GetLocalizedText(839760), exp.ToString(), visitorName, visitorSid));
            }

            return isSent;
        }

        #endregion

        #region 任务开启关闭

        /// <summary>
        /// 是否还有未完成的转接任务
        /// </summary>
        private bool HasRunningTasks()
        {
            // True only while DoWork's event exists with tasks left; DoWork disposes the event and
            // sets it to null when it ends, so this is false between runs.
            bool isRunning = false;

            try
            {
                if (MutThreadResetEventObj != null && MutThreadResetEventObj.LeftTaskCount > 0)
                    isRunning = true;
            }
            catch { }

            return isRunning;
        }

        /// <summary>
        /// 根据转接类型设置窗体标题
        /// </summary>
        private void UpdateFormTitle()
        {
            // Accepts only KindTypeDefault and KindTypeOther; empty or unknown values are
            // rewritten to KindTypeDefault. The title is set from the matching text getter.
            try
            {
                if (string.IsNullOrEmpty(TransferKindType))
                    TransferKindType = KindTypeDefault;

                string kindType = TransferKindType;

                if (kindType == KindTypeDefault)
                {
                    this.Text = GetBusyText();
                }
                else if (kindType == KindTypeOther)
                {
                    this.Text = GetIdleText();
                }
                else
                {
                    TransferKindType = KindTypeDefault;
                    this.Text = GetBusyText();
                }
            }
            catch { }
        }

        /// <summary>
        /// Matches the stepping overload of LoadProgressBarUI for Invoke.
        /// </summary>
        private delegate void ProgressRefreshHandler();

        /// <summary>
        /// Matches DoTransferChatNodeInvoke for Invoke on the parent form.
        /// </summary>
        private delegate void VisitorRowHandler(DataRow drVisitor);

        #endregion

        #region 窗体操作事件

        /// <summary>
        /// 关闭窗体前确认未完成的转接任务
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            // Asks only while tasks remain. Answering Yes cancels the close if tasks are still
            // running after the box is dismissed. Any other answer lets the close go ahead, first
            // calling CleanTask when the current task list is non-empty. Errors are logged and the
            // close proceeds.
            try
            {
                if (!HasRunningTasks())
                    return;

                DialogResult result = MessageBox.Show(this, GetConfirmText(), GetCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    // Checked again because tasks may finish while the question box is open.
                    if (HasRunningTasks())
                        e.Cancel = true;
                }
                else
                {
                    if (!HasRunningTasks())
                        return;

                    if (ManageTaskListObj == null || ManageTaskListObj.Tasks == null || ManageTaskListObj.Tasks.Count <= 0)
                        return;

                    int cleanCount = 0;

                    // CleanTask receives the counter by reference.
                    ManageTaskListObj.CleanTask(ref cleanCount);
                }
            }
            catch (Exception exp)
            {
                MyDeBug.debug(String.Format("Form_Closing 报错：[{0}]", exp.ToString()));
            }
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void TransferFrmForLogOut_Load(object sender, EventArgs e)
        {
            // Resets the progress UI and title. Without a source account, such as after the
            // parameterless constructor, it shows an error and closes the form.
            try
            {
                LoadProgressBarUI(0);

                UpdateFormTitle();

                if (string.IsNullOrEmpty(ChatOwnOperator))
                {
                    string showMsg = string.Format(GetLocalizedText(92934), GetTransferText(), GetFailText());

                    MessageBox.Show(this, showMsg, GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                    this.Close();
                }
            }
            catch (Exception exp)
            {
                MyDeBug.debug(String.Format("TransferFrmForLogOut_Load 方法报错:[{0}]", exp.ToString()));
            }
        }

        /// <summary>
        /// 选中坐席后启用转接按钮
        /// </summary>
        private void Opertor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any selection enables the transfer button; the target's state is checked only on
                // click.
                this.Btn_Yes.Enabled = (listBoxOperator.SelectedIndex > -1);
            }
            catch (Exception exp)
            {
                MyDeBug.debug(String.Format("Opertor_SelectedIndexChanged 事件报错:[{0}]", exp.ToString()));
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void Txt_SearchTxt_TextChanged(object sender, EventArgs e)
        {
            // Replaces the BindingSource filter. Empty text restores the same base filter
            // LoadOperator uses. Other text uses a second format with the escaped owner and the
            // text passed through CheckData.ToLikeSql. The cast assumes LoadOperator has bound a
            // BindingSource; otherwise the exception is logged.
            try
            {
                BindingSource firstBindSource;
                firstBindSource = ((BindingSource)(this.listBoxOperator.DataSource));

                if (string.IsNullOrEmpty(this.txt_SearchTxt.Text))
                    firstBindSource.Filter = string.Format(GetLocalizedText(837620), ToFilterValue(ChatOwnOperator));
                else
                    firstBindSource.Filter = string.Format(GetLocalizedText(840440), ToFilterValue(ChatOwnOperator), CheckData.ToLikeSql(this.txt_SearchTxt.Text));

                // Filtering can remove the selected row, so the button state is recomputed.
                this.Btn_Yes.Enabled = (listBoxOperator.SelectedIndex > -1);
            }
            catch (Exception exp)
            {
                MyDeBug.debug(String.Format("Txt_SearchTxt_TextChanged 事件报错:[{0}]", exp.ToString()));
            }
        }

        /// <summary>
        /// 刷新坐席列表
        /// </summary>
        private void Btn_Reload_Click(object sender, EventArgs e)
        {
            // Locks the inputs and shows a status while reloading. The finally block unlocks and
            // restores the default status even if the reload threw.
            try
            {
                try
                {
                    LockTransferButtonOpration(false);

                    TransferChatNodeResultInvoke(GetLoginText());

                    LoadOperator();
                }
                catch (Exception exp)
                {
                    MyDeBug.debug(String.Format("Btn_Reload_Click 事件报错:[{0}]", exp.ToString()));
                }
            }
            finally
            {
                try
                {
                    // Passing true also enables Btn_Yes whether or not the reloaded list has a
                    // selection.
                    LockTransferButtonOpration(true);

                    TransferChatNodeResultInvoke(GetDefaultStatus());
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 转接给选中坐席
        /// </summary>
        private void Btn_Yes_Click(object sender, EventArgs e)
        {
            // Checks in order: the list has items, a value is selected, that target's state is at
            // least 2, IsValidOperator accepts the source account, and the worker is idle. Each
            // failure shows a message and returns. isTaskStart tells the finally block whether to
            // unlock the UI here or leave it to WorkerCompleted.
            bool isTaskStart = false;
            try
            {
                try
                {
                    LockTransferButtonOpration(false);

                    TransferChatNodeResultInvoke(GetAppText());

                    if (!(listBoxOperator.Items != null && listBoxOperator.Items.Count != 0))
                    {
                        MessageBox.Show(this, GetNoSelectionText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    string toOperator = CheckData.Check_String(listBoxOperator.SelectedValue);

                    if (string.IsNullOrEmpty(toOperator))
                    {
                        MessageBox.Show(this, GetNoMessageText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    int operatorState = ((PublicData)PublicData.Instance).GetOperatorState(toOperator);

                    // The same below-2 test the task workers use; here it rejects the target
                    // before any work starts.
                    if (operatorState < 2)
                    {
                        MessageBox.Show(this, GetNoTargetText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (!IsValidOperator(ChatOwnOperator))
                    {
                        MessageBox.Show(this, GetNoWorkerText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (backgroundWorker1.IsBusy)
                    {
                        MessageBox.Show(this, GetFailText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    // Must be set before RunWorkerAsync because DoWork reads it on the worker
                    // thread to choose the argument check and task kind.
                    OtherInstruction = InstructionToOperator;

                    // The target travels as element 0 of a string array in e.Argument.
                    backgroundWorker1.RunWorkerAsync(new string[] { toOperator });

                    isTaskStart = true;
                }
                catch (Exception exp)
                {
                    MyDeBug.debug(String.Format("Btn_Yes_Click 方法报错:[{0}]", exp.ToString()));
                }
            }
            finally
            {
                try
                {
                    // Reached on every early return, so the controls are unlocked and the bar
                    // hidden when no batch started.
                    if (isTaskStart == false)
                    {
                        LockTransferButtonOpration(true);

                        TransferChatNodeResultInvoke(GetDefaultStatus());

                        LoadProgressBarUI(0);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 自动转接登出坐席的全部访客
        /// </summary>
        private void Btn_AutoTransfer_Click(object sender, EventArgs e)
        {
            // Same flow as Btn_Yes_Click without a target: IsTransferable and IsValidOperator must
            // both accept the source account and the worker must be idle. Then DoWork runs in
            // auto-transfer mode with no argument.
            bool isTaskStart = false;
            try
            {
                try
                {
                    LockTransferButtonOpration(false);

                    TransferChatNodeResultInvoke(GetAppText());

                    if (!IsTransferable(ChatOwnOperator))
                    {
                        MessageBox.Show(this, GetNoSelectionText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (!IsValidOperator(ChatOwnOperator))
                    {
                        MessageBox.Show(this, GetNoWorkerText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (backgroundWorker1.IsBusy)
                    {
                        MessageBox.Show(this, GetFailText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    // DoWork checks OtherInstruction for this value and then skips the argument
                    // check, since no argument is passed.
                    OtherInstruction = InstructionAutoTransfer;

                    backgroundWorker1.RunWorkerAsync();

                    isTaskStart = true;
                }
                catch (Exception exp)
                {
                    MyDeBug.debug(String.Format(GetLocalizedText(841004), exp.ToString()));
                }
            }
            finally
            {
                try
                {
                    if (isTaskStart == false)
                    {
                        LockTransferButtonOpration(true);

                        TransferChatNodeResultInvoke(GetDefaultStatus());

                        LoadProgressBarUI(0);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 取消关闭窗体
        /// </summary>
        private void Btn_Close_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing goes through Form_Closing, which asks for confirmation while tasks
                // remain.
                this.Close();
            }
            catch (Exception exp)
            {
                MyDeBug.debug(String.Format("Btn_Close_Click 方法报错:[{0}]", exp.ToString()));
            }
        }

        /// <summary>
        /// 触发异步事件
        /// </summary>
        private void BacGroundWork_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It loads the source account's visitor table and returns
            // ResultNoVisitor when it is empty. In direct mode it also validates the target
            // argument. Then it queues one task per row, sets the progress maximum, sizes the
            // thread count and event, starts the tasks and blocks in WaitAll. ResultOk is set only
            // after every task has released the event, and the finally block disposes the event
            // and sets the field to null.
            BackgroundWorker bWork = null;

            DataTable visitorDt;

            string chatOperator;

            string[] workArguments;

            int i;

            try
            {
                try
                {
                    bWork = sender as BackgroundWorker;
                    // GetTransferTable runs here on the worker thread, not on the UI thread.
                    visitorDt = GetTransferTable(ChatOwnOperator);

                    if (visitorDt == null || (visitorDt.Rows == null || visitorDt.Rows.Count <= 0))
                    {
                        e.Result = ResultNoVisitor;
                        return;
                    }
                    chatOperator = string.Empty;
                    workArguments = null;

                    if (OtherInstruction == InstructionToOperator)
                    {
                        // In auto mode e.Argument is null, which is why this cast and check happen
                        // only in direct mode.
                        workArguments = ((string[])(e.Argument));

                        if (workArguments == null || (workArguments.Length < 1))
                        {
                            e.Result = ResultNoArgument;
                            return;
                        }
                        chatOperator = workArguments[0];

                        if (string.IsNullOrEmpty(chatOperator))
                        {
                            e.Result = ResultNoOperator;
                            return;
                        }
                    }

                    if ((visitorDt != null && (visitorDt.Rows != null) && (visitorDt.Rows.Count > 0)))
                    {
                        // A new list replaces the previous run's, so CleanTask in Form_Closing
                        // always acts on the current batch.
                        ManageTaskListObj = new ManageTaskList();

                        for (i = 0; (i < visitorDt.Rows.Count); i = (i + 1))
                        {
                            string name = string.Empty;

                            string visitor_sid = string.Empty;

                            try
                            {
                                #region 对坐席的访客担当转接

                                // Cancellation is seen only while tasks are being queued, before
                                // StartTask; it makes DoWork return with e.Cancel set.
                                if (bWork.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }

                                name = CheckData.Check_String(visitorDt.Rows[i][ColumnVisitorName]);

                                visitor_sid = CheckData.Check_String(visitorDt.Rows[i][ColumnVisitorSid]);

                                // Declared inside the loop body so each delegate captures its own
                                // array; declaring it outside the loop would make every task see
                                // the last row's values.
                                object[] objVisitorInfo = null;

                                Action<object> actionObj = null;

                                // If OtherInstruction matches neither mode, no task is queued, the
                                // count stays 0 and the result is still ResultOk.
                                if (OtherInstruction == InstructionToOperator)
                                {
                                    objVisitorInfo = new object[] { name, visitor_sid, chatOperator };

                                    // The delegate ignores its parameter and swallows exceptions;
                                    // the worker's own finally block still releases the event.
                                    actionObj = delegate(object param)
                                    {
                                        try
                                        {
                                            DoTransferChatNode_Worker(objVisitorInfo);
                                        }
                                        catch
                                        {
                                        }
                                    };

                                    ManageTaskListObj.Tasks.Add(actionObj);
                                }
                                else if (OtherInstruction == InstructionAutoTransfer)
                                {
                                    objVisitorInfo = new object[] { name, visitor_sid };

                                    actionObj = delegate(object param)
                                    {
                                        try
                                        {
                                            TransferLogoutChatWorker(objVisitorInfo);
                                        }
                                        catch
                                        {
                                        }
                                    };

                                    ManageTaskListObj.Tasks.Add(actionObj);
                                }

                                #endregion
                            }
                            catch (Exception exp)
                            {
                                #region 日志
                                try
                                {
                                    if (IsOpenDebug)
                                    {
                                        if (OtherInstruction == InstructionToOperator)
                                        {
                                            string formatInfo = "担当转接发生错误：[{0}] [{1}] [{2}] [{3}] [{4}]";
                                            MyDeBug.debugSynchronized(String.Format(formatInfo, OtherInstruction, name, visitor_sid, chatOperator, exp.ToString()));
                                        }
                                        else
                                        {
                                            string formatInfo = "自动转接发生错误：[{0}] [{1}] [{2}] [{3}]";
                                            MyDeBug.debugSynchronized(String.Format(formatInfo, OtherInstruction, name, visitor_sid, exp.ToString()));
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                #endregion
                            }
                        }

                        // With no queued tasks, no event is created, so nothing blocks and the
                        // result goes straight to ResultOk.
                        if (ManageTaskListObj.Tasks.Count > 0)
                        {
                            #region 多线程入队列
                            // Sets the bar's maximum to the task count through Invoke; each task's
                            // finally block then steps it once.
                            LoadProgressBarUI(ManageTaskListObj.Tasks.Count);

                            if (OtherInstruction == InstructionToOperator)
                            {
                                ManageTaskListObj.taskInstruction = GetLocalizedText(841816);
                            }
                            else if (OtherInstruction == InstructionAutoTransfer)
                            {
                                ManageTaskListObj.taskInstruction = GetLocalizedText(841852);
                            }
                            else
                            {
                                ManageTaskListObj.taskInstruction = GetLocalizedText(841884);
                            }

                            // Capped at 50 and lowered to the task count, so 12 tasks use 12
                            // threads and 300 tasks use 50.
                            ManageTaskListObj.ThreadCount = 50;

                            if (ManageTaskListObj.Tasks.Count < ManageTaskListObj.ThreadCount)
                            {
                                ManageTaskListObj.ThreadCount = ManageTaskListObj.Tasks.Count;
                            }

                            // Any event left from an earlier run is disposed before a new one is
                            // created.
                            if (MutThreadResetEventObj != null)
                            {
                                MutThreadResetEventObj.Dispose();
                                MutThreadResetEventObj = null;
                            }
                            // Sized to the task count, since each worker releases it exactly once
                            // in its finally block.
                            MutThreadResetEventObj = new MutipleThreadResetEvent(ManageTaskListObj.Tasks.Count);

                            // Because ThreadCount is at most 50 here, this yields 8 for 31 to 50
                            // threads and 10 for 30 or fewer. For example, 40 tasks give 8 and 12
                            // tasks give 10.
                            int threadNum = 10;

                            if (ManageTaskListObj.ThreadCount > 100)
                                threadNum = 5;
                            else if (ManageTaskListObj.ThreadCount > 70)
                                threadNum = 6;
                            else if (ManageTaskListObj.ThreadCount > 50)
                                threadNum = 7;
                            else if (ManageTaskListObj.ThreadCount > 30)
                                threadNum = 8;
                            else
                                threadNum = 10;

                            ManageTaskListObj.FinishOneTaskSleepTime = threadNum;

                            ManageTaskListObj.StartTask();

                            // Blocks the worker thread until every task has called ReleaseOne,
                            // which keeps WorkerCompleted from running while transfers are still
                            // in progress.
                            MutThreadResetEventObj.WaitAll();
                            #endregion
                        }
                    }

                    e.Result = ResultOk;
                }
                catch (Exception exp)
                {
                    // An exception's message becomes the result and is shown as-is by
                    // WorkerCompleted's last branch.
                    e.Result = exp.Message;

                    MyDeBug.debug(String.Format("BacGroundWork_DoWork【执行坐席批量转接操作报错】：标识[{0}] 错误[{1}]", OtherInstruction, exp.ToString()));
                }
            }
            finally
            {
                try
                {
                    // Setting the field to null makes HasRunningTasks false, so the close that
                    // WorkerCompleted may trigger is not questioned in Form_Closing.
                    if (MutThreadResetEventObj != null)
                    {
                        try
                        {
                            MutThreadResetEventObj.Dispose();

                            MutThreadResetEventObj = null;
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 异步任务进度更改
        /// </summary>
        private void BackgroundWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Left empty; progress is shown through the Invoke-based LoadProgressBarUI overloads
            // instead of ReportProgress.
            try
            {
            }
            catch (Exception exp)
            {
                MyDeBug.debug(String.Format("BackgroundWork_ProgressChanged 事件报错:[{0}] [{1}]", OtherInstruction, exp.ToString()));
            }
        }

        /// <summary>
        /// 触发完成异步事件
        /// </summary>
        private void BackgroundWork_WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. Cancellation, ResultOk and ResultNoVisitor close the form.
            // ResultNoArgument, ResultNoOperator and an empty result map to fixed messages, and
            // any other string or an exception message is shown as-is. The finally block always
            // unlocks the controls, restores the status and hides the bar before any close.
            bool isClose = false;
            try
            {
                try
                {
                    if (e.Cancelled == true)
                    {
                        isClose = true;
                        return;
                    }

                    if (e.Error != null)
                    {
                        MessageBox.Show(this, e.Error.Message, GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    string showMsg = CheckData.Check_String(e.Result);

                    if (string.IsNullOrEmpty(showMsg))
                    {
                        MessageBox.Show(this, GetFailText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (showMsg == ResultOk)
                    {
                        isClose = true;
                        return;
                    }

                    if (showMsg == ResultNoVisitor)
                    {
                        isClose = true;
                        return;
                    }

                    if (showMsg == ResultNoArgument)
                    {
                        MessageBox.Show(this, GetFailText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    if (showMsg == ResultNoOperator)
                    {
                        MessageBox.Show(this, GetNoMessageText(), GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    MessageBox.Show(this, showMsg, GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                catch (Exception exp)
                {
                    MyDeBug.debug(String.Format("BackgroundWork_WorkerCompleted 异常 [{0}] [{1}]", OtherInstruction, exp.ToString()));
                }
            }
            finally
            {
                try
                {
                    // Done before the close below, so a form kept open after an error is usable
                    // again.
                    LockTransferButtonOpration(true);

                    TransferChatNodeResultInvoke(GetDefaultStatus());

                    LoadProgressBarUI(0);
                }
                catch
                {
                }

                try
                {
                    // Closing goes through Form_Closing, which finds no running tasks because
                    // DoWork has already set the event field to null.
                    if (isClose)
                        this.Close();
                }
                catch
                {
                }
            }
        }

        #endregion

        #region 底层方法
        //锁Button状态
        private void LockTransferButtonOpration(Boolean inStatus)
        {
            // Enables or disables the search box, reload button, list and both transfer buttons
            // together; true enables Btn_Yes regardless of the current selection.
            try
            {
                this.txt_SearchTxt.Enabled = inStatus;
                this.Btn_Reload.Enabled = inStatus;
                this.listBoxOperator.Enabled = inStatus;
                this.Btn_Yes.Enabled = inStatus;
                this.Btn_AutoTransfer.Enabled = inStatus;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 过滤表达式中的值转义单引号
        /// </summary>
        private static string ToFilterValue(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted filter literal, for
            // example O'Neil becomes O''Neil; null is returned unchanged.
            if (value == null)
                return null;

            return value.Replace("'", "''");
        }

        /// <summary>
        /// Every localized format, column name and result string in this form is fetched by numeric
        /// id through this method.
        /// </summary>
        private static string GetLocalizedText(int id)
        {
            return Resources2.StringTable.tT7Og0ed8MU(id);
        }

        /// <summary>
        /// The logged-in name from the application settings, used in the notice texts.
        /// </summary>
        private static string GetLoginName()
        {
            return Properties.Settings.Default.loginname;
        }

        private static Font GetDefaultFont()
        {
            return AppHelper.PLxINHadtNx();
        }

        private static void ResetInputBox(TextBox inputBox)
        {
            AppHelper.OsSINCWuJOt(inputBox);
        }

        /// <summary>
        /// Used by both click handlers as the last check on the source account before the worker
        /// starts.
        /// </summary>
        private static bool IsValidOperator(string operatorName)
        {
            return AppHelper.TableHasRows(operatorName);
        }

        /// <summary>
        /// Only the auto-transfer button checks the source account with this method.
        /// </summary>
        private static bool IsTransferable(string operatorName)
        {
            return AppHelper.IsRowSetEmpty(operatorName);
        }

        /// <summary>
        /// Supplies the visitor rows DoWork turns into tasks; it needs the visitor name and sid
        /// columns read there.
        /// </summary>
        private static DataTable GetTransferTable(string operatorName)
        {
            return AppHelper.QueryDataTableWithRetry(operatorName);
        }

        private static string GetAppText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.tkexyNPBEZN();
        }

        private static string GetDefaultStatus()
        {
            return AppLabels.ClientInfoProvider.CAv1e7v3GCs();
        }

        /// <summary>
        /// Its result is used as a format string with the progress maximum as {0} and the current
        /// value as {1}.
        /// </summary>
        private static string GetCurrentUser()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.EYUxySNn46e();
        }

        private static string GetBusyText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.JqDxykw4gTH();
        }

        private static string GetIdleText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.jebxy5vWU8j();
        }

        private static string GetTransferText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.tRlxy9Z3RGn();
        }

        private static string GetFailText()
        {
            return AppLabels.ClientInfoProvider.HfT1JzhXLSi();
        }

        private static string GetCaption()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.kiAxyH0hcEd();
        }

        private static string GetConfirmText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.LtpxyKQvbWo();
        }

        private static string GetLoginText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.AXLxy7ZV3Ei();
        }

        private static string GetNoSelectionText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.c9exy3UJTg6();
        }

        private static string GetNoMessageText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.lpmxyEetgV6();
        }

        private static string GetNoTargetText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.z1bxyyfpPBv();
        }

        private static string GetNoWorkerText()
        {
            return TextProvider.C4qVp8jzES8eXs3DcPo.bIjxyVXta3D();
        }

        #endregion

        #region 窗体设计

        /// <summary>
        /// Disposes the designer container when present, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources and wires every handler in this form: the list's
        /// selection change, search text changes, the three buttons, the worker's DoWork,
        /// completion and progress events, and the form's Load and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferFrmForLogOut));
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelList = new System.Windows.Forms.Panel();
            this.listBoxOperator = new System.Windows.Forms.ListBox();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.Btn_Reload = new System.Windows.Forms.Button();
            this.txt_SearchTxt = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.Btn_Close = new System.Windows.Forms.Button();
            this.Btn_AutoTransfer = new System.Windows.Forms.Button();
            this.Btn_Yes = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Label_Statu = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panelMain.SuspendLayout();
            this.panelList.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelList);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // panelList
            // 
            this.panelList.Controls.Add(this.listBoxOperator);
            this.panelList.Controls.Add(this.panelSearch);
            resources.ApplyResources(this.panelList, "panelList");
            this.panelList.Name = "panelList";
            // 
            // listBoxOperator
            // 
            resources.ApplyResources(this.listBoxOperator, "listBoxOperator");
            this.listBoxOperator.FormattingEnabled = true;
            this.listBoxOperator.Name = "listBoxOperator";
            this.listBoxOperator.SelectedIndexChanged += new System.EventHandler(this.Opertor_SelectedIndexChanged);
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.Btn_Reload);
            this.panelSearch.Controls.Add(this.txt_SearchTxt);
            this.panelSearch.Controls.Add(this.lblSearch);
            resources.ApplyResources(this.panelSearch, "panelSearch");
            this.panelSearch.Name = "panelSearch";
            // 
            // Btn_Reload
            // 
            resources.ApplyResources(this.Btn_Reload, "Btn_Reload");
            this.Btn_Reload.Name = "Btn_Reload";
            this.Btn_Reload.UseVisualStyleBackColor = true;
            this.Btn_Reload.Click += new System.EventHandler(this.Btn_Reload_Click);
            // 
            // txt_SearchTxt
            // 
            resources.ApplyResources(this.txt_SearchTxt, "txt_SearchTxt");
            this.txt_SearchTxt.Name = "txt_SearchTxt";
            this.txt_SearchTxt.TextChanged += new System.EventHandler(this.Txt_SearchTxt_TextChanged);
            // 
            // lblSearch
            // 
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.Name = "lblSearch";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.Btn_Close);
            this.panelBottom.Controls.Add(this.Btn_AutoTransfer);
            this.panelBottom.Controls.Add(this.Btn_Yes);
            this.panelBottom.Controls.Add(this.statusStrip1);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // Btn_Close
            // 
            resources.ApplyResources(this.Btn_Close, "Btn_Close");
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.UseVisualStyleBackColor = true;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
            // 
            // Btn_AutoTransfer
            // 
            resources.ApplyResources(this.Btn_AutoTransfer, "Btn_AutoTransfer");
            this.Btn_AutoTransfer.Name = "Btn_AutoTransfer";
            this.Btn_AutoTransfer.UseVisualStyleBackColor = true;
            this.Btn_AutoTransfer.Click += new System.EventHandler(this.Btn_AutoTransfer_Click);
            // 
            // Btn_Yes
            // 
            resources.ApplyResources(this.Btn_Yes, "Btn_Yes");
            this.Btn_Yes.Name = "Btn_Yes";
            this.Btn_Yes.UseVisualStyleBackColor = true;
            this.Btn_Yes.Click += new System.EventHandler(this.Btn_Yes_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Label_Statu,
            this.progressBar1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // Label_Statu
            // 
            this.Label_Statu.Name = "Label_Statu";
            resources.ApplyResources(this.Label_Statu, "Label_Statu");
            this.Label_Statu.Spring = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Step = 1;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BacGroundWork_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWork_WorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWork_ProgressChanged);
            // 
            // TransferFrmForLogOut
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferFrmForLogOut";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.TransferFrmForLogOut_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.panelMain.ResumeLayout(false);
            this.panelList.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
