/*
 * Builds the records dialog for the current operator by filling fields with defaults, creating the
 * designer controls, and then fitting columns, tabs, buttons and toolbars to the operator's
 * rights, licensed modules and edition. The rights come from
 * GeneralClass.GetPublicData().quanxianint as SetOperatorFrm.operatorkind bit flags, and a set k2
 * right overrides most of the limits. The column list is fixed before InitColumns and InitGrid
 * run. Later setup runs inside a try/finally, so EndLoading and ReleaseCursor still run after any
 * exception there.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Licensing;
using SolteTro.LR.feydj;
using Microsoft.VisualBasic.CompilerServices;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
        /// <summary>
        /// The constructor gives the fields their defaults before InitializeComponent, so they
        /// already hold known values while the designer controls are being created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecordsSqlite()
        {
            bool isSuper;
            SetOperatorFrm.operatorkind rights;
            string columns;
            FKNqHCgdWRe = false;
            vwyqHDucjxs = "";
            radiokind = -1;
            currentName = "";
            jtZqHwr40Rd = 1;
            ulnqHlTuoRI = 0;
            uVWqHRKOEIh = 1;
            mJ5qH39ALFm = 50;
            wQGqHijXRki = 0;
            p5bqHojQpaI = new Hashtable();
            htTel1 = new Hashtable();
            L9Tq4Er6xE0 = false;
            IsExactMatch = false;
            deafultWELDELIA = false;
            loadingdata = false;
            mODq4MVJIKj = 0.0;
            LDhq4gjGQd4 = null;
            InitializeComponent();
            // When the friends value equals this resource string and CheckFriendLogin fails, the
            // error is shown and the constructor returns, so column, grid, tab and toolbar setup
            // below never runs for that form.
            if (GeneralClass.GetPublicData().friends == ResourceManager01.GetString(309268) && !GeneralClass.CheckFriendLogin())
            {
                GeneralClass.ShowFriendLoginError();
                return;
            }
            // CheckRight returns a number, and any nonzero result counts as holding the k2 right;
            // that right lifts the column limits and the button and tab limits below.
            isSuper = GeneralClass.CheckRight(SetOperatorFrm.operatorkind.k2) != 0L;
            // The stored integer is cast to the flags enum so that each right can be tested with a
            // bitwise AND.
            rights = (SetOperatorFrm.operatorkind)GeneralClass.GetPublicData().quanxianint;
            // This is the base column string; each right tested below can only append to it and
            // never removes anything.
            columns = ResourceManager01.GetString(309280);
            // For operators without k2, each of the k27, k50 and k29 flags adds its own column
            // fragment, so an operator with two of these flags gets both fragments.
            if (!isSuper && (rights & SetOperatorFrm.operatorkind.k27) != 0)
            {
                columns += ResourceManager01.GetString(309332);
            }
            if (!isSuper && (rights & SetOperatorFrm.operatorkind.k50) != 0)
            {
                columns += ResourceManager01.GetString(309348);
            }
            if (!isSuper && (rights & SetOperatorFrm.operatorkind.k29) != 0)
            {
                columns += ResourceManager01.GetString(309372);
            }
            // YKTCols is added unless Module18 is licensed and the operator is a manager or holds
            // k42, so the same column set depends on both a module and a right.
            if (!(GeneralClass.HasModule(ModuleInfo.ModuleKind.Module18) && (GeneralClass.IsManager(GeneralClass.GetPublicData()) || (rights & SetOperatorFrm.operatorkind.k42) != 0)))
            {
                columns += YKTCols;
            }
            // Both ',' and '|' count as separators, and empty pieces are dropped, so "a,b|c,"
            // splits into three names, "a", "b" and "c", with no blank column.
            A3XqHOd8TmY = columns.Split(new char[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
            InitColumns();
            // The filter control is hidden by default and is shown only for non-manager operators
            // with Module18 whose rights have bit 41 set (2199023255552 is 2^41). That bit is
            // tested on the long value, and L9Tq4Er6xE0 records that the filter items were loaded.
            WNFqhELMsge.Visible = false;
            if (GeneralClass.HasModule(ModuleInfo.ModuleKind.Module18) && !GeneralClass.IsManager(GeneralClass.GetPublicData()) && ((long)rights & 2199023255552L) > 0L)
            {
                LoadFilterItems();
                WNFqhELMsge.Visible = true;
                L9Tq4Er6xE0 = true;
            }
            InitGrid();
            // Only this edition gives the two buttons the shared button colour, and the chained
            // assignment gives both buttons the same value.
            if (GeneralClass.banben_no.ToUpper() == ResourceManager01.GetString(97380))
            {
                Color color;
                eGJqhSvSuIA.ForeColor = color = GeneralClass.GetButtonColor();
                CEbqhq6xi9E.ForeColor = color;
            }
            // The inner catch writes only the exception message to the log and then lets
            // construction go on. The outer finally always ends the loading state and releases the
            // cursor, even after that catch has run.
            try
            {
                try
                {
                    Icon = GeneralClass.GetAppIcon();
                    // The title is built from the product name, the edition name and the
                    // designer's own Text, with a resource separator between each part.
                    Text = GeneralClass.GetProductName() + ResourceManager01.GetString(0) + GeneralClass.GetEditionName(GeneralClass.banben_no) + ResourceManager01.GetString(176824) + Text;
                    Font font = GeneralClass.GetDefaultFont();
                    Lksqh6bic6t.Font = font;
                    tbbq4riTOlf.Font = font;
                    vIYq44vmfnc.Font = font;
                    AiCq4k8ACv3.Font = font;
                    gsaq4ZOxNR7.Font = font;
                    uvmq4LLplll.Font = font;
                    R8Rq4uHiFY5.Font = font;
                    k7Pq4tIZbCD.Font = font;
                    Font = font;
                    // The label shows the action the user can take next, so it shows the expand
                    // text while Panel2 is collapsed and the collapse text otherwise.
                    lBlq4Fpdeyx.Text = UhAq4jTGiiJ.Panel2Collapsed ? GeneralClass.GetExpandText() : GeneralClass.GetCollapseText();
                    if (GeneralClass.banben_no.ToUpper() != ResourceManager01.GetString(63752))
                    {
                        LwPq4eRhYaH.TabPages.Remove(WQjq4vRfY3R);
                    }
                    // This tab and its two related controls stay only when Module21 is licensed
                    // and the operator has k2 or k31.
                    if (!(GeneralClass.HasModule(ModuleInfo.ModuleKind.Module21) && (isSuper || (rights & SetOperatorFrm.operatorkind.k31) != 0)))
                    {
                        LwPq4eRhYaH.TabPages.Remove(DQCq4pUtuMi);
                        HF5q4oafjDJ.Visible = false;
                        XXwqh9bOAHQ.Visible = false;
                    }
                    // For k21, k39, k15 and k61 a set bit hides the button, while for k4 a set bit
                    // shows it. k2 always shows them all, and kwgqHvW5m5Z keeps the k12 result as
                    // a flag instead of a control state.
                    kwgqHvW5m5Z = isSuper || (rights & SetOperatorFrm.operatorkind.k12) != 0;
                    button10.Visible = isSuper || (rights & SetOperatorFrm.operatorkind.k21) == 0;
                    button2.Visible = isSuper || (rights & SetOperatorFrm.operatorkind.k4) != 0;
                    CEbqhq6xi9E.Visible = isSuper || (rights & SetOperatorFrm.operatorkind.k39) == 0;
                    button8.Visible = isSuper || (rights & SetOperatorFrm.operatorkind.k15) == 0;
                    Hnoqhxv7xwH.Visible = isSuper || (rights & SetOperatorFrm.operatorkind.k61) == 0;
                    Mtoq4cm5XDf = new RecordsSearch
                    {
                        sidkind = -1
                    };
                    buildstatemenu();
                    // The fonts setting is '|'-separated, and the page reads entries 0 to 5. The
                    // browser content is built only when there are at least six entries, and
                    // otherwise it is left unchanged.
                    string[] array = GeneralClass.GetPublicData().fonts.Split('|');
                    if (array.Length > 5)
                    {
                        MyWebBrowser webBrowser = Gijq4lqtjy4;
                        // Resource fragments alternate with values here: the collapse and expand
                        // texts, the font size, and fonts entries 4, 1, 0, 3, 2, 3, 2 and 5 in
                        // that order, concatenated into one HTML string.
                        string[] values = new string[]
                        {
                            ResourceManager01.GetString(13118),
                            GeneralClass.GetCollapseText(),
                            ResourceManager01.GetString(13678),
                            GeneralClass.GetExpandText(),
                            ResourceManager01.GetString(13780),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14160),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14342),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14486),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14572),
                            array[4],
                            ResourceManager01.GetString(14626),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14572),
                            array[1],
                            ResourceManager01.GetString(14696),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14572),
                            array[0],
                            ResourceManager01.GetString(14758),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14572),
                            array[3],
                            ResourceManager01.GetString(14824),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14572),
                            array[2],
                            ResourceManager01.GetString(14882),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14572),
                            array[3],
                            ResourceManager01.GetString(14950),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(14572),
                            array[2],
                            ResourceManager01.GetString(15010),
                            Conversions.ToString(GetFontSize()),
                            ResourceManager01.GetString(15066),
                            array[5],
                            ResourceManager01.GetString(15118)
                        };
                        webBrowser.DocumentText = string.Concat(values);
                    }
                    int num = 0;
                    DateTime now = DateTime.Now;
                    dateTimePicker2 = new ToolStripDateTimePicker();
                    dateTimePicker3 = new ToolStripDateTimePicker();
                    dateTimePicker2.Format = DateTimePickerFormat.Custom;
                    dateTimePicker3.Format = DateTimePickerFormat.Custom;
                    dateTimePicker2.CustomFormat = GeneralClass.GetDateTimeFormat();
                    dateTimePicker3.CustomFormat = GeneralClass.GetDateTimeFormat();
                    dateTimePicker3.ImeMode = (dateTimePicker2.ImeMode = ImeMode.Off);
                    // MaxDate is the last millisecond of the current month, worked out as the
                    // first day of this month plus one month minus 1 ms. Both pickers get that
                    // value through the chained assignment.
                    dateTimePicker2.MaxDate = (dateTimePicker3.MaxDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddMilliseconds(-1.0));
                    // The handlers are attached before the Values are set, so the assignments just
                    // below can already raise DateTimePickerValueChanged while the form is still
                    // being built.
                    dateTimePicker2.ValueChanged += new EventHandler(DateTimePickerValueChanged);
                    dateTimePicker3.ValueChanged += new EventHandler(DateTimePickerValueChanged);
                    // The start picker opens at today 00:00:00.001, and the end picker opens at
                    // the current time.
                    dateTimePicker2.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, 1);
                    dateTimePicker3.Value = DateTime.Now;
                    // The insertion points depend on the edition. The second insert comes after
                    // the first, so its index counts the picker that was just added: in this
                    // edition one toolbar item sits between the two pickers.
                    if (GeneralClass.banben_no.ToUpper() == ResourceManager01.GetString(97396))
                    {
                        R8Rq4uHiFY5.Items.Insert(2, dateTimePicker2);
                        R8Rq4uHiFY5.Items.Insert(4, dateTimePicker3);
                    }
                    else
                    {
                        R8Rq4uHiFY5.Items.Insert(3, dateTimePicker2);
                        R8Rq4uHiFY5.Items.Insert(5, dateTimePicker3);
                    }
                    // num is reused, first as the sample picker's width for both pickers and then
                    // as the spacer width. That spacer width becomes the left padding of the
                    // previous, next and last links.
                    num = GeneralClass.DateTimePickerSample.Width;
                    dateTimePicker2.Size = new Size(num, dateTimePicker2.Height);
                    dateTimePicker3.Size = new Size(num, dateTimePicker3.Height);
                    num = GeneralClass.LinkLabelSpacer.Width;
                    // With IsLink false the page links are created as plain labels. Inserting them
                    // at 0 to 3 puts them before the existing toolbar items in the order first,
                    // previous, next, last.
                    linkFirstPage = new ToolStripLinkLabel
                    {
                        Text = GeneralClass.FirstPageText
                    };
                    linkFirstPage.LinkClicked += new LinkLabelLinkClickedEventHandler(linkFirstPage_LinkClicked);
                    linkFirstPage.IsLink = false;
                    linkFirstPage.Margin = new Padding(0, 5, 0, 0);
                    linkFirstPage.Visible = true;
                    uvmq4LLplll.Items.Insert(0, linkFirstPage);
                    linkPreviousPage = new ToolStripLinkLabel
                    {
                        Text = GeneralClass.PreviousPageText
                    };
                    linkPreviousPage.LinkClicked += new LinkLabelLinkClickedEventHandler(linkPreviousPage_LinkClicked);
                    linkPreviousPage.IsLink = false;
                    linkPreviousPage.Margin = new Padding(0, 5, 0, 0);
                    linkPreviousPage.Padding = new Padding(num, 0, 0, 0);
                    linkPreviousPage.Visible = true;
                    uvmq4LLplll.Items.Insert(1, linkPreviousPage);
                    linkNextPage = new ToolStripLinkLabel
                    {
                        Text = GeneralClass.NextPageText
                    };
                    linkNextPage.LinkClicked += new LinkLabelLinkClickedEventHandler(linkNextPage_LinkClicked);
                    linkNextPage.IsLink = false;
                    linkNextPage.Margin = new Padding(0, 5, 0, 0);
                    linkNextPage.Visible = true;
                    linkNextPage.Padding = new Padding(num, 0, 0, 0);
                    uvmq4LLplll.Items.Insert(2, linkNextPage);
                    linkLastPage = new ToolStripLinkLabel
                    {
                        Text = GeneralClass.LastPageText
                    };
                    linkLastPage.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLastPage_LinkClicked);
                    linkLastPage.IsLink = false;
                    linkLastPage.Margin = new Padding(0, 5, 0, 0);
                    linkLastPage.Visible = true;
                    linkLastPage.Padding = new Padding(num, 0, 0, 0);
                    uvmq4LLplll.Items.Insert(3, linkLastPage);
                    linkPageInfo = new ToolStripLinkLabel
                    {
                        Text = GeneralClass.PageInfoText
                    };
                    linkPageInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(linkPageInfo_LinkClicked);
                    linkPageInfo.IsLink = false;
                    linkPageInfo.Margin = new Padding(0, 5, 5, 0);
                    linkPageInfo.Visible = true;
                    // The page info label is appended after everything else, with a 5-pixel right
                    // margin.
                    uvmq4LLplll.Items.Add(linkPageInfo);
                    // The label shows wQGqHijXRki, which is still 0 at this point, and it is left
                    // hidden once the two Visible assignments have run.
                    JNeq4SpEGt1 = new ToolStripLabel
                    {
                        Text = "游标:" + Conversions.ToString(wQGqHijXRki)
                    };
                    JNeq4SpEGt1.Margin = new Padding(15, 5, 0, 0);
                    JNeq4SpEGt1.Visible = true;
                    JNeq4SpEGt1.Visible = false;
                    JNeq4SpEGt1.ForeColor = GeneralClass.GetHighlightColor();
                    uvmq4LLplll.Items.Add(JNeq4SpEGt1);
                    Lksqh6bic6t.OnViewTel += new Historyfeydj.OnViewTelHandler(Historyfeydj_OnViewTel);
                    // With Module28 the replay control's echo event is handled. Without it, the
                    // panel that holds it is collapsed.
                    if (GeneralClass.HasModule(ModuleInfo.ModuleKind.Module28))
                    {
                        OfdqhZbZoBB.EchoViewEvent += new EventHandler(HistoryReplay_EchoView);
                    }
                    else
                    {
                        agSqh7sWFTg.Panel2Collapsed = true;
                    }
                }
                catch (Exception ex)
                {
                    GeneralClass.WriteLog(ex.Message.ToString());
                }
            }
            finally
            {
                GeneralClass.EndLoading();
                GeneralClass.ReleaseCursor();
            }
        }
    }
}
