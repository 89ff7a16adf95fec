/*
 * Supplies and stores the chat talk-type settings shown in the page. GetChatTalkType builds an id
 * list and an id-to-label map from two sources: PublicClass.chatkinds ("id,Base64 label" entries)
 * and the form-stored "chattalktype" ("id-Base64 label" entries). It then hands the serialized
 * model to the page's writeJsonData. EditChatTalkType saves the page's JSON argument as
 * "chattalktype" and persists the form for PublicClass.websiteid, so the next GetChatTalkType call
 * reads it.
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
        private void GetChatTalkType(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            var model = new
            {
                listTalkType = new List<int>(),
                listTalkTypeOption = new Dictionary<int, string>()
            };

            // The label map takes only shared entries that have both an id and a label. The first
            // label for an id wins, and an unparsable id maps to 0.
            if(PublicClass.chatkinds != "" && PublicClass.chatkinds.Split('|').Length > 0)
            {
                String[] typeArrays = PublicClass.chatkinds.Split('|');
                foreach (String v in typeArrays)
                {
                    if (v != null && v != "")
                    {
                        String[] row = v.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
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
            // Shared ids enter listTalkType only when hyperKey is set, and unlike the
            // integrated-customer column no ids are excluded here.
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
                        if (!model.listTalkType.Contains(k))
                        {
                            model.listTalkType.Add(k);
                        }
                    }
                }
            }
            // Stored ids are appended with no clash or duplicate check, so an id already added
            // from chatkinds under hyperKey appears twice. Labels from chatkinds take precedence
            // over stored labels for the same id.
            String str = this.GetValue("chattalktype");
            if (str != null)
            {
                String[] typeArrays = (str).Split('|');
                for (int i = 0; i < typeArrays.Length; i++)
                {
                    String v = typeArrays[i];
                    String[] value = v.Split(new Char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (value.Length == 0) continue;
                    int.TryParse(value[0], out int k);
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
            String json = JsonConvert.SerializeObject(model);
            this.ExecuteScriptAsync("writeJsonData(eval(" + json + "), 'CurrentData.listTalkTypeOption')");
        }
        private void EditChatTalkType(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // With no argument an empty string is saved, which GetChatTalkType later reads as no
            // stored ids.
            String json = "";
            if (e.Arguments != null && e.Arguments.Length > 0)
            {
                json = e.Arguments[0].ToString();
            }

            SetValue("chattalktype", json);

            SaveFormInputData(PublicClass.websiteid);

        }

    }
}
