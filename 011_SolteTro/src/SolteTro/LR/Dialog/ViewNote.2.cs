/*
 * A Windows Forms dialog that shows a note in an embedded web browser, with a context menu for
 * copying, pasting, saving and following links. The constructor applies one shared font, builds an
 * empty three-column table, works out two permission flags from the operator's rights bitmask,
 * builds the browser's starting content from a '|'-separated font setting, and prepares a
 * background worker that the rest of the class starts. The menu handlers share one pattern: check
 * that the browser has a document, get the active element as an anchor, then act on its href.
 * DocumentCompleted pushes any pending content into the loaded page once and hooks the link
 * handler.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ULafeNP40FhUcIcFjjC;
using SolteTro.WR;
using brimeno;
using MUHeioQDwge53a8gjAq;
using mshtml;
using SolteTro.WCFServices;
using System.IO;
using SolbeBex.MyAccess;
using DA;
using norvidor;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote : System.Windows.Forms.Form
    {
        #region 构造
        /// <summary>
        /// Builds the dialog's state in a fixed order: controls first, then font, table,
        /// permissions, browser content, dates and worker, since later steps use controls created
        /// by the earlier calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewNote()
        {
            Jd5yk8x7ASbCEfUiiCui();
            GDbqCSRNgvN();
            // The same font object is given to three controls and the form, so they all render
            // with the one setting.
            Font font = (Font)QO0Ge2x7Piki7ftJA8X9();
            this.Fx7qCWTwS6n.Font = font;
            this.KDIqD7lKgAP.Font = font;
            this.HwRqDcgfL0K.Font = font;
            this.Font = font;

            t7O3scx7aeZHHrCognQv(this, lh6bymx7B7JyOFRvNjGR());
            NVJQCBx75qk3QHk240ZT(this, string.Concat(new object[] {
                pDWtEVx7HuFPoPJPP1Dy(),
                cummfExiv4F3ohpZwhCp(0),
                KAPDpPx7Qc4FBFbDfvWq(PF3gsNx7tj8nkuMXCXr8()),
                cummfExiv4F3ohpZwhCp(176824),
                mZr4CJx7IO2rqLEw8fZ2(this) }));

            // The table has an int column, a string primary-key column and another string column;
            // rows need a unique, non-null value in the key column, and adding a duplicate throws
            // a constraint exception.
            notekindtb = new DataTable();  //笔记类型
            ocXetmx7mBvM0aHjOpJC(notekindtb.Columns, cummfExiv4F3ohpZwhCp(20844), typeof(int));
            notekindtb.PrimaryKey = new DataColumn[] { notekindtb.Columns.Add("User_Defined_PK", typeof(string)) };
            ocXetmx7mBvM0aHjOpJC(notekindtb.Columns, cummfExiv4F3ohpZwhCp(127502), typeof(string));

            e2mphdx7zemEXvYiks42(Dt2qDVceFD6, HDS24Fx7USmpeqVEFRaH());
            e2mphdx7zemEXvYiks42(RKWqD1fuTeh, MXbjJOxjwoIF0mh5CusN());

            // fullRight is true whenever the k2 query returns anything other than zero.
            bool fullRight = BmaFpuxjsHsyskxPNuts(SetOperatorFrm.operatorkind.k2) != 0L;
            SetOperatorFrm.operatorkind rights = (SetOperatorFrm.operatorkind)((PublicData)KXn18ZxjhiHH4Jmni1xe()).quanxianint;
            // gaQqD5AmccH holds with full rights or the k11 bit. V5CqDGEEBrs holds only without
            // full rights and with the k34 bit. For example, rights with k11 and k34 but no k2 set
            // both true, and adding k2 makes the second false.
            this.gaQqD5AmccH = fullRight || (rights & SetOperatorFrm.operatorkind.k11) != 0;
            this.V5CqDGEEBrs = !fullRight && (rights & SetOperatorFrm.operatorkind.k34) != 0;

            string[] dtt = ((PublicData)KXn18ZxjhiHH4Jmni1xe()).fonts.Split('|');  //字体串
            // The content below reads indexes 0, 2, 3 and 4, and a setting with fewer than six
            // parts is replaced. For example, "a|b|c" splits into three parts and falls back to
            // the default.
            bool dt = dtt.Length > 5;    //处理对话框字体
            if (!dt)
            {
                ((PublicData)KXn18ZxjhiHH4Jmni1xe()).fonts = (string)cummfExiv4F3ohpZwhCp(68908);
                dtt = ((PublicData)KXn18ZxjhiHH4Jmni1xe()).fonts.Split('|');
            }

            // Parts 0, 2, 3 and 4 of the font setting are placed between fixed string pieces,
            // together with a value taken from the form three times; part 1 is never used.
            LSasqVxjJRjGgBxMvRPh(this.L4nqDNiV79a, string.Concat(new object[] {
                cummfExiv4F3ohpZwhCp(176832),
                dtt[0],
                cummfExiv4F3ohpZwhCp(177250),
                yHr5CnxjTgMPAvualfiI(JHoy2nxjbh4xWL95bFpl(this)),
                cummfExiv4F3ohpZwhCp(15066),
                dtt[0],
                cummfExiv4F3ohpZwhCp(177290),
                yHr5CnxjTgMPAvualfiI(JHoy2nxjbh4xWL95bFpl(this)),
                cummfExiv4F3ohpZwhCp(177398),
                yHr5CnxjTgMPAvualfiI(JHoy2nxjbh4xWL95bFpl(this)),
                cummfExiv4F3ohpZwhCp(95648),
                dtt[4],
                cummfExiv4F3ohpZwhCp(177566),
                dtt[0],
                cummfExiv4F3ohpZwhCp(177616),
                dtt[3],
                cummfExiv4F3ohpZwhCp(177670),
                dtt[2],
                cummfExiv4F3ohpZwhCp(76338) }));

            // The range starts on the first day of the current month and ends at the current
            // value, for example the 1st to the 17th.
            this.TpIqC2UAQeR.Value = new DateTime(FNoFlxxjushx3oOsIeOd().Year, FNoFlxxjushx3oOsIeOd().Month, 1);
            this.QtnqCCorB1a.Value = FNoFlxxjushx3oOsIeOd();

            // The worker is only configured here and not started; DoWork runs off the UI thread,
            // and RunWorkerCompleted runs back on the thread that created the form.
            this.gCfqDa0FD0H = new BackgroundWorker();  //异步读取
            XA5iXGx7Kn5gHrY6NYFk(this.gCfqDa0FD0H, true);
            jGBDaYx7Y4U88WKESwl2(this.gCfqDa0FD0H, false);
            this.gCfqDa0FD0H.DoWork += new DoWorkEventHandler(eUTqCakZwVb);    //异步第一个加载代码
            this.gCfqDa0FD0H.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FDxqCGclYu9);//异步第二个数据载入窗体
        }
        #endregion

        #region 界面功能代码
        #region 右键菜单弹出时设定菜单项
        /// <summary>
        /// Runs as the context menu opens and enables each item to match what is under the cursor;
        /// with no document loaded the menu is cancelled and not shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void i7vqCEnlllM(object sender, CancelEventArgs e)
        {
            IHTMLDocument2 document;
            IHTMLAnchorElement hyperLink;
            IHTMLTxtRange range;
            bool hasDocument = !AH2J7wxjCSMTYsVG6wa8(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)), null);
            if (!hasDocument)
            {
                e.Cancel = true;
                return;
            }
            document = vV3XR8xjGeAxITyfW3td(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)) as IHTMLDocument2;
            hyperLink = PLgI9hxjMgFvnRvYrCZA(document) as IHTMLAnchorElement;
            bool otherLink = hyperLink != null && !W67rOnxjigYnd4wc1VaT(DMg6hDxjD8yIapn2USaV(hyperLink), "http://");
            t9X8SVxj7n7o6Jkv02JN(NNyqD0Ms28y, otherLink);
            t9X8SVxj7n7o6Jkv02JN(CxiqDkSISSL, otherLink);
            t9X8SVxj7n7o6Jkv02JN(this.L6MqDmVdnEE, hyperLink != null && W67rOnxjigYnd4wc1VaT(DMg6hDxjD8yIapn2USaV(hyperLink), "http://"));
            bool hasText = !Tsbl7ixjc8nrvawH7w3m(nkjxfdxjj7wlLi8Wh4GH(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a))));
            t9X8SVxj7n7o6Jkv02JN(CSqqDjTbftG, hasText);
            t9X8SVxj7n7o6Jkv02JN(co0qDTm2ew9, hasText);
            // The selection range drives two items: one is enabled when the selection has text,
            // the other from comparing the selected text with the document's text.
            range = HXEudHxjn0vi9nKOR7TU(sqBrOaxjNAOSu057mZak(document)) as IHTMLTxtRange;
            t9X8SVxj7n7o6Jkv02JN(IUcqDZUEXmw, !Tsbl7ixjc8nrvawH7w3m(SrrCH0xj4sGtR53AcChI(range)));
            t9X8SVxj7n7o6Jkv02JN(AyAqDx6fQI9, IOvWZlxjEwewLLvHs4Gb(SrrCH0xj4sGtR53AcChI(range), nkjxfdxjj7wlLi8Wh4GH(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)))));
        }
        #endregion
        #region 粘贴
        /// <summary>
        /// Sends the "Paste" command to the browser's document with no UI and no argument; the copy
        /// handler below does the same with "Copy".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NjmqCMbhoEI(object sender, EventArgs e)
        {
            H1LEGhxjY7pFCF2CDmXE(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a), "Paste", false, null);
        }
        #endregion
        #region 复制
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bb9qCcEuMsw(object sender, EventArgs e)
        {
            H1LEGhxjY7pFCF2CDmXE(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a), "Copy", false, null);
        }
        #endregion
        #region 保存为文件
        /// <summary>
        /// Does nothing when no row is current, or when the dialog is not confirmed with OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rQRqC8fPJg2(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            string fileName = (string)HorxpoxjKSuSVroVT898();
            object current = Ut3F1WxjoscmHTfMboby(this.lsGqC3dfver);
            if (current == null)
                return;
            DataRowView rowView = (DataRowView)current;
            // The suggested file name joins a base name with the current row's value from the
            // first table column.
            fileName = (string)vMQpjvxj2b3L3UQilhL5(fileName, IbSTD9xjg94LRaKwV4AJ(SoOgITxjkcWd885fM3uJ(rowView), cummfExiv4F3ohpZwhCp(20844)).ToString());
            nUCH50xjZdd37naofaqH(dialog, fileName);
            zwuTIFxjRJ0Emh2Kv18s(dialog, e57HeNxjlGHnQh8CD6BH(pfjbtIxjvZCxKtIr6dDD(), cummfExiv4F3ohpZwhCp(163474)));
            if (bLek22xj9LlE2PfEdxt7(dialog) != DialogResult.OK)
                return;
            // The file gets two strings in order, a value from the browser control followed by the
            // document body, and then the writer is closed.
            StreamWriter writer = (StreamWriter)nEdtHoxjSfqyCE6AlLSU(sl5CJXxj0PyKmePKZ56y(dialog));
            string body = (string)dds779xj3kfBWp4FqADm(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)));
            maZYcuxjX03HLY3odtW2(writer, Gsk88bxjeK7Ng6kGZbCP(this.L4nqDNiV79a));
            maZYcuxjX03HLY3odtW2(writer, body);
            qPEIiHxjdwUc5DiLQroi(writer);
        }
        #endregion
        #region 打开链接
        /// <summary>
        /// Hands the whole action to a helper on the browser control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Bh0qCgKsEqE(object sender, EventArgs e)
        {
            Fc0vibxj8XDhxuejwwuV(this.L4nqDNiV79a);
        }
        #endregion
        #region 打开网页
        /// <summary>
        /// Returns quietly when there is no document or the active element is not an anchor;
        /// otherwise its href goes to the page-opening helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void G0lqCNGSQM6(object sender, EventArgs e)
        {
            if (AH2J7wxjCSMTYsVG6wa8(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)), null))
                return;
            IHTMLDocument2 document = vV3XR8xjGeAxITyfW3td(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)) as IHTMLDocument2;
            IHTMLAnchorElement hyperLink = PLgI9hxjMgFvnRvYrCZA(document) as IHTMLAnchorElement;
            if (hyperLink == null)
                return;
            AAf8dSxjpC13BBl4NZyE(DMg6hDxjD8yIapn2USaV(hyperLink));
        }
        #endregion
        #region 打开网页副本
        /// <summary>
        /// Same guards as opening a page, but the href goes to a different helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ga9qC7EGe0S(object sender, EventArgs e)
        {
            if (AH2J7wxjCSMTYsVG6wa8(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)), null))
                return;
            IHTMLDocument2 document = vV3XR8xjGeAxITyfW3td(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)) as IHTMLDocument2;
            IHTMLAnchorElement hyperLink = PLgI9hxjMgFvnRvYrCZA(document) as IHTMLAnchorElement;
            if (hyperLink == null)
                return;
            m9luSyxjViT7Ldf1A8hV(DMg6hDxjD8yIapn2USaV(hyperLink));
        }
        #endregion
        #region 链接操作
        /// <summary>
        /// Runs eAyqCKY89ih only when an anchor is active, using the same guards as the other link
        /// handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MaSqCPWY8bY(object sender, EventArgs e)
        {
            if (AH2J7wxjCSMTYsVG6wa8(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)), null))
                return;
            IHTMLDocument2 document = vV3XR8xjGeAxITyfW3td(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)) as IHTMLDocument2;
            IHTMLAnchorElement hyperLink = PLgI9hxjMgFvnRvYrCZA(document) as IHTMLAnchorElement;
            if (hyperLink == null)
                return;
            eAyqCKY89ih();
        }
        #endregion
        #endregion

        #region MyWebBrowser操作相关
        #region WebBrowse加载完成
        /// <summary>
        /// Any pending content is written into the loaded document and then cleared to null, so a
        /// later load does not write it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void vlnqCZuChjS(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (BDWlYyxjygGo77x3qhPe(this.L4nqDNiV79a) != null)
            {
                h9RMXYxjANhQoUqojiRt(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)), BDWlYyxjygGo77x3qhPe(this.L4nqDNiV79a).ToString());
                v0PWxnxjqb3iDNRdMfOl(this.L4nqDNiV79a, null);
            }
            // Both registrations route to yDbqCxsOJnQ; they run on each completed load, after the
            // pending content is written.
            d1q70qxjPP9BC1oOdmoD(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)), new HtmlElementEventHandler(yDbqCxsOJnQ));
            yL30CdxjFnAuvRpvMWxK(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)), new HtmlElementEventHandler(yDbqCxsOJnQ));
        }
        #endregion


        #region 网页链接事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void yDbqCxsOJnQ(object sender, HtmlElementEventArgs e)
        {
            if (AH2J7wxjCSMTYsVG6wa8(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)), null))
                return;
            IHTMLDocument2 document = vV3XR8xjGeAxITyfW3td(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)) as IHTMLDocument2;
            IHTMLAnchorElement hyperLink = PLgI9hxjMgFvnRvYrCZA(document) as IHTMLAnchorElement;
            if (hyperLink == null)
                return;
            if (!W67rOnxjigYnd4wc1VaT(DMg6hDxjD8yIapn2USaV(hyperLink), "http://"))
            {
                AAf8dSxjpC13BBl4NZyE(DMg6hDxjD8yIapn2USaV(hyperLink));
                a60xUPxjBIKPO5jk7oBk(e, false);
            }
            else
            {
                eAyqCKY89ih();
            }
        }


        #endregion
        #endregion

        #region 网页内容
        #region 取得网页内容
        /// <summary>
        /// Returns an empty string instead of null when the check on the document fails, so callers
        /// can use the result without a null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string MrXqCBIFAab()
        {
            string str;
            bool success = NmLb6LxjadlTUyC3x8v7(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)), null);
            if (success)
            {
                str = (string)Ba1IwUxjHQWjfqYh6IfX(u4xLgYxjOyfptZBBhKxU(XUkCjrxjfaGlTyBjt5wx(this.L4nqDNiV79a)));
            }
            else
            {
                str = "";
            }
            return str;
        }
        #endregion
        #endregion
    }
}
