using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Chatkind_toInt(string s)
        {
            switch (s)
            {
                case "AND ":
                    return 1;
                case "OR ":
                    return 2;
                case "AND|":
                    return 3;
                case "OR|":
                    return 4;
                case "|AND":
                    return 5;
                case "|OR":
                    return 6;
                case "AND,":
                    return 7;
                case "OR,":
                    return 8;
                case ",AND":
                    return 9;
                default:
                    return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Startkind_toInt(string s)
        {
            switch (s)
            {
                case ">= ":
                    return 1;
                case "x":
                    return 2;
                case "x|":
                    return 3;
                default:
                    return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Endkind_toInt(string s)
        {
            switch (s)
            {
                case "<= ":
                    return 1;
                case "=":
                    return 2;
                case "= ":
                    return 3;
                case "x":
                    return 4;
                case "= |":
                    return 5;
                case "x|":
                    return 6;
                case "= ,":
                    return 7;
                default:
                    return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LrRecordsSqlite_Shown(object a, EventArgs b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void buildstatemenu()
        {
            SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)Program.PublicDataInstance).quanxianint;
            if (string.Compare(Settings.Default.StateView, "会话管理") == 0)
            {
                bool allowed = seclib.RadioBOL(seclib.RadioRight.Bit18)
                    && (((PublicData)Program.PublicDataInstance).commandonly || (operatorkind & SetOperatorFrm.operatorkind.k42) != 0);
                if (!allowed)
                {
                    Settings.Default.StateView = "初次联系";
                }
            }
            else if (string.Compare(Settings.Default.StateView, "会话状态") == 0)
            {
                bool allowed = ((PublicData)Program.PublicDataInstance).yiaitaouser
                    && (((PublicData)Program.PublicDataInstance).commandonly || (operatorkind & SetOperatorFrm.operatorkind.k51) != 0);
                if (!allowed)
                {
                    Settings.Default.StateView = "初次联系";
                }
            }

            string text = "";
            if (this.radiokind == 8)
            {
                text = string.Concat("意向已定", "_完成订单");
            }

            if (Settings.Default.StateViews != null)
            {
                while (this.vIYq44vmfnc.Items.Count > 1)
                {
                    this.vIYq44vmfnc.Items.RemoveAt(0);
                }
                int num = 0;
                foreach (string text3 in Settings.Default.StateViews)
                {
                    if (string.IsNullOrEmpty(text3))
                    {
                        continue;
                    }
                    int num2 = text3.IndexOf("_");
                    if (num2 == -1)
                    {
                        continue;
                    }
                    string name = text3.Substring(0, num2);
                    string columns = text3.Remove(0, num2 + 1);
                    string[] array = columns.Split(new char[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    bool isCurrent = string.Compare(Settings.Default.StateView, name, true) == 0;

                    bool flag = array == null
                        || Array.IndexOf<string>(array, "429") <= -1
                        || (seclib.RadioBOL(seclib.RadioRight.Bit18)
                            && (((PublicData)Program.PublicDataInstance).commandonly || (operatorkind & SetOperatorFrm.operatorkind.k42) != 0));
                    if (!flag)
                    {
                        if (isCurrent)
                        {
                            text = "";
                        }
                        continue;
                    }

                    bool flag2 = array == null
                        || Array.IndexOf<string>(array, "84") <= -1
                        || (((PublicData)Program.PublicDataInstance).yiaitaouser
                            && (((PublicData)Program.PublicDataInstance).commandonly || (operatorkind & SetOperatorFrm.operatorkind.k51) != 0));
                    if (!flag2)
                    {
                        if (isCurrent)
                        {
                            text = "";
                        }
                        continue;
                    }

                    if (isCurrent)
                    {
                        text = columns;
                    }
                    if (num >= 11)
                    {
                        continue;
                    }
                    ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(name);
                    toolStripMenuItem.Tag = columns;
                    if (isCurrent)
                    {
                        toolStripMenuItem.Checked = true;
                    }
                    toolStripMenuItem.Click += new EventHandler(this.stateitem_Click);
                    this.vIYq44vmfnc.Items.Insert(num, toolStripMenuItem);
                    num++;
                }
                this.vIYq44vmfnc.Items.Insert(num, new ToolStripSeparator());
            }

            if (string.IsNullOrEmpty(text))
            {
                text = "初次联系|开始通话|意向已定|完成订单";
            }
            this.buildcoldisplay(text);
        }
    }
}
