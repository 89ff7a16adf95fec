/*
 * Static pass-through helpers on PublicData that mostly take object arguments, cast them to a
 * concrete type and make one framework or application call, so callers can chain them without
 * typed variables. Results flow from one helper into the next: GetSettings feeds the settings
 * getters and SaveSettings, NewDataRow or GetRows feed SetRowValue and AddRow, and an enumerator
 * from one helper is advanced by MoveNextItem and read by GetEnumeratorCurrent. The shared state
 * they reach is Settings.Default, Instance and the application services they forward to. Every
 * helper is marked NoInlining, so the JIT keeps each as a separate call, and in the casting
 * helpers a wrong argument type surfaces as InvalidCastException.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using SolteTro.LR.Dialog;

using System.Windows.Forms;
using System.Web;
using SolteTro.LR.Properties;
namespace SolteTro.LR
{
    public partial class PublicData
    {
        /// <summary>
        /// string.Concat(object, object) calls ToString on each argument and treats null as empty,
        /// so ConcatObjects(null, 5) yields "5". Unlike ConcatStrings, it accepts non-string
        /// arguments without a cast failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second)
        {
            return string.Concat(first, second);
        }

        /// <summary>
        /// The message is cast, not converted, so anything other than a string or null throws
        /// InvalidCastException here before the logger runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DebugLog(object message)
        {
            DebugLogger.debug((string)message);
        }
        /// <summary>
        /// Returns the typed table held by the operator data set. Callers pass it on to
        /// FindOperatorByName or AddOperatorRow, which cast to exactly that table type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOperatorName(object dataSet)
        {
            return ((LR.DS.OperatorDS)dataSet).Operatortb;
        }
        /// <summary>
        /// The filter uses DataTable expression syntax, e.g. "name = 'x'". The result is a
        /// DataRow[] that is empty, not null, when nothing matches, and a malformed expression
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectDataRows(object table, object filter)
        {
            return ((DataTable)table).Select((string)filter);
        }

        /// <summary>
        /// Both arguments must be strings or null, and a null part counts as empty, so
        /// ConcatStrings("a", null) gives "a". ConcatThreeStrings and ConcatFourStrings follow the
        /// same rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return (string)first + (string)second;
        }

        /// <summary>
        /// Settings.Default is one shared instance, so every settings getter and setter that
        /// receives this object reads or changes the same values. Changes stay in memory until
        /// SaveSettings is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettings()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChartStyle(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).Chart_Style;
        }

        /// <summary>
        /// The int comes straight from the settings property, with no range check applied here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransferTimeout(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).Transfer_Timeout;
        }

        /// <summary>
        /// The cast is to MarshalByValueComponent, the base of DataSet and DataTable, so those are
        /// accepted. Other IDisposable objects throw InvalidCastException here and go through
        /// DisposeObject instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object component)
        {
            ((System.ComponentModel.MarshalByValueComponent)component).Dispose();
        }

        /// <summary>
        /// GetHistoryCount and ClearHistory both cast to Dictionary&lt;string, HistoryItem&gt;
        /// exactly, so a dictionary of any other generic type fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHistoryCount(object history)
        {
            return ((Dictionary<string, HistoryItem>)history).Count;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearHistory(object history)
        {
            ((Dictionary<string, HistoryItem>)history).Clear();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FinalizeObject(object target)
        {
        }

        /// <summary>
        /// Returns the class's Instance member, giving static callers the shared object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PublicData GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Forwards the operator kind to CheckPurview and returns its long result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetOperatorPurview(SetOperatorFrm.operatorkind k)
        {
            return CheckPurview(k);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAutoDownloadHistory(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).autodownhistory;
        }
        /// <summary>
        /// With RemoveEmptyEntries, splitting "a,,b" on ',' gives ["a","b"]; with None it gives
        /// ["a","","b"]. SplitText below always behaves like None.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitWithOptions(object text, object separators, StringSplitOptions options)
        {
            return ((string)text).Split((char[])separators, options);
        }
        /// <summary>
        /// Plus signs and percent escapes are decoded, so "a%20b+c" becomes "a b c". A null input
        /// returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecode(object text)
        {
            return HttpUtility.UrlDecode((string)text);
        }
        /// <summary>
        /// Hands the raw value to CheckData.Check_Int and returns its result; the conversion rules
        /// live there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CheckInt(object value)
        {
            return CheckData.Check_Int(value);
        }

        /// <summary>
        /// ArrayList.Add returns the zero-based index where the item was stored, e.g. 0 for the
        /// first item. ListContains compares items with Equals by scanning the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object list, object item)
        {
            return ((ArrayList)list).Add(item);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCityRelocation(object dataSet)
        {
            return ((LR.DS.CityRelocationDS)dataSet).CityRelocation;
        }

      

        /// <summary>
        /// Typed Find methods look rows up by the table's primary key and return null when no row
        /// matches. Callers must test the result before reading values from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindCityRelocationByName(object table, object cityName)
        {
            return ((LR.DS.CityRelocationDS.CityRelocationDataTable)table).FindBycityname((string)cityName);
        }

        /// <summary>
        /// The column is addressed by name. An unknown name throws ArgumentException, and a value
        /// that cannot be stored in the column's type throws on assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object row, object column, object value)
        {
            ((DataRow)row)[(string)column] = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object column)
        {
            return ((DataRow)row)[(string)column];
        }

        /// <summary>
        /// The new row is detached: it carries the table's schema but is not in the table until
        /// AddRow puts it into the Rows collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewCityRelocationRow2(object table)
        {
            return ((LR.DS.CityRelocationDS.CityRelocationDataTable)table).NewCityRelocationRow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// Rows.Add throws if the row already belongs to this or another table. A row from
        /// NewDataRow or a typed New*Row call can therefore be added only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object list)
        {
            return ((ArrayList)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ListContains(object list, object item)
        {
            return ((ArrayList)list).Contains(item);
        }

        /// <summary>
        /// An Added row is removed at once. A loaded or previously accepted row is only marked
        /// Deleted and stays in Rows until AcceptChanges commits the deletion, and reading its
        /// current values in the meantime throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteRow(object row)
        {
            ((DataRow)row).Delete();
        }

        /// <summary>
        /// HasChanges reports pending added, modified or deleted rows. After AcceptDataSetChanges
        /// resets them all to Unchanged, this returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasDataSetChanges(object dataSet)
        {
            return ((DataSet)dataSet).HasChanges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptDataSetChanges(object dataSet)
        {
            ((DataSet)dataSet).AcceptChanges();
        }

        /// <summary>
        /// Forwards the flag unchanged to BrowserStartupHelper.HasSiteFlag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPermitted(Access.BrowserStartupHelper.PageFlags flag)
        {
            return Access.BrowserStartupHelper.HasSiteFlag(flag);
        }

        /// <summary>
        /// Only null or a zero-length string returns true; a string of spaces returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSessionCity(object dataSet)
        {
            return ((LR.DS.CityRelocationDS)dataSet).SessionCity;
        }

        /// <summary>
        /// Works for any InternalDataCollectionBase, such as the DataRowCollection from GetRows or
        /// the DataColumnCollection from GetColumns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSessionCityById(object table, object sessionId)
        {
            return ((LR.DS.CityRelocationDS.SessionCityDataTable)table).FindBysessionid((string)sessionId);
        }

        /// <summary>
        /// Returns -1 when the value is absent and 0 when the value is empty. The comparison
        /// argument decides case and culture, e.g. searching "ABC" for "b" with OrdinalIgnoreCase
        /// gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object text, object value, StringComparison comparison)
        {
            return ((string)text).IndexOf((string)value, comparison);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewSessionCityRow(object table)
        {
            return ((LR.DS.CityRelocationDS.SessionCityDataTable)table).NewSessionCityRow();
        }

        /// <summary>
        /// Removes the rows from every table but keeps tables, columns and keys, so the typed
        /// tables can be refilled right after.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDataSet(object dataSet)
        {
            ((DataSet)dataSet).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKind(object dataSet)
        {
            return ((LR.DS.ChatKindDS)dataSet).chatkindtb;
        }
        /// <summary>
        /// The id is the int key of the row; a null result means no row has that id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindChatKindById(object table, int id)
        {
            return ((LR.DS.ChatKindDS.chatkindtbDataTable)table).FindByid(id);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewChatKindRow(object table)
        {
            return ((LR.DS.ChatKindDS.chatkindtbDataTable)table).NewchatkindtbRow();
        }

        /// <summary>
        /// String == compares values ordinally, and two nulls count as equal. EqualStrings below
        /// returns the exact opposite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool NotEqualStrings(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Convert.ToString returns an empty string for null and the value's ToString result
        /// otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToStringValue(object value)
        {
            return Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return (string)first + (string)second + (string)third;
        }

        /// <summary>
        /// Removes every trailing run of the listed chars, so "a;;" with [';'] becomes "a";
        /// characters inside the string are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object text, object trimChars)
        {
            return ((string)text).TrimEnd((char[])trimChars);
        }

        /// <summary>
        /// Hands the raw value to CheckData.Check_String and returns its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckString(object value)
        {
            return CheckData.Check_String(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoginName(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).loginname;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        /// <summary>
        /// Lets a caller turn a type handle, e.g. typeof(string).TypeHandle, into the Type that
        /// AddColumn expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Adding a name already in the collection throws DuplicateNameException. The returned
        /// DataColumn can be fetched again later with GetColumnAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object columns, object name, Type type)
        {
            return ((DataColumnCollection)columns).Add((string)name, type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object columns, int index)
        {
            return ((DataColumnCollection)columns)[index];
        }

        /// <summary>
        /// Setting the key fails if existing rows hold duplicate or null values in the key columns.
        /// Find lookups on the rows depend on this key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPrimaryKey(object table, object keys)
        {
            ((DataTable)table).PrimaryKey = (DataColumn[])keys;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguage(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).lng;
        }

        /// <summary>
        /// Passes the value to BrowserStartupHelper.MapLabel and returns whatever that returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadCannValue(object value)
        {
            return Access.BrowserStartupHelper.MapLabel(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EqualStrings(object first, object second)
        {
            return (string)first == (string)second;
        }

        /// <summary>
        /// QueryValueOne through QueryValueFive each forward to the same-named member of
        /// ApiFacade.SessionProvider and return its result untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryValueOne()
        {
            return ApiFacade.SessionProvider.QueryValueOne();
        }

        /// <summary>
        /// Values fill the columns in order. Fewer values than columns leave the rest at their
        /// defaults, and more values than columns throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddRowValues(object rows, object values)
        {
            return ((DataRowCollection)rows).Add((object[])values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryValueTwo()
        {
            return ApiFacade.SessionProvider.QueryValueTwo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryValueThree()
        {
            return ApiFacade.SessionProvider.QueryValueThree();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryValueFour()
        {
            return ApiFacade.SessionProvider.QueryValueFour();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryValueFive()
        {
            return ApiFacade.SessionProvider.QueryValueFive();
        }

        /// <summary>
        /// Returns the result of Resources.GetResourceText unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceText()
        {
            return SolteTro.LR.Properties.Resources.GetResourceText();
        }

        /// <summary>
        /// Null elements count as empty, e.g. ["a", null, 3] gives "a3".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjectArray(object values)
        {
            return String.Concat((object[])values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindOperatorByName(object table, object name)
        {
            return ((LR.DS.OperatorDS.OperatortbDataTable)table).FindByOperator((string)name);
        }

        /// <summary>
        /// The typed AddOperatortbRow builds the row from the name and state, inserts it and
        /// returns it in one call, instead of NewDataRow followed by AddRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddOperatorRow(object table, object name, int state)
        {
            return ((LR.DS.OperatorDS.OperatortbDataTable)table).AddOperatortbRow((string)name, state);
        }

        /// <summary>
        /// The index is the zero-based column position; an out-of-range index throws
        /// IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValueAt(object row, int index)
        {
            return ((DataRow)row)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValueAt(object row, int index, object value)
        {
            ((DataRow)row)[index] = value;
        }

        /// <summary>
        /// Commits only this table's rows, while AcceptDataSetChanges commits every table in the
        /// data set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptTableChanges(object table)
        {
            ((DataTable)table).AcceptChanges();
        }

        /// <summary>
        /// Null text throws NullReferenceException here; IsNullOrEmpty is the helper that accepts
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }

        /// <summary>
        /// "abcdef" with start 2 and length 3 gives "cde". A start plus length past the end throws
        /// ArgumentOutOfRangeException, and SubstringFrom with start equal to the length returns
        /// "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object text, int start, int length)
        {
            return ((string)text).Substring(start, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int start)
        {
            return ((string)text).Substring(start);
        }

        /// <summary>
        /// Exactly three arguments feed {0}, {1} and {2}, so "{0}-{1}-{2}" with 1, 2, 3 gives
        /// "1-2-3". A {3} placeholder throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object first, object second, object third)
        {
            return string.Format((string)format, first, second, third);
        }

        /// <summary>
        /// Enumeration runs in three steps: get the enumerator, call MoveNextItem until it returns
        /// false, and read GetEnumeratorCurrent only after a true result. Changing the collection
        /// while iterating invalidates the enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInternalEnumerator(object collection)
        {
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeObjects(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// Returns the line break of the platform the program runs on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Accepts any IDisposable, including the readers and writers from OpenTextFile and
        /// CreateTextFile, which are closed by disposing them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }

        /// <summary>
        /// Returns the path of the given special folder, or an empty string when that folder does
        /// not exist on this machine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFolderPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }

        /// <summary>
        /// Forwards to ServiceLocator.RemoteService.GetHardwareInfo and returns its result
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHardwareInfo()
        {
            return ServiceLocator.RemoteService.GetHardwareInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return (string)first + (string)second + (string)third + (string)fourth;
        }

        /// <summary>
        /// False covers both a missing directory and a path that cannot be checked, such as null;
        /// no exception is raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        /// <summary>
        /// Creates every missing parent directory as well and returns a DirectoryInfo. An existing
        /// directory is not an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWebsiteId(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).websiteid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object values)
        {
            return String.Concat((string[])values);
        }

        /// <summary>
        /// As with DirectoryExists, a null or invalid path gives false instead of an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// With overwrite false, an existing destination throws IOException; with true, the
        /// existing file is replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyFile(object source, object destination, bool overwrite)
        {
            File.Copy((string)source, (string)destination, overwrite);
        }



        /// <summary>
        /// A missing file is not an error, but a missing parent directory throws
        /// DirectoryNotFoundException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object path)
        {
            File.Delete((string)path);
        }

        /// <summary>
        /// File.CreateText truncates an existing file and returns a UTF-8 StreamWriter. Lines go in
        /// through WriteLine2, and CloseWriter flushes and releases the file, so output can stay
        /// unwritten until it is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateTextFile(object path)
        {
            return File.CreateText((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCann(object dataSet)
        {
            return ((LR.DS.CannDS)dataSet).Cann;
        }

        /// <summary>
        /// Enumerates the typed table's rows; advance it with MoveNextItem and read each row with
        /// GetEnumeratorCurrent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCannEnumerator(object table)
        {
            return ((LR.DS.CannDS.CannDataTable)table).GetEnumerator();
        }

        /// <summary>
        /// Spaces become '+' and reserved characters become percent escapes, so "a b&amp;c" becomes
        /// "a+b%26c". UrlDecode reverses this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlEncode(object text)
        {
            return System.Web.HttpUtility.UrlEncode((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLine2(object writer, object line)
        {
            ((TextWriter)writer).WriteLine((string)line);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object writer)
        {
            ((TextWriter)writer).Flush();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object writer)
        {
            ((TextWriter)writer).Close();
        }

        /// <summary>
        /// Returns a UTF-8 StreamReader. ReadLine2 returns null once the end is reached, which ends
        /// a read loop before CloseReader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenTextFile(object path)
        {
            return File.OpenText((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewDataRow(object table)
        {
            return ((DataTable)table).NewRow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadLine2(object reader)
        {
            return ((TextReader)reader).ReadLine();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseReader(object reader)
        {
            ((TextReader)reader).Close();
        }

        /// <summary>
        /// Returns CheckData.DISKID as stored there. GetClientDiskId reads the ClientDISKID setting
        /// instead, which SetClientDiskId changes in memory and SaveSettings persists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDiskId()
        {
            return CheckData.DISKID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClientDiskId(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ClientDISKID;
        }

        /// <summary>
        /// Local time, so the result shifts with the machine's time zone and daylight saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientDiskId(object settings, object diskId)
        {
            ((SolteTro.LR.Properties.Settings)settings).ClientDISKID = (string)diskId;
        }

        /// <summary>
        /// Persists the current values through the settings provider; values set without this call
        /// are lost when the program exits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSettings(object settings)
        {
            ((System.Configuration.SettingsBase)settings).Save();
        }

        /// <summary>
        /// Returns a thread-safe wrapper around the given settings; the wrapper and the wrapped
        /// object share the same values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SynchronizedSettings(object settings)
        {
            return System.Configuration.SettingsBase.Synchronized((System.Configuration.SettingsBase)settings);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyValues(object settings)
        {
            return ((System.Configuration.SettingsBase)settings).PropertyValues;
        }

        /// <summary>
        /// Iterate this with MoveNextItem and GetEnumeratorCurrent, then pass each
        /// SettingsPropertyValue to GetPropertyValueItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyValueEnumerator(object values)
        {
            return ((System.Configuration.SettingsPropertyValueCollection)values).GetEnumerator();
        }

        /// <summary>
        /// PropertyValue returns the setting's deserialized value, e.g. a StringCollection that
        /// GetStringEnumerator can then walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyValueItem(object value)
        {
            return ((System.Configuration.SettingsPropertyValue)value).PropertyValue;
        }

        /// <summary>
        /// StringEnumerator does not implement IEnumerator, so it is advanced with MoveNextString
        /// and read with GetStringEnumeratorCurrent instead of the general helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringEnumerator(object collection)
        {
            return ((System.Collections.Specialized.StringCollection)collection).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringEnumeratorCurrent(object enumerator)
        {
            return ((System.Collections.Specialized.StringEnumerator)enumerator).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextString(object enumerator)
        {
            return ((System.Collections.Specialized.StringEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Returns the texts table of the given TextDS data set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTexts(object dataSet)
        {
            return ((TextDS)dataSet).texts;
        }
    }
}
