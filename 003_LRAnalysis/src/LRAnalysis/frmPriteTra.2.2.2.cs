/*
 * Builds the data behind the page's integrated-customer column editor and saves edits to it.
 * GetIntegrateCustomerColumn merges two lists into one id list and one id-to-label map: the shared
 * "id,Base64 label" list in PublicClass.chatkinds and the form-stored "integratecustome" entries.
 * It rejects custom ids that clash with the shared ones, then pushes the map and a composed text
 * value back into the page by script. EditIntegrateCustomerColumn stores the page's JSON argument
 * under "integratecustome", resets "integratetalkledge" from "chatledge" and persists the form for
 * PublicClass.websiteid. Both methods read and write the same form values through GetValue and
 * SetValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LRAnalysis.Code;
using Net.HtmlUI;
using Net.HtmlUI.Entity;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void GetIntegrateCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Anonymous object that is serialized at the end: listTalkType keeps ids in the order
            // they are added, and listTalkTypeOption maps an id to its decoded label.
            var model = new
            {
                listTalkType = new List<int>(),
                listTalkTypeOption = new Dictionary<int, string>()
            };

            // Ids whose decimal text is appended to chatkind later, but only when listTalkType
            // lacks them; 0x10 is 16, so it contributes "16".
            List<int> chatdouble = new List<int>();
            chatdouble.Add(0x07);
            chatdouble.Add(0x08);
            chatdouble.Add(0x09);
            chatdouble.Add(0x10);

            // chatkind starts as the one character that Encoding.Default decodes from a single
            // byte, and later text is concatenated onto it.
            String chatkind = "";
            byte[] arr = new Byte[1];
            arr[0] = 0x1b;
            chatkind += System.Text.Encoding.Default.GetString(arr);


            // PublicClass.chatkinds is a '|'-separated list of "id,Base64 label" entries. Only
            // entries with both parts add a label, the first label seen for an id wins, and an
            // unparsable id becomes 0.
            if (PublicClass.chatkinds != "" && PublicClass.chatkinds.Split('|').Length > 0)
            {
                String[] typeArrays = PublicClass.chatkinds.Split('|');
                foreach (String v in typeArrays)
                {
                    if (v != null && v != "")
                    {
                        String[] row = v.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (row.Length > 0)
                        {
                            if (row.Length > 1)
                            {
                                int k = 0;
                                int.TryParse(row[0], out k);
                                if (!model.listTalkTypeOption.ContainsKey(k))
                                {
                                    String text = (string)PublicClass.Base64Decode(row[1]);
                                    model.listTalkTypeOption.Add(k, text);
                                }
                            }
                        }
                    }
                }
            }

            // The separator is added only when chatkinds is non-empty, so with no shared list
            // chatkind stays one character until the ids below are appended.
            if (PublicClass.chatkinds.Length > 0)
            {
                //-
                arr[0] = 0x2D;
                chatkind += System.Text.Encoding.Default.GetString(arr);
            }
            // Shared ids enter listTalkType only when hyperKey is set, and ids 11, 6, 18 and 29
            // are skipped. Otherwise the list is still empty here, and the clash check below
            // cannot reject anything.
            if (PublicClass.hyperKey)
            {
                String[] typeArrays = PublicClass.chatkinds.Split('|');
                foreach (String v in typeArrays)
                {
                    if (v != null && v != "")
                    {
                        String[] row = v.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        int k = 0;
                        int.TryParse(row[0], out k);
                        if ((!model.listTalkType.Contains(k)) && k != 11 && k != 6 && k != 18 && k != 29)
                        {
                            model.listTalkType.Add(k);
                        }
                    }
                }
            }

            // "integratecustome" holds '|'-separated "id-Base64 label" entries as saved by
            // EditIntegrateCustomerColumn; a null value skips both passes.
            String str = this.GetValue("integratecustome");
            if (str != null)
            {

                //校验数据
                String[] typeArrays = str.Split('|');
                // This first pass only validates: if any custom id is already in listTalkType, a
                // translated message is shown and the method returns before anything is sent to
                // the page.
                for (int i = 0; i < typeArrays.Length; i++)
                {
                    String v = typeArrays[i];
                    String[] value = v.Split(new Char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (value.Length == 0) continue;
                    int.TryParse(value[0], out int k);
                    if (model.listTalkType.Contains(k))
                    {
                        NotifyAction(
                            this.AnalysisData("push('" + this.GetMessage("format90") + ":" + k + this.GetMessage("format88") + "');"),
                            this.Translate(this.GetMessage("format89"))
                        );
                        return;
                    }
                }

                for (int i = 0; i < typeArrays.Length; i++)
                {
                    String v = typeArrays[i];
                    String[] value = v.Split(new Char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (value.Length == 0) continue;
                    int.TryParse(value[0], out int k);
                    // Custom ids are appended without a duplicate check, so "5-a|5-b" lists 5
                    // twice, while the label map keeps only the first decoded label.
                    model.listTalkType.Add(k);

                    if (value.Length >= 2)
                    {
                        if (!model.listTalkTypeOption.ContainsKey(k))
                        {
                            model.listTalkTypeOption.Add(k, (string)PublicClass.Base64Decode(value[1]));
                        }
                    }
                }
            }
            // With listTalkType holding 7 and 9, this loop appends "8" and then "16".
            foreach (int val in chatdouble)
            {
                if (!model.listTalkType.Contains(val))
                {
                    chatkind += (val).ToString();
                }
            }
            String t = this.GetValue("integratetalkledge");
            if (t != null && t != "")
            {
                // Each comma-separated token from "integratetalkledge" is appended unless it
                // already occurs anywhere in chatkind. The test is a substring search, so "1" is
                // skipped once "16" is present.
                if (t.IndexOf(',') >= 0)
                {
                    String[] logs = t.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < logs.Length; i++)
                    {
                        if (logs[i] != null && logs[i] != "" && chatkind.IndexOf(logs[i]) < 0)
                        {
                            chatkind += logs[i];
                        }
                    }
                }
                else
                {
                    if (chatkind.IndexOf(t) < 0)
                    {
                        chatkind += t;
                    }
                }
            }
            String json = JsonConvert.SerializeObject(model);
            // chatkind is serialized as a JSON string so it reaches the #integratetalkledge field
            // as a quoted literal; the model fills CurrentData.listTalkTypeOption on the page.
            this.ExecuteScriptAsync("writeJsonData(eval(" + json + "), 'CurrentData.listTalkTypeOption');$('#integratetalkledge').val(" + JsonConvert.SerializeObject(chatkind) + ");");
        }
        private void EditIntegrateCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            String json = "";
            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                // The first script argument is stored as it is. With no argument the stored value
                // is empty, which GetIntegrateCustomerColumn splits into no ids.
                json = e.Arguments[0].ToString();
            }
            SetValue("integratecustome", json);
            this.ExecuteScriptAsync("loadCache('integratecustome')");
            // integratetalkledge is reset to the current "chatledge" value. When that value is
            // absent it is reset to empty, and the page is asked to reload its chatledge cache
            // instead.
            String chatkind = "";
            String str = this.GetValue("chatledge");
            if (str != null)
            {
                chatkind = str;
            }
            else
            {
                this.ExecuteScriptAsync("loadCache('chatledge')");
            }

            SetValue("integratetalkledge", chatkind);
            this.ExecuteScriptAsync("loadCache('integratetalkledge')");
            // Saving runs after both SetValue calls, so the persisted form data includes the new
            // integratecustome and integratetalkledge values.
            SaveFormInputData(PublicClass.websiteid);
        }

    }
}
