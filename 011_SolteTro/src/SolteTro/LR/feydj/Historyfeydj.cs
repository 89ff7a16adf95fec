/*
 * A Windows Forms user control that shows HTML in the GyXE9N7cI8u control's document, turns clicks
 * on certain links into downloads or events, and forwards its query and edit buttons to
 * subscribers. Html text is cleaned before it is written; if the document body is not ready, the
 * text waits in GyXE9N7cI8u.Tag until webBrowser_DocumentCompleted writes it and attaches
 * Document_Click. Document_Click reads the active anchor and passes tel or ip link data to
 * DjKSzrk3OTi subscribers after a permission check. btnQuery_Click stores its inputs in
 * Global.Instance.ReportParams before raising eRSSzfftE3K, while btnEdit_Click raises RR8SzvyBMft.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

using mshtml;


namespace SolteTro.LR.feydj
{
    public partial class Historyfeydj : UserControl
    {
        #region 获取网页代码
        /// <summary>
        /// 获取或设置浏览器控件中当前显示的页面代码。
        /// </summary>
        /// <returns>若获取成功则返回网页的源代码，否则返回空字符串。</returns>
        public string Html
        {
            // Each missing piece (disposed control, no document, no body) yields an empty string
            // rather than an exception.
            get
            {
                if (IsDisposed)
                {
                    return "";
                }
                if (GyXE9N7cI8u.Document == null)
                {
                    return "";
                }
                if (GyXE9N7cI8u.Document.Body == null)
                {
                    return "";
                }
                return GyXE9N7cI8u.Document.Body.OuterHtml;
                
            }
            set
            {
                // Null becomes an empty string so the Replace calls below cannot throw on it.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";

                }
                // Removing CRLF first lets the patterns below, whose "." does not match newlines,
                // reach across tags that spanned several lines.
                value = value.Replace("\r\n", "");
                value = Regex.Replace(value,"<a.+?/a>","",RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<img.+?>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<script.+?/script>", "", RegexOptions.IgnoreCase);
                value = value.Trim();

                try
                {
                    // With no document at all, the new text is dropped rather than cached.
                    if (GyXE9N7cI8u.Document == null) return;
                    // The cached text is read back and cleared by webBrowser_DocumentCompleted.
                    if (GyXE9N7cI8u.Document.Body == null)
                    {
                        // 页面尚未加载完成，先缓存，加载完成后再写入
                        GyXE9N7cI8u.Tag = value;
                        return;
                    }
                    string srchtml = GyXE9N7cI8u.Document.Body.OuterHtml;

                    // The body is rewritten only when the text really changes, compared without
                    // regard to case. For example, a body of "<P>x</P>" and a value of "<p>x</p>"
                    // cause no write, but the scroll position is still reset.
                    if (string.IsNullOrEmpty(srchtml) || string.IsNullOrEmpty(value)
                        || !string.Equals(srchtml, value, StringComparison.OrdinalIgnoreCase))
                    {
                        this.GyXE9N7cI8u.Document.Body.OuterHtml = value;
                    }
                    GyXE9N7cI8u.Document.Body.ScrollTop = 0;
                }
                catch (Exception ex)
                {
                    // Errors from the document are only traced, so a failed write leaves the old
                    // page showing.
                    Trace.WriteLine(ex.ToString());
                }
            }
        }
        /// <summary>
        /// 页面加载完成，写入缓存的页面代码并挂接单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Text cached by the Html setter is written once the body exists, then cleared so a
            // later completion does not write it again.
            if (GyXE9N7cI8u.Tag != null)
            {
                GyXE9N7cI8u.Document.Body.OuterHtml = GyXE9N7cI8u.Tag.ToString();
                GyXE9N7cI8u.Tag = null;
            }
            // Unsubscribing before subscribing keeps repeated completions from attaching
            // Document_Click twice to the same document.
            GyXE9N7cI8u.Document.Click -= Document_Click;
            GyXE9N7cI8u.Document.Click += Document_Click;

        }
       

        /// <summary>
        /// 单击事件，判断点击的是下载还是电话
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Document_Click(object sender, HtmlElementEventArgs e)
        {
            if (GyXE9N7cI8u.Document.Body == null)
                return;

            IHTMLDocument2 document = GyXE9N7cI8u.Document.DomDocument as IHTMLDocument2;
            if (document == null)
                return;

            // Only anchors are handled; for any other element, ReturnValue true lets the click
            // keep its default behaviour.
            IHTMLAnchorElement linkele = document.activeElement as IHTMLAnchorElement;
            if (linkele == null)
            {
                e.ReturnValue = true;
                return;
            }

            // The "download" check is case-sensitive, and only absolute http or https addresses
            // are passed to Process.Start.
            if (linkele.href.Contains("download"))
            {
                Uri downloadUri;
                if (Uri.TryCreate(linkele.href, UriKind.Absolute, out downloadUri)
                    && (downloadUri.Scheme == Uri.UriSchemeHttp || downloadUri.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(downloadUri.AbsoluteUri);
                }
            }

            string tellin = linkele.name;
            // The anchor's name carries the data. For example, "tel12_5551234" becomes
            // "12_5551234", is split into {"12", "5551234"}, and leads to DjKSzrk3OTi(12,
            // "5551234", ""). Replace removes every "tel" in the name, not only the prefix.
            if (tellin != null && tellin.StartsWith("tel"))
            {
                tellin = tellin.Replace("tel", "");
                if (!string.IsNullOrEmpty(tellin))
                {
                    string[] infos = tellin.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    if (infos.Length > 1 && DjKSzrk3OTi != null)
                    {
                        // Only an admin, or a user whose quanxianint includes the k54 flag, may
                        // raise the event; anyone else gets the no-rights message.
                        SetOperatorFrm.operatorkind quanxian = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
                        if (!PublicData.Instance.IsAdmin && (quanxian & SetOperatorFrm.operatorkind.k54) == 0)
                            MessageBox.Show(Global.NoRightMessage);
                        else
                            DjKSzrk3OTi(int.Parse(infos[0]), infos[1], "");
                    }
                }
            }
            else if (tellin != null && tellin.StartsWith("ip"))
            {
                // This branch works like the tel branch, but passes "ip" as the third argument.
                // int.Parse here needs a numeric first part.
                tellin = tellin.Replace("ip", "");
                if (!string.IsNullOrEmpty(tellin))
                {
                    string[] infos = tellin.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    if (infos.Length > 1 && DjKSzrk3OTi != null)
                    {
                        SetOperatorFrm.operatorkind quanxian = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
                        if (!PublicData.Instance.IsAdmin && (quanxian & SetOperatorFrm.operatorkind.k54) == 0)
                            MessageBox.Show(Global.NoRightMessage);
                        else
                            DjKSzrk3OTi(int.Parse(infos[0]), infos[1], "ip");
                    }
                }
            }

            // For anchors, the browser's own navigation is cancelled, whether or not a branch
            // above matched.
            e.ReturnValue = false;

        }//Document_Click
        #endregion


        #region 设置按钮
        /// <summary>
        /// Subscribers are stored in eRSSzfftE3K, which btnQuery_Click raises; the accessors lock
        /// on the instance.
        /// </summary>
        public event OnSetRulesHandler OnSetRules
        {
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            add { eRSSzfftE3K += value; }
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            remove { eRSSzfftE3K -= value; }
        }
        #endregion

        #region 查询按钮
        [MethodImpl(MethodImplOptions.NoInlining)]        
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                string CIDOrIP;
                int gjleixing;
                int qingfangid;
                if (string.IsNullOrEmpty(textBox1.Text))
                {
                    MessageBox.Show(Global.InputCidMessage);
                    textBox1.Focus();
                    return;
                }
                // Indexes 2, 3, 5 and 9 are written below, so fewer than 12 entries trigger a
                // re-init and reload first.
                if (Global.Instance.ReportParams.Count < 12)
                {
                    Global.InitReportParams();
                    Global.LoadReportParams();
                }

                // With nothing selected, SelectedIndex is -1, and that is what gets stored.
                Global.Instance.ReportParams[2] = comboBox1.SelectedIndex.ToString();

                CIDOrIP = textBox1.Text.Replace(" ", "");
                Global.Instance.ReportParams[3] = CIDOrIP;

                // A non-numeric comboBox2 value leaves qingfangid at 0, which is stored as "0".
                int.TryParse(comboBox2.Text, out qingfangid);
                Global.Instance.ReportParams[5] = qingfangid.ToString();

                if (rbcid.Checked)
                    Global.Instance.ReportParams[9] = "cid";
                else
                    Global.Instance.ReportParams[9] = "ip";

                Global.SetSite(PublicData.siteid);

                DateTime dtStart = dateTimePicker2.Value;
                
                DateTime dtEnd = dateTimePicker3.Value;
                // For example, a start of 1 January gives a limit of 1 March; a later end shows
                // the range message, and execution then continues on to raise the event.
                DateTime tmp1 = dtStart.AddMonths(2);
                if (dtEnd > tmp1)
                {
                    MessageBox.Show(string.Concat(Global.DateRangeMessage, Global.DateRangeLimit, Global.Instance.OperatorName));
                }

                // The type is 1 for CID and becomes 0 only when rbIP is checked and rbcid is not.
                gjleixing = 1;
                if (!rbcid.Checked && rbIP.Checked)
                    gjleixing = 0;

                // The event arguments carry the dates, the type and txbCIDOrIP.Text.
                if (eRSSzfftE3K != null)
                    eRSSzfftE3K(this, new GongJiEventArgs(dtStart, dtEnd, gjleixing, txbCIDOrIP.Text));

            }
            catch(Exception em)
            {
                MessageBox.Show(em.Message);
            }

        }//btnQuery_Click
        #endregion
       
       
        #region 编辑调差功能
        /// <summary>
        /// Subscribers are stored in RR8SzvyBMft, which btnEdit_Click raises.
        /// </summary>
        public event OnGongJjHandler OnGongJj
        {
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            add { RR8SzvyBMft += value; }
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            remove { RR8SzvyBMft -= value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]        
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The fields xjrSz3Lv8bW and R4ESzid5vpw are passed through unchanged; any
                // exception a handler throws is shown in a message box.
                if (RR8SzvyBMft != null)
                    RR8SzvyBMft(this, new GongJiEventArgs(xjrSz3Lv8bW,R4ESzid5vpw));
                
                return ;
            }
            catch (Exception em)
            {
                MessageBox.Show(em.Message);
            }

        }//btnEdit_Click
        #endregion
        #region 查看调查员
        /// <summary>
        /// Subscribers are stored in DjKSzrk3OTi, which Document_Click invokes for tel and ip
        /// links.
        /// </summary>
        public event OnViewTelHandler OnViewTel
        {
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            add { DjKSzrk3OTi += value; }
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            remove { DjKSzrk3OTi -= value; }
        }
        #endregion
        #region 修改调差记录
        /// <summary>
        /// Subscribers are stored in H26SzoG0Wql, under the same synchronized add and remove as the
        /// other events.
        /// </summary>
        public event OnEditGongjiHandler OnEditGongJj
        {
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            add { H26SzoG0Wql += value; }
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            remove { H26SzoG0Wql -= value; }
        }
        #endregion

    }//class Historyfeydj
}//namespace
