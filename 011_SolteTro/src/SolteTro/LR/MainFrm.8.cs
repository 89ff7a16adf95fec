/*
 * Handles clicks inside the browser of the selected tab, pops up a telephone dialog for a chat
 * session, turns window closing into minimise-and-hide unless the system is shutting down, and
 * closes or minimises owned forms on the Win+D binding. Every handler wraps its body in try/catch
 * and logs failures through LogDebug with a looked-up prefix. The link handler reports its outcome
 * through SetEventReturnValue on its event args. The telephone dialog reads its session row from
 * the chat table held in PublicData.
 */
using System;
using System.Data;
using System.Windows.Forms;

using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class MainFrm : Form
    {
        #region 页面载入相关
        /// <summary>
        /// 浏览器中超链接的点击事件
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        void HandleHtmlElementClick(object a, HtmlElementEventArgs b)
        {
            // The browser is taken as the first child control of the selected tab page. The
            // handler then narrows the click down through a series of checks, each of which stops
            // with its own return value.
            try
            {
                //获取当前浏览器
                MyWebBrowser htmlBox = (MyWebBrowser)GetControlAt(GetChildControls(GetSelectedTabPage(MainTabs)), 0);

                //文档未载入时不处理
                if (AreSameHtmlElement(GetDocumentBody(GetBrowserDocument(htmlBox)), null))
                {
                    // An empty body means the document is not loaded yet, so the handler returns
                    // without calling SetEventReturnValue at all.
                    return;
                }

                //获取当前html文档
                mshtml.IHTMLDocument2 ihtmlDocument = GetDomDocument(GetBrowserDocument(htmlBox)) as mshtml.IHTMLDocument2;

                //获取当前点击的超链接
                mshtml.IHTMLAnchorElement hrefElement = GetActiveElement(ihtmlDocument) as mshtml.IHTMLAnchorElement;

                // A click whose active element is not an anchor, or whose href is empty, ends here
                // with true.
                if (hrefElement == null || IsNullOrEmptyString(GetAnchorHref(hrefElement)))
                {
                    SetEventReturnValue(b, true);
                    return;
                }

                // An href that starts with this looked-up prefix ends with true before any
                // rewriting.
                if (StartsWithText(GetAnchorHref(hrefElement), LookupById(575372)))
                {
                    SetEventReturnValue(b, true);
                    return;
                }

                // The double negative means an href exactly equal to this looked-up text ends with
                // false.
                if (!StringNotEquals(GetAnchorHref(hrefElement), LookupById(105030)))
                {
                    SetEventReturnValue(b, false);
                    return;
                }

                string href = (string)GetAnchorHref(hrefElement); //当前href的属性值
                string sr = string.Empty;

                // The two branches have the same shape and differ only in the substring searched
                // for and the prefix placed in front. Both apply only when the configured language
                // equals the looked-up value.
                if (StringEquals(GetLanguage(GetSettingsDefault()), LookupById(0))
                    && FindTextIndex(href, LookupById(1014798)) > -1)
                {
                    // A null tab page, or a tab whose text lacks the looked-up marker, takes the
                    // first head string; otherwise the second head is used. The website id, a
                    // fixed middle part and the login name follow in both cases.
                    if (GetSelectedTabPage(MainTabs) == null
                        || FindTextIndex(GetControlText(GetSelectedTabPage(MainTabs)), LookupById(1014908)) <= -1)
                    {
                        sr = (string)ConcatFourStrings(LookupById(1014982), GetWebsiteId(GetSettingsDefault()),
                                                            LookupById(1014960), GetLoginName(GetSettingsDefault()));
                    }
                    else
                    {
                        sr = (string)ConcatFourStrings(LookupById(1014920), GetWebsiteId(GetSettingsDefault()),
                                                            LookupById(1014960), GetLoginName(GetSettingsDefault()));
                    }
                    //将链接编码并放入参数中
                    href = (string)ConcatStrings(LookupById(1015022), UrlEncodeText(sr));
                }
                else if (StringEquals(GetLanguage(GetSettingsDefault()), LookupById(0))
                    && FindTextIndex(href, LookupById(1015152)) > -1)
                {
                    if (GetSelectedTabPage(MainTabs) == null
                        || FindTextIndex(GetControlText(GetSelectedTabPage(MainTabs)), LookupById(1014908)) <= -1)
                    {
                        sr = (string)ConcatFourStrings(LookupById(1014982), GetWebsiteId(GetSettingsDefault()),
                                                            LookupById(1014960), GetLoginName(GetSettingsDefault()));
                    }
                    else
                    {
                        sr = (string)ConcatFourStrings(LookupById(1014920), GetWebsiteId(GetSettingsDefault()),
                                                            LookupById(1014960), GetLoginName(GetSettingsDefault()));
                    }
                    //将链接编码并放入参数中
                    href = (string)ConcatStrings(LookupById(1015248), UrlEncodeText(sr));
                }

                // This target check runs after any rewrite, so a matching target returns true and
                // the rewritten href is discarded.
                if (StringEquals(GetAnchorTarget(hrefElement), LookupById(575398)))
                {
                    SetEventReturnValue(b, true);
                    return;
                }

                // Only links that pass every check above reach here, passing the href, rewritten
                // or not, to IsHelperFlagSet.
                IsHelperFlagSet(href);
                SetEventReturnValue(b, false); //禁用返回值
            }
            catch (Exception excepetion)
            {
                // Unlike the other handlers, this one also shows the exception message to the
                // user.
                LogDebug(ConcatStrings(LookupById(1015364), excepetion.ToString()));
                ShowSimpleMessage(GetExceptionMessage(excepetion));
            }
        }
        #endregion

        /// <summary>
        /// 打开电话提示窗口
        /// </summary>
        /// <param name="phone">客户电话</param>
        /// <param name="sessionId">会话编号</param>
        void ShowTelephoneDialog(string phone, string sessionId)
        {
            try
            {
                // A session id with no matching chat row ends the method silently.
                DataRow dataRow = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), sessionId);
                if (dataRow == null)
                    return;

                // With no token, a check is started and a balloon shown instead of the dialog. The
                // timeout setting is multiplied by 2000, so a setting of 3 gives 6000.
                if (IsNullOrEmptyString(GetYdlToken(GetPublicData())))
                {
                    StartYdlCheck(GetPublicData());
                    ShowBalloon(notifyIcon1, GetShowBalloonTimeout(GetSettingsDefault()) * 2000, GetBalloonTitle(), GetSecondaryDataValue(), System.Windows.Forms.ToolTipIcon.Info);
                    return;
                }

                #region 电话接听框
                SolteTro.LR.Dialog.TelphoneFrm outPhoneShowFrm = new SolteTro.LR.Dialog.TelphoneFrm();
                // The readiness test runs on the freshly built dialog before any field is set, and
                // a true result abandons it.
                if (IsHelperReady(outPhoneShowFrm))
                    return;

                SetCurrentTelPhone(outPhoneShowFrm, phone);
                SetTelSid(outPhoneShowFrm, sessionId);
                SetTelCid(outPhoneShowFrm, CheckStringValue(GetRowValue(dataRow, LookupById(16372))));
                SetTelChatHtml(outPhoneShowFrm, CheckStringValue(GetRowValue(dataRow, LookupById(16260))));
                // The dialog is shown before the address is parsed, so the page fields below are
                // filled in on an already visible form.
                ShowWithOwner(outPhoneShowFrm, this);

                string address = (string)CheckStringValue(GetRowValue(dataRow, LookupById(16282)));
                // Both page fields are reset first, so they stay empty when the address is missing
                // or yields no usable capture.
                SetTelPageReferrer(outPhoneShowFrm, string.Empty);
                SetTelPageUrl(outPhoneShowFrm, string.Empty);

                if (!IsNullOrEmptyString(address))
                {
                    // Empty pieces are dropped by the split, and only the first remaining piece is
                    // searched.
                    string[] strTmp = (string[])SplitStringByOptions(address, new string[] { (string)LookupById(44948) }, StringSplitOptions.RemoveEmptyEntries);

                    if (strTmp.Length > 0)
                    {
                        System.Text.RegularExpressions.Match m = (System.Text.RegularExpressions.Match)MatchRegexWithOptions(strTmp[0], LookupById(1013128), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                        string dizhi = string.Empty;
                        string xingming = string.Empty;
                        // The first match with a non-empty group 1 fills dizhi, and every later
                        // match overwrites xingming. For captures A, B and C, dizhi ends as A and
                        // xingming as C.
                        while (IsGroupSuccess(m))
                        {
                            if (IsNullOrEmptyString(dizhi))
                            {
                                dizhi = (string)GetCaptureValue(GetGroupAt(GetMatchGroups(m), 1));
                            }
                            else
                            {
                                xingming = (string)GetCaptureValue(GetGroupAt(GetMatchGroups(m), 1));
                            }
                            m = (System.Text.RegularExpressions.Match)GetNextMatch(m);
                        }

                        if (!(IsNullOrEmptyString(dizhi) && IsNullOrEmptyString(xingming)))
                        {
                            // Because xingming is only written once dizhi is set, this branch
                            // means only dizhi was found, and it becomes the page URL.
                            if (IsNullOrEmptyString(dizhi) || IsNullOrEmptyString(xingming))
                            {
                                SetTelPageUrl(outPhoneShowFrm, dizhi);
                            }
                            else
                            {
                                // When both were found, the last capture becomes the page URL and
                                // the first becomes the referrer.
                                SetTelPageUrl(outPhoneShowFrm, xingming);
                                SetTelPageReferrer(outPhoneShowFrm, dizhi);
                            }
                        }
                    }
                }

                ShowTelDetail(outPhoneShowFrm, phone);
                #endregion
            }
            catch (Exception excepetion)
            {
                // Failures are only logged, and no message is shown.
                LogDebug(ConcatStrings(LookupById(1015390), excepetion.ToString()));
            }
        }

        #region MainFrm 关闭事件
        /// <summary>
        /// MainFrm 关闭事件
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        void HandleFormClosing(object a, FormClosingEventArgs b)
        {
            try
            {
                // On a normal close, a visible window is minimised and hidden and the close is
                // cancelled. A close on a window that is already hidden is not cancelled.
                if (!this.systemShutdown)
                {
                    if (IsControlVisible(this))
                    {
                        SetFormWindowState(this, FormWindowState.Minimized); //设置程序最小化
                        SetControlVisible2(this, false);
                        SetCancelFlag(b, true); //取消窗口关闭
                    }
                }
                else
                {
                    //退出客户端
                    this.SendCopyData();
                    // During system shutdown, SendCopyData runs before CloseModule, and the close
                    // goes ahead.
                    this.CloseModule();
                }
            }
            catch (Exception excepetion)
            {
                LogDebug(ConcatStrings(LookupById(1015446), excepetion.ToString()));
            }
        }
        #endregion

        #region win+D快捷键绑定事件
        /// <summary>
        /// win+D键绑定事件
        /// </summary>
        void MinimizeChildForms(object a, EventArgs b)
        {
            try
            {
                // These two editor calls run before the focus check, so they happen on every
                // invocation.
                ProcessEditorCommand(comboBox1);
                ChangeHtmlEditIme(htmlEditor);

                bool showone = CanControlFocus(this);
                if (!showone)
                {
                    return;
                }

                if (this.GetOwnedForms2(this) == null || ((System.Array)this.GetOwnedForms2(this)).Length <= 0)
                {
                    return;
                }

                // The owned forms are walked from the last index down to 0. If closing a form
                // removes it from the list, only positions already visited shift.
                int c = ((System.Array)this.GetOwnedForms2(this)).Length - 1;
                while (c >= 0)
                {
                    // Forms whose name matches one of three looked-up names are closed. A fourth
                    // name is left untouched, and every other form is minimised.
                    if (StringEquals(GetControlName(((object[])this.GetOwnedForms2(this))[c]), LookupById(802486))
                        || StringEquals(GetControlName(((object[])this.GetOwnedForms2(this))[c]), LookupById(235968))
                        || StringEquals(GetControlName(((object[])this.GetOwnedForms2(this))[c]), LookupById(1015494)))
                    {
                        CloseFormWindow(((object[])this.GetOwnedForms2(this))[c]);
                    }
                    else if (!StringEquals(GetControlName(((object[])this.GetOwnedForms2(this))[c]), LookupById(1008124)))
                    {
                        SetWindowState(((object[])this.GetOwnedForms2(this))[c], FormWindowState.Minimized);
                    }
                    c--;
                }
            }
            catch (Exception excepetion)
            {
                LogDebug(ConcatStrings(LookupById(1015522), excepetion.ToString()));
            }
        }
        #endregion
    }

}
