/*
 * Connects the page's chat type dropdown to stored properties and drives the LR data sync.
 * GetKeywordCustomerColumn reads the saved setting from PublicClass.mainframe, merges it with the
 * chat kind list in PublicClass.chatkinds and sends JSON to the page. EditKeywordCustomerColumn
 * stores what the page sends back, saves the properties and reloads the website. SyncLRData finds
 * the LR window by its title and sends it the date range through WM_COPYDATA. FinishSyncLRData and
 * RefreshProgressBar report the sync state back to the page through fh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using LRAnalysis.Code;
using System.Runtime.CompilerServices;

namespace LRAnalysis
{
    public partial class frmPriteTra
    {
        /// <summary>
        /// Fill the chat type dropdown of the page from the saved chat type selection and the chat kinds
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetKeywordCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            List<int> listTalkType = new List<int>();

            //separators of the saved settings
            byte[] outb = new byte[1];
            // Single-character strings are built from codes 8 and 27: code 27 splits the saved
            // setting into its two columns, and code 8 splits the entries inside each column.
            outb[0] = 8;
            string strItem = System.Text.Encoding.ASCII.GetString(outb);
            outb[0] = 27;
            string str = System.Text.Encoding.ASCII.GetString(outb);

            List<int> listChatType = new List<int>();
            Dictionary<int, string> talkDic = new Dictionary<int, string>();

            string GetParameter = PublicClass.mainframe.getPropertiesRelatedCustomerColumnKeyWord();
            // A missing or empty setting falls back to chat types 1 to 10, with no talk type
            // checked.
            if (!string.IsNullOrEmpty(GetParameter))
            {
                string[] resultColumn = GetParameter.Split(str.ToCharArray());
                // Only a setting with exactly two parts is parsed; any other shape leaves both
                // lists empty, so the page gets no chat types and no checked talk types.
                if (resultColumn.Length == 2)
                {
                    //0.1 chat types
                    string[] chatTypes = resultColumn[0].Split(strItem.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string chatType in chatTypes)
                    {
                        int type;
                        // Entries that are not integers are skipped, and values outside 1..16 or
                        // already present are dropped, e.g. the entries 3, 20 and 3 give [3].
                        if (!int.TryParse(chatType, out type))
                            continue;
                        if (type > 0 && type < 17 && !listChatType.Contains(type))
                            listChatType.Add(type);
                    }

                    //0.2 talk types
                    string[] talkTypes = resultColumn[1].Split(strItem.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    foreach (string talk in talkTypes)
                    {
                        int type;
                        // Unlike chat types, a talk entry that fails to parse is kept as 0 and
                        // duplicates stay; the list is only used for Contains checks below.
                        int.TryParse(talk, out type);
                        listTalkType.Add(type);
                    }
                }
            }
            else
            {
                //default chat types
                for (int type = 1; type <= 10; type++)
                    listChatType.Add(type);
            }

            //1.0 chat kinds list
            if (PublicClass.chatkinds.Length > 0)
            {
                // chatkinds holds '|'-separated "id,name" pairs; a pair with fewer than two parts
                // is skipped, an unparsable id becomes 0, and only the first name for each id is
                // kept.
                string[] chKinds = PublicClass.chatkinds.Split('|');
                foreach (string chKind in chKinds)
                {
                    string[] talkarr = chKind.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (talkarr.Length < 2)
                        continue;
                    int type;
                    int.TryParse(talkarr[0], out type);
                    string name = talkarr[1].Trim();
                    if (!talkDic.ContainsKey(type))
                        talkDic.Add(type, name);
                }
            }

            //generate search condition for multi-dropdown
            string strTalkType = string.Join(",",
                talkDic.Select(d => "{\"value\":" + d.Key + ",\"text\":\"" + d.Value + "\",\"checked\":" + (listTalkType.Contains(d.Key) ? "true" : "false") + "}"));
            // Chat types are sorted ascending in the output, e.g.
            // {"talkTypes":[{"value":2,"text":"Group","checked":true}],"chatTypes":[1,3]}.
            string rt = "{\"talkTypes\":[" + strTalkType + "],\"chatTypes\":[" +
                string.Join(",", listChatType.OrderBy(p => p).Select(p => p.ToString())) + "]}";

            // Nothing is sent unless webui is on the main frame, the same check that fh applies.
            if (this.webui.IsMainFrame() == true)
                this.webui.ExecuteFunction("fillChatTypeMultiUIDropDown", rt);
        }

        /// <summary>
        /// Save the chat type selection sent from the page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void EditKeywordCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string htmlData = "";
            // With no argument from the page, an empty string is stored.
            if (e.Arguments.Length > 0)
                htmlData = e.Arguments[0].ToString();

            // The page string is stored unchanged, so it has to use the separator format that
            // GetKeywordCustomerColumn parses; the save and then the site reload follow in that
            // order.
            PublicClass.mainframe.setPropertiesRelatedCustomerColumnKeyWord(htmlData);
            PublicClass.mainframe.saveProperties();
            PublicClass.reloadWebsite(PublicClass.websiteid);
        }

        #region For uploading LR data
        /// <summary>
        /// Send Messae to Copydata to starting Synchronizing LR data
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SyncLRData(DateTime dtStart, DateTime dtEnd)
        {

            // The message carries the start and end as tick counts, in the form "from
            // <startTicks>-<endTicks>".
            string str = "from " + dtStart.Ticks + "-" + dtEnd.Ticks;
            byte[] byteXml = System.Text.Encoding.Unicode.GetBytes(str);

            int LRprocessID = 0;

            if (PublicClass.LRApplicationName.Length > 0)
            {
                // The window is matched by title only, since the class name is null; with no
                // configured application name the handle stays 0.
                LRprocessID = FindWindow(null, PublicClass.LRApplicationName);
            }

            // With no target window, the sync is marked finished and the loader is hidden without
            // sending anything.
            if (LRprocessID == 0)
            {
                FinishSyncLRData();
                this.fh("hideLoader");
                return;
            }

            COPYDATASTRUCT myCDS;
            myCDS.dwData = (IntPtr)100;
            myCDS.lpData = str;
            myCDS.cbData = byteXml.Length + 1;
            // SendMessage returns only after the target window has handled the message; the loader
            // is then hidden, but m_bIsSyncLRData stays set until FinishSyncLRData runs.
            SendMessage(LRprocessID, WM_COPYDATA, 0, ref myCDS);
            this.fh("hideLoader");
        }

        

        /// <summary>
        /// Mark the sync as finished and notify the page
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FinishSyncLRData()
        {
            this.m_bIsSyncLRData = false;
            this.fh("endSyncLRData");
        }

        /// <summary>
        /// Show the sync progress in the page
        /// </summary>
        /// <param name="nFileCount">File Count Total</param>
        /// <param name="nDownloadFileCount">Downloaded File Count</param>
        /// <param name="strDate">Date of the data being synced</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshProgressBar(int nFileCount, int nDownloadFileCount, string strDate)
        {

            double nCompletePer;

            // A total or download count of zero or below gives 0; otherwise, e.g., 3 of 12 files
            // gives 25, shown as "25.00".
            if (nFileCount <= 0)
                nCompletePer = 0;
            else if (nDownloadFileCount > 0)
                nCompletePer = Convert.ToDouble(nDownloadFileCount) / nFileCount * 100;
            else
                nCompletePer = 0.0;


            // The ratio is capped so that a download count above the total still shows 100.
            if (nCompletePer > 100) nCompletePer = 100;

            string strPercent;


            // Zero is shown as "0" rather than "0.00".
            if (nCompletePer > 0)
                strPercent = nCompletePer.ToString("0.00");
            else
                strPercent = "0";

            // Runs of non-breaking spaces separate the total and the date in the page text.
            string strFormat = "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" +
                        "Total:{0}" +
                        "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" +
                        "{2}";
            string str = string.Format(strFormat, nFileCount.ToString(), nDownloadFileCount.ToString(), strDate);

            // The percentage and the formatted totals are joined into one call text and passed to
            // fh, which runs it only in the main frame.
            this.fh("setSyncLRDataProgress(" + "SyncingData:" + strPercent + " %" + str + ");");
        }


        #endregion For uploading LR data

    }
}
