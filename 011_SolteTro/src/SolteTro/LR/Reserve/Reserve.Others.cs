// What frmReserve's pieces call and no file holds, written from their calls. The pieces come from several versions of
// the window and name their constants, columns and helpers in several ways: the action and column names here are the
// names the code gives them; the texts the code reads from hidden tables (messages, captions, the help page) are
// markers made from their names and decode nothing. The reservation server (yuyue_server) is not had: its requests fail
// here, and the plan data it sends (ReserveData.SaveData) has no known form, so nothing fills the local store (Y_RESERVE)
// but its own writers (DM_cReserve).
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
    /// <summary>Action names, answer codes and texts of the reservation worker (frmReserve.5).</summary>
    internal static class Parameters
    {
        internal const string cOK = "OK";
        internal const string cERROR = "ERR";
        internal const string cDATA_NOT_FOUND = "DATA_NOT_FOUND";
        internal const string cNO_PERMISSIONS = "ERR_NO_PERMISSIONS";
        internal const string act_GetReserveWS = "GetPlan";
        internal const string act_GetReserveInfo = "TypeCode";
        internal const string act_GetHTMLReserve = "GetHTMLReserve";
        internal const string act_AddReserve = "AddReserve";
        internal const string act_UpdateReserve = "UpdateReserve";
        internal const string act_Delete = "Delete";
        internal const string actTuningDirect = "TuningDirect";
        internal const string act_AddMessage = "AddMessage";
        internal const string act_UpdateListReserve = "UpdateListReserve";
        internal static readonly string[] actCOMMENTS_L = { "COMMENTS_L" };
        internal const string urlCOMMENT_L = "COMMENT_L ";
        internal static string sConexionError => "[str:Parameters.sConexionError]";
        internal static string sLoading => "[str:Parameters.sLoading]";
        internal static string sNOT_FOUND => "[str:Parameters.sNOT_FOUND]";
    }

    /// <summary>Column names of the cached reservations (frmReserve.5): the store's (Y_RESERVE, frmReserve.4's export)
    /// where it has one, and the list filter by reservation.</summary>
    internal static class SQL
    {
        internal const string fIDRESERVE = "reserve";
        internal const string fIDSTATUS = "state";
        internal const string fCOORDERID = "code";
        internal const string fSTARTTIME = "comeday";
        internal const string fHTML = "desc";
        internal const string fHTMLRESERVE = "rdesc";
        internal const string fDELETED = "DELETED";
        internal const string fPROGRAMDATE = "PROGRAMDATE";
        internal const string fltIDRESERVE = fIDRESERVE + "={0}";
    }

    /// <summary>Column names frmReserve.7 reads.</summary>
    internal static class Var
    {
        internal const string FIELD_ids = SQL.fIDRESERVE;
        internal const string FIELD_status = SQL.fIDSTATUS;
        internal const string FIELD_recordId = SQL.fCOORDERID;
        internal const string FIELD_systemAppointDateTime = SQL.fSTARTTIME;
        internal static string NO => "[str:Var.NO]";
    }

    internal static class Util
    {
        internal static string getTime2() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>The texts of the session menu (frmReserve.6): markers.</summary>
    internal static class SolteTro_LRT_LMessage
    {
        internal static string RefreshTitle => "[str:LMessage.RefreshTitle]";
        internal static string RefreshSeqTitle => "[str:LMessage.RefreshSeqTitle]";
        internal static string RefreshStatus => "[str:LMessage.RefreshStatus]";
        internal static string DeleteCaption => "[str:LMessage.DeleteCaption]";
        internal static string DeleteConfirm => "[str:LMessage.DeleteConfirm]";
        internal static string DeleteStatus => "[str:LMessage.DeleteStatus]";
    }

    internal static class Miscellaneous
    {
        internal static void ClearDataSet(DataSet ds) => ds.Clear();
        internal static int SafeInt(object value) => TypeOperation.ToInt(value);
        internal static long SafeLong(object value) => long.TryParse(Convert.ToString(value), out long n) ? n : 0;
        internal static bool inList(string value, string[] list) => Array.IndexOf(list, value) >= 0;
        internal static void AutoFitColumns(DataGridView grid) => grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
    }

    internal static class Functions
    {
        /// <summary>The answers' Base64 fields (UTF-8 text), a protocol encoding.</summary>
        internal static string Decode64(string text) => PublicUtil.FromBase64(text);
        internal static string MessageText(string key) => "[str:Functions.MessageText." + key + "]";
    }

    /// <summary>Records the worker's answers (a reservation added, changed, deleted, or its status and note set) in the
    /// local store (Y_RESERVE) that the list is read from; false when the store has no such reservation or can't be
    /// written. All and DataSet are the cached reservations the answers are then shown in.</summary>
    internal static class DM_cReserve
    {
        internal static DataTable All(DSReserve ds) => ds.Reserve;
        internal static DataTable DataSet(DSReserve ds) => ds.Reserve;
        internal static void Update(DSReserve ds) => ds.Reserve.AcceptChanges();

        internal static bool setEditReserve(int id, int status, string html, string htmlReserve, DateTime time) =>
            Execute("delete from Y_RESERVE where reserve=@id; insert into Y_RESERVE(reserve, state, desc, rdesc, comeday) values(@id, @state, @desc, @rdesc, @day)",
                ("@id", id), ("@state", status), ("@desc", html), ("@rdesc", htmlReserve), ("@day", Day(time)));

        internal static bool setUpdateReserve(int id, string html, string htmlReserve, DateTime time) =>
            Execute("update Y_RESERVE set desc=@desc, rdesc=@rdesc, comeday=@day where reserve=@id", ("@id", id), ("@desc", html), ("@rdesc", htmlReserve), ("@day", Day(time)));

        internal static bool setDELETE(int id, DateTime time) => Execute("delete from Y_RESERVE where reserve=@id", ("@id", id));

        /// <summary>A reservation handed on directly (the worker's TuningDirect) leaves the list like a deleted one.</summary>
        internal static bool setTuningDirecto(int id, DateTime time) => setDELETE(id, time);

        internal static bool setUpdateListReserve(Hashtable values, long ticks) =>
            Execute("update Y_RESERVE set state=@state, desc=@desc where reserve=@id",
                ("@id", Miscellaneous.SafeInt(values[SQL.fIDRESERVE])), ("@state", Miscellaneous.SafeInt(values[SQL.fIDSTATUS])), ("@desc", Convert.ToString(values[SQL.fHTML])));

        static string Day(DateTime time) => time.ToString("yyyy-MM-dd HH:mm:ss");

        static bool Execute(string sql, params (string name, object value)[] values)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PLFiles.GetConnectionString(PLFiles.createTempDBPath(false))))
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    conn.Open();
                    foreach (var (name, value) in values) cmd.Parameters.AddWithValue(name, value);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (SQLiteException err)
            {
                DebugLogger.debug(err);
                return false;
            }
        }
    }

    /// <summary>frmReserve.cs's settings: its font, icon and date format, and the help page's hidden texts (markers).</summary>
    internal static class Constant
    {
        internal static Font Font1 => SolteTro.LR.Common.AppFont.DefaultFont;
        internal static Icon AppIcon => SolteTro.LR.Properties.Resources.AppIcon;
        internal const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        internal const string DatePickerWidth = "140";
        internal static string BrowserHeader => "[str:Constant.BrowserHeader]";
        internal static string BrowserStyle => "[str:Constant.BrowserStyle]";
        internal static string MsgNoAuthority => "[str:Constant.MsgNoAuthority]";
    }

    internal static class Global
    {
        internal static PublicData dataSetting => PublicData.Instance;
        internal static string CurrentUser => PublicData.loginuser ?? "";
    }

    /// <summary>The hidden-string table frmReserve.cs reads by number: a marker made from the number.</summary>
    internal static class StringTable
    {
        internal static string Get(int id) => "[str:" + id + "]";
    }

    internal static class LR
    {
        internal static string EMPTYHTML => "[str:LR.EMPTYHTML]";
    }

    internal static class Control_Library
    {
        /// <summary>Saves a picture of the active window in the temp folder, named after the caller's title.</summary>
        internal static void Shot(string name)
        {
            Form form = Form.ActiveForm;
            if (form == null) return;
            using (Bitmap bmp = new Bitmap(form.Width, form.Height))
            {
                form.DrawToBitmap(bmp, new Rectangle(Point.Empty, form.Size));
                bmp.Save(Path.Combine(Path.GetTempPath(), name + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png"));
            }
        }

        internal static void ErrLog(string text) => DebugLogger.debug(text);
    }

    internal static class TraderCommon
    {
        internal static void AddLogInfo(object info) => DebugLogger.debug(Convert.ToString(info));
    }

    internal static class barex
    {
        internal static string XmlRemote(Exception err) => err.Message;
    }

    /// <summary>The export's SQLite file of the day's reservations (Y_RESERVE) in the temp folder.</summary>
    internal static class PLFiles
    {
        internal static string createTempDBPath(bool create) => Path.Combine(Path.GetTempPath(), "Y_RESERVE_" + PublicData.siteid + ".db");
        internal static string GetConnectionString(string file) => "Data Source=" + file;
    }

    /// <summary>Brackets code that must not raise the first-chance exception dialog: nothing to do here.</summary>
    internal static class ExceptionHelper
    {
        internal static void RaiseInstead_OfFeelException() { }
        internal static void ThrowInstead_OfFeelException() { }
    }

    namespace BaseExchange
    {
        internal static class ConvertHelper
        {
            internal static void ByteArrayToStream(byte[] data, Stream stream) => stream.Write(data, 0, data.Length);
        }

        namespace DexSplit
        {
            internal static class SplitProtocols
            {
                internal const string SplitField = "\r\n";
            }
        }
    }

    /// <summary>frmReserve's filter bar field; nothing fills it.</summary>
    public class FilterPanel : Panel { }

    /// <summary>The reservation list's paging strip: page number (ID), page size (fixedGrid) and the total read.</summary>
    public class ReservePager : MyToolStrip
    {
        public int ID => CurrentPageIndex;
        public int fixedGrid => PageSize;
        public void HideLoading(int total) => RecordCount = total;
    }

    public partial class frmRecord
    {
        /// <summary>The sequence a reason is recorded against (frmReserve.6 hands them in).</summary>
        public string ASPCountryCode, ASPChtName;
    }

    internal static partial class ReserveData
    {
        /// <summary>A page of the reservations due in the range (comeday, oldest first) from the local store, in the
        /// cache's list table, and how many there are in all. The condition is the search's readable form, which the
        /// store has no columns for.</summary>
        internal static DSReserve SearchData(int page, int pageSize, ref int count, DateTime from, DateTime to, string condition, string what, bool fromServer = false)
        {
            DSReserve ds = new DSReserve();
            string file = PLFiles.createTempDBPath(false);
            if (!File.Exists(file))
            {
                count = 0;
                return ds;
            }
            using (SQLiteConnection conn = new SQLiteConnection(PLFiles.GetConnectionString(file)))
            using (SQLiteCommand cmd = new SQLiteCommand("select count(*) from Y_RESERVE where comeday between @from and @to", conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@from", from.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@to", to.ToString("yyyy-MM-dd HH:mm:ss"));
                count = Convert.ToInt32(cmd.ExecuteScalar());
                cmd.CommandText = "select * from Y_RESERVE where comeday between @from and @to order by comeday limit @size offset @skip";
                cmd.Parameters.AddWithValue("@size", pageSize);
                cmd.Parameters.AddWithValue("@skip", (Math.Max(page, 1) - 1) * pageSize);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                    ds._DSCache.Load(reader);
            }
            return ds;
        }

        internal static string[] GetBarcodeInfoNet(string code, string a, string b, DateTime from, DateTime to, string site) => null;
        internal static void GetTicks(ref long ticks, ref long ticks2) { }
        internal static void SaveData(MemoryStream data, long ticks, long ticks2) { }
        internal static string GetReportTitle() => "[str:ReserveData.GetReportTitle]";
        internal static string GetReportUnit() => "[str:ReserveData.GetReportUnit]";
        internal static string GetReportCaption() => "[str:ReserveData.GetReportCaption]";
        internal static string GetDateCaption() => "[str:ReserveData.GetDateCaption]";
        internal static string GetState0Text() => "[str:ReserveData.GetState0Text]";
        internal static string GetState1Text() => "[str:ReserveData.GetState1Text]";
        internal static string GetState2Text() => "[str:ReserveData.GetState2Text]";
        internal static string GetState3Text() => "[str:ReserveData.GetState3Text]";
    }
}

namespace SolteTro.LR.Reserve
{
    /// <summary>Chooses a reservation's status (frmReserve.7): the statuses of the owner's status table (ReserveState,
    /// MajorReserve), the one given in Status selected; Status reads the choice back.</summary>
    public class frmChangeStatus : Form
    {
        readonly ComboBox statusComboBox = new ComboBox { Left = 12, Top = 12, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        int status;

        public frmChangeStatus()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 56, Top = 44 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 137, Top = 44 };
            Controls.AddRange(new Control[] { statusComboBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(224, 76);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Load += (s, e) =>
            {
                if (Owner is frmReserve owner)
                {
                    statusComboBox.DisplayMember = "MajorReserve";
                    statusComboBox.ValueMember = "ReserveState";
                    statusComboBox.DataSource = owner.TBReserveStatus;
                    statusComboBox.SelectedValue = status;
                }
            };
        }

        public int Status
        {
            get => statusComboBox.SelectedValue == null ? status : Convert.ToInt32(statusComboBox.SelectedValue);
            set => status = value;
        }
    }

    /// <summary>A reservation's fields as frmReserve.2 hands them in (empty for a new one), shown and edited; where
    /// the window sends them is not in the repo, so OK only closes it with the edited fields.</summary>
    public class frmReserveEdit : Form
    {
        public int id, age, num, status;
        public string name, sex, telephone, doctor, disease, department, uid, pageurl, region, note;
        public DateTime arrivetime = DateTime.Now;
        readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };

        public frmReserveEdit()
        {
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                foreach (TextBox box in panel.Controls.OfType<TextBox>())
                {
                    System.Reflection.FieldInfo field = GetType().GetField(box.Name);
                    field.SetValue(this, Convert.ChangeType(box.Text, field.FieldType));
                }
                DialogResult = DialogResult.OK;
            };
            Controls.Add(panel);
            Controls.Add(ok);
            ClientSize = new Size(360, 480);
            StartPosition = FormStartPosition.CenterParent;
            Load += (s, e) =>
            {
                foreach (System.Reflection.FieldInfo field in GetType().GetFields().Where(f => f.DeclaringType == typeof(frmReserveEdit)))
                {
                    panel.Controls.Add(new Label { Text = field.Name, AutoSize = true });
                    panel.Controls.Add(new TextBox { Name = field.Name, Width = 240, Text = Convert.ToString(field.GetValue(this)) });
                }
            };
        }
    }
}
