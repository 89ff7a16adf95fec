using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Web.Security;
using System.Data;
using System.Data.SQLite;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using System.Text.RegularExpressions;
using System.Web;
using System.Threading;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System.Diagnostics.Tracing;

namespace SolteTro.LR.CustomMade
{
	public partial class CustomMadeMethod
	{
		internal static Boolean IsBaiduAppMsgCenterUrl(Object a)
		{
			return XstManager.CheckIsBaiduAppMsgCenterUrl((String)a);
		}


		internal static Object GetPublicData()
		{
			return PublicData.Instance;
		}


		internal static Int64 CheckOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind k)
		{
			return PublicData.CheckPurview(k);
		}


		internal static Boolean ValidateLrRequest(Access.BrowserStartupHelper.PageFlags a)
		{
			return Access.BrowserStartupHelper.HasSiteFlag(a);
		}


		internal static Object GetActUrl(Object a)
		{
			return CheckData.Acturl((String)a);
		}


		internal static Object GetYiyoValue()
		{
			return ApiFacade.SessionProvider.GetValue();
		}


		internal static Object ResolveSearchEngine(Object a)
		{
			return CheckData.GetSearchEngine((String)a);
		}


		internal static Object GetSecondaryYiyoValue()
		{
			return ApiFacade.SessionProvider.GetSecondaryValue();
		}


		internal static Object GetDefaultYiyoValue()
		{
			return ApiFacade.SessionProvider.GetDefaultValue();
		}


        /// <summary>
        /// ToLower uses the current culture, so results can differ between machines for some
        /// letters.
        /// </summary>
        internal static Object ToLowerText(Object a) { return ((String)a).ToLower(); }
        /// <summary>
        /// Returns -1 when the character is absent.
        /// </summary>
        internal static Int32 FindCharIndex(Object a, Char b) { return ((String)a).IndexOf(b); }
        /// <summary>
        /// Empty entries are kept here. For example, "a,,b" split on ',' gives three items.
        /// </summary>
        internal static Object SplitByChars(Object a, Object b) { return ((String)a).Split((Char[])b); }
		internal static Object UrlDecodeText(Object a)
		{
            // UrlDecode turns "+" into a space as well as decoding %XX sequences. Text that should
            // keep a literal "+" must be encoded as %2B.
            return HttpUtility.UrlDecode((String)a);
		}


        /// <summary>
        /// The != operator compares by value and accepts nulls: two nulls are equal.
        /// </summary>
        internal static Boolean IsDifferentString(Object a, Object b) { return ((String)a) != ((String)b); }


  		/// <summary>
  		/// A null operand counts as an empty string here, so this never returns null.
  		/// </summary>
  		internal static Object ConcatTwoStrings(Object a, Object b) { return ((String)a) + ((String)b); }
		internal static void WriteDebugLog(Object a) { DebugLogger.debug((String)a); }


		internal static Object BuildBoolPayload(Boolean a)
		{
            return DataImport.ColorKindImporter.PurgeTempFile(a);
		}


        /// <summary>
        /// Calls to this are meant to be matched by ExitHistoryLock below. Keep the history reader
        /// work between the two calls.
        /// </summary>
        internal static void EnterHistoryLock()
        {
            SolteTro.LR.HistoryData.LockHistoryClass.LockFlagEnter();
        }

        internal static Object ConvertLrObject(Object a) { return Access.BrowserStartupHelper.ResolveFileName(a); }
		internal static void OpenConnection(Object a) { ((System.Data.Common.DbConnection)a).Open(); }
		/// <summary>
		/// Null pieces count as empty. For example, "a", null, "c" gives "ac".
		/// </summary>
		internal static Object ConcatThreeStrings(Object a, Object b, Object c)
		{
			return ((((String)a) + ((String)b)) + ((String)c));
		}


        internal static void SetCommandText(Object a, Object b)
        {
            ((System.Data.Common.DbCommand)a).CommandText = (String)b;
        }
        /// <summary>
        /// Executes against the command's current CommandText. Set the text and parameters before
        /// calling, and dispose the returned reader when done.
        /// </summary>
        internal static Object ExecuteSqliteReader(Object a) { return ((System.Data.SQLite.SQLiteCommand)a).ExecuteReader(); }
        internal static Boolean ReadNextRow(Object a) { return ((System.Data.Common.DbDataReader)a).Read(); }
        /// <summary>
        /// The reader indexer throws IndexOutOfRangeException for an unknown column name and
        /// returns DBNull.Value for a NULL cell, never null.
        /// </summary>
        internal static Object GetReaderValue(Object a, Object b) { return ((System.Data.Common.DbDataReader)a)[(String)b]; }
        /// <summary>
        /// The cast throws InvalidCastException if the object is not IDisposable.
        /// </summary>
        internal static void DisposeObject(Object a) { ((System.IDisposable)a).Dispose(); }


        /// <summary>
        /// Closes the section opened by EnterHistoryLock. Call it on every exit path after
        /// entering, including after an exception.
        /// </summary>
        internal static void ExitHistoryLock()
        {
            SolteTro.LR.HistoryData.LockHistoryClass.LockFlagExit();
        }


		/// <summary>
		/// Int64.Parse throws ArgumentNullException on null, FormatException on non-numeric text
		/// and OverflowException outside the Int64 range. It does not fall back to zero the way
		/// CheckLongValue may.
		/// </summary>
		internal static Int64 ParseLong(Object a)
		{
			return (Int64)(Int64.Parse((String)a));
		}


        internal static void SetParameterValue(Object a, Object b)
        {
            ((System.Data.Common.DbParameter)a).Value = b;
        }
        internal static Object GetParameterValue(Object a) { return ((System.Data.Common.DbParameter)a).Value; }
        internal static Int64 CheckLongValue(Object a){return CheckData.Check_Long(a);}
        internal static Object GetSqliteParameters(Object a) { return ((System.Data.SQLite.SQLiteCommand)a).Parameters; }
        internal static Int32 AddSqliteParameter(Object a, Object b) { return ((System.Data.SQLite.SQLiteParameterCollection)a).Add((System.Data.SQLite.SQLiteParameter)b); }

        internal static Int32 ExecuteNonQueryCommand(Object a) { return ((System.Data.Common.DbCommand)a).ExecuteNonQuery(); }
        /// <summary>
        /// ExecuteScalar returns the first column of the first row. It returns null when there are
        /// no rows and DBNull.Value when that cell is NULL, so callers must handle both.
        /// </summary>
        internal static Object ExecuteScalarCommand(Object a) { return ((System.Data.Common.DbCommand)a).ExecuteScalar(); }


		internal static Object GetYiyoAt()
		{
			return AgentHost.AgentSession.GetAtValue();
		}
        /// <summary>
        /// Format throws FormatException if the text references an index above {1}.
        /// </summary>
        internal static Object FormatText(Object a, Object b, Object c)
        {
            return ((String.Format((String)a, b, c)));
        }
		internal static Object GetYiyoAow()
		{
			return AgentHost.AgentSession.GetAowValue();
		}
        internal static Object ConcatFourStrings(Object a, Object b, Object c, Object d)
        {
            return (((((String)a + (String)b) + (String)c) + (String)d));
        }

        internal static Object GetCustomerUrl(Object a) { return ((SolteTro.LR.Properties.Settings)a).nordefen_url_customer; }

        internal static void SetControlTag(Object a, Object b) { ((System.Windows.Forms.Control)a).Tag = b; }
        internal static void SetControlName(Object a, Object b) { ((System.Windows.Forms.Control)a).Name = (String)b; }
        internal static Object GetTabPages(Object a) { return ((System.Windows.Forms.TabControl)a).TabPages; }
        internal static void AddTabPage(Object a, Object b) { ((System.Windows.Forms.TabControl.TabPageCollection)a).Add((System.Windows.Forms.TabPage)b); }

        internal static Object GetLoginUrl(Object a)
        {
            return ((SolteTro.LR.Properties.Settings)a).nordefen_url_login;
        }
		/// <summary>
        /// 获取系统当前时间
		/// </summary>
		internal static System.DateTime GetCurrentTime()
		{
			// Local time, which is affected by time zone and daylight saving changes.
			return DateTime.Now;
		}


        /// <summary>
        /// String.Compare is culture-sensitive. It returns a negative number, zero or a positive
        /// number, not just -1, 0 or 1.
        /// </summary>
        internal static Int32 CompareStrings(Object a, Object b) { return String.Compare((String)a, (String)b); }
        /// <summary>
        /// The DataRow indexer throws ArgumentException when the column name is absent.
        /// </summary>
        internal static Object GetDataRowValue(Object a, Object b) { return ((System.Data.DataRow)a)[(String)b]; }
        
		internal static Object GetDomain(Object a)
		{
			return CheckData.Getdomain((String)a);//得到域名
		}


		internal static Object ResolveUserAgent(Object a)
		{
			return CheckData.GetUserAgent((String)a);
		}


		internal static Boolean CheckLrFlag(Object a)
		{
			return Access.BrowserStartupHelper.MinimizeMatchingForms(a);
		}


        internal static void SetPlaceOrderIpLocation(Object a, Object b) { ((LANRENEX_PlaceOrderFrm)a).IpLocation = (String)b; }
        internal static Boolean IsMobileNumber(Object a) { return CheckData.IsMobile((String)a); }
        internal static void SetPlaceOrderIsMobile(Object a, Boolean value){((LANRENEX_PlaceOrderFrm)a).IsMoblie = value;}



		internal static void ShowControl(Object a) { ((System.Windows.Forms.Control)a).Show(); }


		internal static Boolean GetIsAdmin(Object a)
		{
			return (Boolean)(((PublicData)a).IsAdmin);
		}


        /// <summary>
        /// 判断用户是否在指定的部门
        /// </summary>
        /// <returns>true：在，false：不在</returns>
        internal static Boolean IsUserInDepartment(Object a, Object b)
		{
			return IsInDepartment((String)a, (String)b);
		}


		/// <summary>
		/// With RemoveEmptyEntries, consecutive separators produce no empty items. For example,
		/// "a,,b" gives two items.
		/// </summary>
		internal static Object SplitByCharsWithOptions(Object a, Object b, StringSplitOptions c) { return ((String)a).Split((Char[])b, c); }


        internal static Boolean ArrayContainsValue(Object a, Object b) { return TypeOperation.ArrayContain((String[])(a), (String)(b)); }

        internal static Object ListToArray(Object a) { return ((List<String>)(a)).ToArray(); }


        internal static Boolean IsSiteIdNcgNadNcuNau()
        {
            return JudgeSiteId_NCG_NAD_NCU_NAU_LUT();
        }


        internal static Object GetLoginName(Object a) { return ((SolteTro.LR.Properties.Settings)a).loginname; }
 

        /// <summary>
        /// 判断isDepartmentAdmin是否为true
        /// </summary>
        /// <returns>true：是</returns>
        internal static Boolean ReadDepartmentAdminFlag(Object a) { return ((CustomMadeMethod.MolDomainListOfUser)a).isDepartmentAdmin; }

        internal static Boolean StringContains(Object a, Object b) { return ((String)a).Contains((String)b); }
        internal static Int32 CountDepartments(Object a) { return ((List<CustomMadeMethod.MolDomainOfDepartment>)(a)).Count; }
        internal static Object GetUserName(Object a) { return ((CustomMadeMethod.MolDomainListOfUser)a).userName; }


        /// <summary>
        /// Equals is ordinal and case-sensitive, and it throws NullReferenceException if a is null,
        /// unlike IsDifferentString.
        /// </summary>
        internal static Boolean StringEquals(Object a, Object b)
        {
            return ((String)a).Equals((String)b);
        }
        internal static Object GetDepartment(Object a) { return ((CustomMadeMethod.MolDomainOfDepartment)a).department; }
        internal static Object GetDepartmentName(Object a) { return ((CustomMadeMethod.MolDepartment)a).name; }
        /// <summary>
        /// String concatenation treats null as empty, so a null a yields just b. A non-string a is
        /// included through its ToString.
        /// </summary>
        internal static Object ConcatObjects(Object a, Object b) { return a + (String)b; }
        internal static Int32 CountStrings(Object a) { return ((List<String>)(a)).Count; }


        internal static Int32 CountMogDepartments(Object a) { return ((List<CustomMadeMethod.MogDomainOfDepartment>)(a)).Count; }
        internal static Object GetMogUserName(Object a) { return ((CustomMadeMethod.MogDomainListOfUser)a).userName; }

        internal static void SetMogUserName(Object a, Object b) { ((CustomMadeMethod.MogDomainListOfUser)a).userName = (String)b; }

        internal static Object GetMogDepartment(Object a) { return ((CustomMadeMethod.MogDomainOfDepartment)a).department; }
        internal static Object GetMogDepartmentName(Object a) { return ((CustomMadeMethod.MogDepartment)a).name; }


        internal static Boolean IsMrrSite()
        {
            return JudgeSiteId_MRR();
        }

        internal static Boolean HasMrrOperator(Object a) { return JudgeMrrCurrentVisitorIsHasOperater((DataRow)a); }

        internal static Boolean HasMrrOperateRight(Object a){ return JudgeMRROperateRight((DataRow)a); }

        internal static Boolean GetMrrIsDepartmentAdmin(Object a) { return ((CustomMadeMethod.MrrSettingsModel)a).isDepartmentAdmin; }
        internal static Object GetMrrDepartmentId(Object a) { return ((CustomMadeMethod.MrrDepartment)a).id; }
        internal static Object GetMrrUserName(Object a) { return ((CustomMadeMethod.MrrSettingsModel)a).userName; }
        internal static Object SerializeToJson(Object a) { return Newtonsoft.Json.JsonConvert.SerializeObject(a); }

        internal static Object GetLztStartHour2(Object a) { return ((CustomMadeMethod.LZTOperatorReceiveTime)a).startHour2; }
        internal static Object GetLztStartMinute2(Object a) { return ((CustomMadeMethod.LZTOperatorReceiveTime)a).startMinute2; }
        internal static Object GetLztEndHour2(Object a) { return ((CustomMadeMethod.LZTOperatorReceiveTime)a).endHour2; }
        internal static Object GetLztEndMinute2(Object a) { return ((CustomMadeMethod.LZTOperatorReceiveTime)a).endMinute2; }

        /// <summary>
        /// Returns -1 when b is absent and 0 when b is empty.
        /// </summary>
        internal static Int32 FindIndexWithComparison(Object a, Object b, StringComparison c) { return ((String)a).IndexOf((String)b, (StringComparison)c); }

		internal static void SetHided(Object a, Boolean value)
		{
			((CustomMadeMethod.HideOrNoInvite)a).hided = value;
		}


        internal static void SetMrrNoInvite(Object a, Boolean value)
        {
            ((CustomMadeMethod.HideOrNoInvite)a).mrrNoInvite = value;
        }


        /// <summary>
        /// AcquireWriterLock waits at most b milliseconds. On timeout it throws
        /// ApplicationException instead of returning, so callers must not assume the lock is held
        /// after a caught failure. Each successful acquire needs exactly one ReleaseWriteLock from
        /// the same thread.
        /// </summary>
        internal static void AcquireWriteLock(Object a, Int32 b) { ((System.Threading.ReaderWriterLock)a).AcquireWriterLock(b); }
        /// <summary>
        /// ReleaseWriterLock throws ApplicationException when the calling thread does not hold the
        /// writer lock, so call it only after AcquireWriteLock succeeded.
        /// </summary>
        internal static void ReleaseWriteLock(Object a) { ((System.Threading.ReaderWriterLock)a).ReleaseWriterLock(); }


		internal static Int32 CheckIntValue(Object a)
		{
			return CheckData.Check_Int(a);
		}


		internal static Object CheckStringValue(Object a)
		{
			return CheckData.Check_String(a);
		}

        /// <summary>
        /// Regex.Match never returns null. A failed match has Success false and an empty Value, so
        /// check IsGroupSuccess before reading captures.
        /// </summary>
        internal static Object MatchRegex(Object a, Object b){ return System.Text.RegularExpressions.Regex.Match((String)a, (String)b); }
        internal static Object GetCaptureValue(Object a) { return ((System.Text.RegularExpressions.Capture)a).Value; }
        /// <summary>
        /// String.Replace throws ArgumentException when b is empty and ArgumentNullException when b
        /// is null. A null c removes every occurrence of b.
        /// </summary>
        internal static Object ReplaceText(Object a, Object b, Object c) { return ((String)a).Replace((String)b, (String)c); }
        /// <summary>
        /// NextMatch on the last match returns a match whose Success is false. Loops should stop on
        /// that rather than on null.
        /// </summary>
        internal static Object GetNextMatch(Object a) { return ((System.Text.RegularExpressions.Match)a).NextMatch(); }
        internal static Boolean IsGroupSuccess(Object a) { return ((System.Text.RegularExpressions.Group)a).Success; }



        /// <summary>
        /// Assigning to the DataRow column follows the same rule: the column must already exist in
        /// the table.
        /// </summary>
        internal static void SetDataRowValue(Object a, Object b, Object c) { ((System.Data.DataRow)a)[(String)b] = c; }
        /// <summary>
        /// The pattern is compiled on every call, and "$" sequences in the replacement text are
        /// treated as group substitutions.
        /// </summary>
        internal static Object ReplaceRegex(Object a, Object b, Object c) { return System.Text.RegularExpressions.Regex.Replace((String)a, (String)b, (String)c); }

        internal static Int32 CountLztReceiveTimes(Object a) { return ((List<CustomMadeMethod.LZTOperatorReceiveTime>)a).Count; }
        internal static Object GetLztName(Object a) { return ((CustomMadeMethod.LZTOperatorReceiveTime)a).name; }
        internal static Object GetLztStartHour1(Object a) { return ((CustomMadeMethod.LZTOperatorReceiveTime)a).startHour1; }
        internal static Object GetLztStartMinute1(Object a) { return ((CustomMadeMethod.LZTOperatorReceiveTime)a).startMinute1; }
        internal static Object GetLztEndHour1(Object a) { return ((CustomMadeMethod.LZTOperatorReceiveTime)a).endHour1; }
        internal static Object GetLztEndMinute1(Object a) { return ((CustomMadeMethod.LZTOperatorReceiveTime)a).endMinute1; }


        /// <summary>
        /// Same rules as ParseLong but bounded to Int32. For example, "3000000000" overflows here
        /// although ParseLong accepts it.
        /// </summary>
        internal static Int32 ParseInt(Object a)
		{
			return Int32.Parse((String)a);
		}


        /// <summary>
        /// The comparison is inclusive: equal times count as not after. It compares ticks only and
        /// ignores the DateTime Kind.
        /// </summary>
        internal static Boolean IsNotAfter(DateTime a, DateTime b) { return a <= b; }


		internal static Object GetSpecialFolderPath(Environment.SpecialFolder a)
		{
            return Environment.GetFolderPath(a);
		}


		internal static Object GetRotValue()
		{
			return ConfigHost2.OnlineState.GetRotValue();
		}


		internal static Boolean IsKuuSite()
		{
			return JudgeSiteId_KUU();
		}


		/// <summary>
		/// Returns false for invalid or null paths and when access is denied, not only when the
		/// file is missing.
		/// </summary>
		internal static Boolean FileExists(Object a) { return File.Exists((String)a); }
		/// <summary>
		/// Reads the whole file into memory. Encoding is detected from a byte order mark and
		/// otherwise UTF-8 is used.
		/// </summary>
		internal static Object ReadFileLines(Object a) { return File.ReadAllLines((String)a); }
		/// <summary>
		/// File.Delete does not throw when the file is missing, but it does throw when the
		/// directory is missing or the file is in use.
		/// </summary>
		internal static void DeleteFile(Object a) { File.Delete((String)a); }
	}
}
