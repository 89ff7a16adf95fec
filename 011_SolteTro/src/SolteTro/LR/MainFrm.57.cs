/*
 * Gathers static helpers on MainFrm that take loosely typed object arguments, cast each one to the
 * concrete type its target expects, and pass the call on to a stream, text, zip, data table, form
 * or application method. None of them keeps state or adds logic, so each result and each exception
 * comes from the target and is returned as object or a primitive. Because the casts are explicit,
 * passing the wrong runtime type fails with InvalidCastException inside the helper instead of at
 * compile time. The helpers fall loosely into stream and zip plumbing, parsing, contact and
 * visitor storage, message sending, and a run of numbered service reads.
 */
using CRM.Manage.UC;
using SolteTro.LR.Dialog;
using SolteTro.LR.MaliceVisit;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR
{
	public partial class MainFrm : Form
	{
		/// <summary>
		/// Casts handler to Zoos_Http.HttpHandler and reader to StreamReader, and passes noz
		/// through unchanged to jieya_Stream. A null handler gets past the cast but throws
		/// NullReferenceException on the call.
		/// </summary>
		internal static object DecompressHttpStream(object handler, object reader, bool noz) => ((Zoos_Http.HttpHandler)handler).jieya_Stream((StreamReader)reader, noz);

		/// <summary>
		/// Stream.Length works only on seekable streams, so a stream that cannot seek throws
		/// NotSupportedException here.
		/// </summary>
		internal static long GetStreamLength(object stream) => ((Stream)stream).Length;

		/// <summary>
		/// NewRow builds a row with the table's columns but does not add it to Rows, so the caller
		/// has to add it or the row is lost.
		/// </summary>
		internal static object CreateDataRow(object table) => ((DataTable)table).NewRow();

		/// <summary>
		/// Returns null at end of input and an empty string for a blank line, so a read loop over
		/// this helper has to stop on null.
		/// </summary>
		internal static object ReadTextLine(object reader) => ((TextReader)reader).ReadLine();

		/// <summary>
		/// A StreamReader closed this way also closes its underlying stream unless it was built
		/// with leaveOpen, so the stream from GetReaderBaseStream is unusable afterwards.
		/// </summary>
		internal static void CloseTextReader(object reader) => ((TextReader)reader).Close();

		internal static void CloseStream(object stream) => ((Stream)stream).Close();

		/// <summary>
		/// DateTime.Parse reads the text under the current culture, so the day and month order in
		/// numeric dates depends on the machine. Null text throws ArgumentNullException and text it
		/// cannot parse throws FormatException.
		/// </summary>
		internal static DateTime ParseDateTime(object text) => DateTime.Parse((string)text);

		/// <summary>
		/// Passes all four object values to QueryVisits without any cast. Only the two DateTime
		/// bounds are typed here, and QueryVisits decides whether they are inclusive.
		/// </summary>
		internal static object QueryByDateRange(object value1, object value2, object value3, DateTime startTime, DateTime endTime, object value4)
		{
			return VisitDataAccess.VisitDataHelper.QueryVisits(value1, value2, value3, startTime, endTime, value4);
		}

		/// <summary>
		/// Casts each of the six values to string in order before the call, so any value that is
		/// not a string fails here.
		/// </summary>
		internal static object GetWeiboHistoryMessages(object value1, object value2, object value3, object value4, object value5, object value6)
		{
			return WeiboManage.GetWeiboHistroyMsg((string)value1, (string)value2, (string)value3, (string)value4, (string)value5, (string)value6);
		}

		/// <summary>
		/// WriteLine adds the writer's newline, and the text may stay buffered until
		/// FlushTextWriter or a close.
		/// </summary>
		internal static void WriteTextLine(object writer, object line) => ((TextWriter)writer).WriteLine((string)line);

		internal static void FlushTextWriter(object writer) => ((TextWriter)writer).Flush();

		/// <summary>
		/// Returns the bool from ZipClass.CompressStream as given. Neither stream is rewound or
		/// closed here, so the caller has to position and close both.
		/// </summary>
		internal static bool CompressStreamTo(object source, object target) => ZipClass.CompressStream((Stream)source, (Stream)target);

		internal static bool AddPostZipFile3(object handler, object fileName, object stream) =>((Zoos_Http.HttpHandler)handler).AddPostZipFile((string)fileName, (Stream)stream);

		/// <summary>
		/// Entries added through GetZipEntries and AddZipEntry go into the archive opened by Create
		/// or OpenZipFile on the same object, and CloseZipFile then closes it.
		/// </summary>
		internal static void CreateZipFile(object zip, object path) => ((C1.C1Zip.C1ZipFile) zip).Create((string) path);

		internal static object GetZipEntries(object zip) => ((C1.C1Zip.C1ZipFile) zip).Entries;

		/// <summary>
		/// The int level is passed through unchanged to the collection's Add.
		/// </summary>
		internal static void AddZipEntry(object entries, object fileName, int level) => ((C1.C1Zip.C1ZipEntryCollection)entries).Add((string) fileName, level);

		internal static void CloseZipFile(object zip) => ((C1.C1Zip.C1ZipFile) zip).Close();

		/// <summary>
		/// Gives raw byte access under a reader. Bytes the reader has already buffered are not seen
		/// through this stream, so mixing ReadTextLine and ReadStreamBytes on one reader can skip
		/// data.
		/// </summary>
		internal static object GetReaderBaseStream(object reader) => ((StreamReader)reader).BaseStream;

		/// <summary>
		/// Read can return fewer bytes than count and returns 0 only at end of stream. For example,
		/// a request for 4096 bytes may return 1000, so callers loop until they get 0. If offset
		/// plus count goes past the end of the buffer, it throws ArgumentException.
		/// </summary>
		internal static int ReadStreamBytes(object stream, object buffer, int offset, int count) => ((Stream)stream).Read((byte[])buffer, offset, count);

		internal static void WriteStreamBytes(object stream, object buffer, int offset, int count) => ((Stream)stream).Write((byte[])buffer, offset, count);

		internal static void OpenZipFile(object zip, object path) => ((C1.C1Zip.C1ZipFile) zip).Open((string) path);

		/// <summary>
		/// Together with GetZipEntryCount, this lets callers walk the entries by index.
		/// </summary>
		internal static object GetZipEntryByIndex(object entries, int index) => ((C1.C1Zip.C1ZipEntryCollection) entries)[index];

		internal static object GetZipEntryFileName(object entry) => ((C1.C1Zip.C1ZipEntry) entry).FileName;

		/// <summary>
		/// Extract takes the same entry index as GetZipEntryByIndex and writes that entry to the
		/// destination path.
		/// </summary>
		internal static void ExtractZipEntry(object entries, int index, object destination) => ((C1.C1Zip.C1ZipEntryCollection) entries).Extract(index, (string) destination);

		/// <summary>
		/// Casts userName to string, and PublicData.LoadUserSets does all the loading. Nothing is
		/// returned.
		/// </summary>
		internal static void LoadUserSettings(object userName)
		{
			PublicData.LoadUserSets((string)userName);
		}

		internal static int GetZipEntryCount(object entries) => ((C1.C1Zip.C1ZipEntryCollection) entries).Count;

		/// <summary>
		/// Casts the object values to string in declaration order, with id, categoryid and
		/// category1id at the positions the target expects. Because almost every field is a string,
		/// reordering parameters here would swap contact fields without any compile error.
		/// </summary>
		internal static void AddContactRecord(int id, object value1, object value2, object value3, object value4, object value5, object value6, object value7, object value8, object value9, object value10, object value11, object value12, object value13, object value14, object value15, object value16, object value17, int categoryid, object value18, object value19, int category1id, object value20, object value21, object value22, object value23, object value24)
		{
			ContactsFrm.AddContactToLocalDB(id, (string)value1, (string)value2, (string)value3, (string)value4, (string)value5, (string)value6, (string)value7, (string)value8, (string)value9, (string)value10, (string)value11, (string)value12, (string)value13, (string)value14, (string)value15, (string)value16, (string)value17, categoryid, (string)value18, (string)value19, category1id, (string)value20, (string)value21, (string)value22, (string)value23, (string)value24);
		}

		/// <summary>
		/// Follows the same parameter layout as AddContactRecord but passes 23 string values, one
		/// fewer than the add path.
		/// </summary>
		internal static void UpdateContactRecord(int id, object value1, object value2, object value3, object value4, object value5, object value6, object value7, object value8, object value9, object value10, object value11, object value12, object value13, object value14, object value15, object value16, object value17, int categoryid, object value18, object value19, int category1id, object value20, object value21, object value22, object value23)
		{
			ContactsFrm.UpdteContactToLocalDB(id, (string)value1, (string)value2, (string)value3, (string)value4, (string)value5, (string)value6, (string)value7, (string)value8, (string)value9, (string)value10, (string)value11, (string)value12, (string)value13, (string)value14, (string)value15, (string)value16, (string)value17, categoryid, (string)value18, (string)value19, category1id, (string)value20, (string)value21, (string)value22, (string)value23);
		}

		internal static void DeleteContactRecord(int id)
		{
			ContactsFrm.DeleteContactToLocalDB(id);
		}

		/// <summary>
		/// Casts cid to string and returns the contact info unchanged as object.
		/// </summary>
		internal static object GetContactInfoByCid(object cid)
		{
			return ContactsFrm.ContactInfocid((string)cid);
		}

		/// <summary>
		/// Looks the contact up through ContactInfoid1, which takes the id as a string rather than
		/// the int that DeleteContactRecord uses.
		/// </summary>
		internal static object GetContactInfoById(object id)
		{
			return ContactsFrm.ContactInfoid1((string)id);
		}

		/// <summary>
		/// Hands the stream over as is. SaveDatesToLocalDB decides how far it reads and whether it
		/// closes the stream.
		/// </summary>
		internal static object SaveDatesFromStream(object stream)
		{
			return ContactsFrm.SaveDatesToLocalDB((Stream)stream);
		}

		/// <summary>
		/// long.Parse accepts values up to 9223372036854775807. One more throws OverflowException,
		/// and text such as "1.5" throws FormatException.
		/// </summary>
		internal static long ParseTickValue(object text) => long.Parse((string)text);

		/// <summary>
		/// Takes a tick count that is already numeric, such as one produced by ParseTickValue, and
		/// returns the result unchanged.
		/// </summary>
		internal static object UpdateLoadTickValue(long updatetimetick)
		{
			return ContactsFrm.UpdateLoadTick(updatetimetick);
		}

		/// <summary>
		/// Casts the five values to string in order and returns the insert result unchanged.
		/// </summary>
		internal static object InsertVisitRecords(object value1, object value2, object value3, object value4, object value5)
		{
			return MaliceVisitorFrm.InsertDatesToLocalDB((string)value1, (string)value2, (string)value3, (string)value4, (string)value5);
		}

		internal static void DeleteVisitorCid(object cid)
		{
			MaliceVisitorFrm.DeleteCid((string)cid);
		}

		internal static void DeleteVisitorIp(object ip)
		{
			MaliceVisitorFrm.DeleteIP((string)ip);
		}

		/// <summary>
		/// UrlEncodeUnicode writes characters outside ASCII as %u followed by four hex digits,
		/// which differs from the UTF-8 %XX escaping that UrlEncode produces.
		/// </summary>
		internal static object UrlEncodeText2(object text) => HttpUtility.UrlEncodeUnicode((string)text);

		/// <summary>
		/// Casts the three values to string in order and returns the send call's bool unchanged.
		/// </summary>
		internal static bool SendRobotReasonMessage(object value1, object value2, object value3)
		{
			return SendMsgToSwtServer.SendTuoGuanRobotReasonMsgToSwt((string)value1, (string)value2, (string)value3);
		}

		internal static bool SendRobotReceiveDataMessage(object value1, object value2, object value3)
		{
			return SendMsgToSwtServer.SendReceviceDataMsgToSwtForTuoGuanRobot((string)value1, (string)value2, (string)value3);
		}

		/// <summary>
		/// Returns the bar's current Value, which lies between its Minimum and Maximum.
		/// </summary>
		internal static int GetProgressBarValue(object progressBar) => ((ToolStripProgressBar) progressBar).Value;

		/// <summary>
		/// Check Cancelled, and GetAsyncError for a non-null exception, before using any result of
		/// the finished operation.
		/// </summary>
		internal static bool IsAsyncCancelled(object args) => ((AsyncCompletedEventArgs)args).Cancelled;

		internal static object GetAsyncError(object args) => ((AsyncCompletedEventArgs)args).Error;

		/// <summary>
		/// int.Parse throws OverflowException for text such as "2147483648" and
		/// ArgumentNullException for null.
		/// </summary>
		internal static int ParseIntValue(object text)
		{
			return int.Parse((string)text);
		}

		/// <summary>
		/// With SetChatTypeName, this fills in a ChatType passed as object. No range check is made
		/// on the id here.
		/// </summary>
		internal static void SetChatTypeId(object chatType, int value) => ((ChatType)chatType).ChatTypeID = value;

		internal static void SetChatTypeName(object chatType, object name) => ((ChatType)chatType).ChatTypeName = (string)name;

		/// <summary>
		/// Form.Close raises FormClosing, and a handler there can cancel it, so the form may still
		/// be open when this returns.
		/// </summary>
		internal static void CloseForm(object form) => ((Form) form).Close();

		/// <summary>
		/// Returns the result of Properties.Resources.LoadResource as object.
		/// </summary>
		internal static object GetResourceObject()
		{
			return Properties.Resources.LoadResource();
		}

		/// <summary>
		/// Each numbered ReadServiceValue method calls the ReadValue method with the same number,
		/// with no arguments, and returns its result unchanged as object.
		/// </summary>
		internal static object ReadServiceValue01()
		{
			return DataServices.ServiceReader.ReadValue01();
		}

		internal static object ReadServiceValue02()
		{
			return DataServices.ServiceReader.ReadValue02();
		}

		internal static object ReadServiceValue03()
		{
			return DataServices.ServiceReader.ReadValue03();
		}

		internal static object ReadServiceValue04()
		{
			return DataServices.ServiceReader.ReadValue04();
		}

		internal static object ReadServiceValue05()
		{
			return DataServices.ServiceReader.ReadValue05();
		}

		internal static object ReadServiceValue06()
		{
			return DataServices.ServiceReader.ReadValue06();
		}

		internal static object ReadServiceValue07()
		{
			return DataServices.ServiceReader.ReadValue07();
		}

		internal static object ReadServiceValue08()
		{
			return DataServices.ServiceReader.ReadValue08();
		}

		internal static object ReadServiceValue09()
		{
			return DataServices.ServiceReader.ReadValue09();
		}

		internal static object ReadServiceValue10()
		{
			return DataServices.ServiceReader.ReadValue10();
		}

		internal static object ReadServiceValue11()
		{
			return DataServices.ServiceReader.ReadValue11();
		}

		internal static object ReadServiceValue12()
		{
			return DataServices.ServiceReader.ReadValue12();
		}

		internal static object ReadServiceValue13()
		{
			return DataServices.ServiceReader.ReadValue13();
		}

		internal static object ReadServiceValue14()
		{
			return DataServices.ServiceReader.ReadValue14();
		}

		internal static object ReadServiceValue15()
		{
			return DataServices.ServiceReader.ReadValue15();
		}

		internal static object ReadServiceValue16()
		{
			return DataServices.ServiceReader.ReadValue16();
		}

		internal static object ReadServiceValue17()
		{
			return DataServices.ServiceReader.ReadValue17();
		}

		/// <summary>
		/// Unlike most helpers here, the three values are passed on without any cast, so any type
		/// checks happen inside InsertEntry. Its bool result is returned unchanged.
		/// </summary>
		internal static bool ForwardBooleanCheck(object value1, object value2, object value3)
		{
			return HistoryReports.ReportBuilder.InsertEntry(value1, value2, value3);
		}

		internal static object ReadServiceValue18()
		{
			return DataServices.ServiceReader.ReadValue18();
		}

		internal static object ReadServiceValue19()
		{
			return DataServices.ServiceReader.ReadValue19();
		}

		internal static object ReadServiceValue20()
		{
			return DataServices.ServiceReader.ReadValue20();
		}

		/// <summary>
		/// Casts the three values to string in order and returns the result of KYJManage.UpdateInfo
		/// as object.
		/// </summary>
		internal static object UpdateInfoRecord(object value1, object value2, object value3)
		{
			return KYJManage.UpdateInfo((string)value1, (string)value2, (string)value3);
		}

		internal static object ReadServiceValue21()
		{
			return DataServices.ServiceReader.ReadValue21();
		}

		internal static object ReadServiceValue22()
		{
			return DataServices.ServiceReader.ReadValue22();
		}

		internal static object ReadServiceValue23()
		{
			return DataServices.ServiceReader.ReadValue23();
		}

		internal static object ReadServiceValue24()
		{
			return DataServices.ServiceReader.ReadValue24();
		}

		internal static object ReadServiceValue25()
		{
			return DataServices.ServiceReader.ReadValue25();
		}

		internal static object ReadServiceValue26()
		{
			return DataServices.ServiceReader.ReadValue26();
		}

		internal static object ReadServiceValue27()
		{
			return DataServices.ServiceReader.ReadValue27();
		}

		internal static object ReadServiceValue28()
		{
			return DataServices.ServiceReader.ReadValue28();
		}

		internal static object ReadServiceValue29()
		{
			return DataServices.ServiceReader.ReadValue29();
		}

		internal static object ReadServiceValue30()
		{
			return DataServices.ServiceReader.ReadValue30();
		}

		internal static object ReadServiceValue31()
		{
			return DataServices.ServiceReader.ReadValue31();
		}

		internal static object ReadServiceValue32()
		{
			return DataServices.ServiceReader.ReadValue32();
		}

		internal static object ReadServiceValue33()
		{
			return DataServices.ServiceReader.ReadValue33();
		}

		internal static object ReadServiceValue34()
		{
			return DataServices.ServiceReader.ReadValue34();
		}

		internal static object ReadServiceValue35()
		{
			return DataServices.ServiceReader.ReadValue35();
		}

		internal static object ReadServiceValue36()
		{
			return DataServices.ServiceReader.ReadValue36();
		}

		internal static object ReadServiceValue37()
		{
			return DataServices.ServiceReader.ReadValue37();
		}

		internal static object ReadServiceValue38()
		{
			return DataServices.ServiceReader.ReadValue38();
		}

		internal static object ReadServiceValue39()
		{
			return DataServices.ServiceReader.ReadValue39();
		}

		internal static object ReadServiceValue40()
		{
			return DataServices.ServiceReader.ReadValue40();
		}

		internal static object ReadServiceValue41()
		{
			return DataServices.ServiceReader.ReadValue41();
		}

		internal static object ReadServiceValue42()
		{
			return DataServices.ServiceReader.ReadValue42();
		}

		/// <summary>
		/// Stores the profile text on the page. A null value gets past the string cast and is
		/// stored as null.
		/// </summary>
		internal static void SetWeiboProfileInfo(object page, object profileInfo) => ((UCClientInFoMainPage)page).WeiboProfileInfo = (string)profileInfo;

		internal static object ReadServiceValue43()
		{
			return DataServices.ServiceReader.ReadValue43();
		}

		internal static object ReadServiceValue44()
		{
			return DataServices.ServiceReader.ReadValue44();
		}

		internal static object ReadServiceValue45()
		{
			return DataServices.ServiceReader.ReadValue45();
		}

		internal static object ReadServiceValue46()
		{
			return DataServices.ServiceReader.ReadValue46();
		}

		internal static object ReadServiceValue47()
		{
			return DataServices.ServiceReader.ReadValue47();
		}

		/// <summary>
		/// This is the last numbered read, and like the others it returns whatever ReadValue48
		/// produces.
		/// </summary>
		internal static object ReadServiceValue48()
		{
			return DataServices.ServiceReader.ReadValue48();
		}
	}
}
