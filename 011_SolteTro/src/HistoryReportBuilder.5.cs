internal partial class HistoryReportBuilder {
    /// <summary>
    /// ReadStoredValueOne through ReadStoredValueFourteen each forward to one parameterless static
    /// call on ServiceLocator and hand back its result typed as object, so callers must cast it
    /// themselves; the NoInlining attribute, used on every helper here, stops the JIT from folding
    /// a body into its caller, so each use stays a real call through this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueOne() {
        return ServiceLocator.eX0Sl8fUmN();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueTwo() {
        return ServiceLocator.EQ4uwXsxP9();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueThree() {
        return ServiceLocator.Y6ySjjuvYB();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueFour() {
        return ServiceLocator.ylCucDER2X();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueFive() {
        return ServiceLocator.GoZSejGy5h();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueSix() {
        return ServiceLocator.TFQuUyR1sS();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueSeven() {
        return ServiceLocator.ENjSi2bfZc();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueEight() {
        return ServiceLocator.cXfuyrCRJ4();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueNine() {
        return ServiceLocator.FxqujaFhjJ();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueTen() {
        return ServiceLocator.EE5uh7apU2();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueEleven() {
        return ServiceLocator.E3PulGPv1U();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueTwelve() {
        return ServiceLocator.odTSdryd6c();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueThirteen() {
        return ServiceLocator.miwSTFnrJd();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredValueFourteen() {
        return ServiceLocator.U9NumAxLs4();
    }

    /// <summary>
    /// Both arguments are cast to string, so any other type throws InvalidCastException;
    /// string.Compare with two strings compares by current culture, treats null as less than any
    /// string and two nulls as equal, and returns negative, zero or positive, e.g. "a" against "b"
    /// gives a negative number.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int CompareStrings(object first, object second) {
        return string.Compare((string)first, (string)second);
    }

    /// <summary>
    /// The first argument must be a Regex instance; Matches only scans the input lazily, and a null
    /// input throws ArgumentNullException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object MatchRegex(object regex, object input) => ((System.Text.RegularExpressions.Regex)regex).Matches((string)input);

    /// <summary>
    /// Reading Count forces the whole input to be scanned, so it costs a full pass even when only
    /// the first match is needed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetMatchCount(object matches) => ((System.Text.RegularExpressions.MatchCollection)matches).Count;

    /// <summary>
    /// Valid indexes run from 0 to Count - 1, as given by GetMatchCount; anything outside that
    /// range throws ArgumentOutOfRangeException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetMatchAt(object matches, int index) => ((System.Text.RegularExpressions.MatchCollection)matches)[index];

    /// <summary>
    /// Match and Group both derive from Capture, so the objects from GetMatchAt, or any group of
    /// them, can be passed here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetCaptureValue(object capture) => ((System.Text.RegularExpressions.Capture)capture).Value;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetStringLength(object text) => ((string)text).Length;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetBuilderLength(object builder) => ((System.Text.StringBuilder)builder).Length;

    /// <summary>
    /// Hashtable.Contains is the same test as ContainsKey; a null key throws ArgumentNullException
    /// rather than returning false.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool HashtableContainsKey(object table, object key) => ((System.Collections.Hashtable)table).Contains(key);

    /// <summary>
    /// The Hashtable indexer returns null for a missing key, so a null result cannot tell a missing
    /// key from a stored null; call HashtableContainsKey first when that matters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetHashtableItem(object table, object key) => ((System.Collections.Hashtable)table)[key];

    /// <summary>
    /// With separator ',' the text "a,,b" splits into "a", "" and "b" under
    /// StringSplitOptions.None, but into just "a" and "b" under RemoveEmptyEntries.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SplitByCharsWithOptions(object text, object separators, System.StringSplitOptions options) => ((string)text).Split((char[])separators, options);

    /// <summary>
    /// Every call yields a new random GUID, so the result must be kept if the same identifier is
    /// needed again.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static System.Guid CreateGuid() {
        return System.Guid.NewGuid();
    }

    /// <summary>
    /// The static Regex.Replace parses the pattern on each call, subject to the Regex static cache;
    /// the replacement may use substitutions such as $1, and an invalid pattern throws
    /// ArgumentException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReplaceByPattern(object input, object pattern, object replacement) {
        return System.Text.RegularExpressions.Regex.Replace((string)input, (string)pattern, (string)replacement);
    }

    /// <summary>
    /// Each whole separator string counts as one delimiter, unlike SplitByCharsWithOptions, where
    /// each single character splits on its own.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SplitByStringsWithOptions(object text, object separators, System.StringSplitOptions options) => ((string)text).Split((string[])separators, options);

    /// <summary>
    /// StringBuilder.Append returns the same builder it was called on, so the result can be passed
    /// straight into the next AppendText or RemoveFromBuilder call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object AppendText(object builder, object text) => ((System.Text.StringBuilder)builder).Append((string)text);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadStoredText() {
        return KindProvider.CesgGthNgae();
    }

    /// <summary>
    /// startIndex plus length must not exceed the builder's Length, otherwise
    /// ArgumentOutOfRangeException is thrown; e.g. with GetBuilderLength giving 10, removing a
    /// trailing character is RemoveFromBuilder(builder, 9, 1).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object RemoveFromBuilder(object builder, int startIndex, int length) => ((System.Text.StringBuilder)builder).Remove(startIndex, length);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object TrimText(object text) => ((string)text).Trim();

    /// <summary>
    /// Every leading character found in the set is removed, not just one; with '-' the text "--a-"
    /// becomes "a-", and a null or empty set trims whitespace instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object TrimStartChars(object text, object trimChars) => ((string)text).TrimStart((char[])trimChars);

    /// <summary>
    /// Mirrors TrimStartChars at the other end, so "--a-" with '-' becomes "--a".
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object TrimEndChars(object text, object trimChars) => ((string)text).TrimEnd((char[])trimChars);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetVidCid(object historyData) => ((SolteTro.LR.DS.HistoryDS)historyData).Vid_cid;

    /// <summary>
    /// AcceptChanges marks added and modified rows as unchanged and drops deleted rows for good, so
    /// any adapter update after this sees no pending changes in the table.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void AcceptTableChanges(object table) => ((System.Data.DataTable)table).AcceptChanges();

    /// <summary>
    /// InternalDataCollectionBase is the base of DataRowCollection and DataColumnCollection, so
    /// rows or columns of a table can be walked with this enumerator, MoveNextEnumerator and
    /// GetEnumeratorCurrent.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetCollectionEnumerator(object collection) => ((System.Data.InternalDataCollectionBase)collection).GetEnumerator();

    /// <summary>
    /// Current only holds an element after MoveNextEnumerator has returned true, so the call order
    /// is enumerator, then MoveNext, then Current.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetEnumeratorCurrent(object enumerator) => ((System.Collections.IEnumerator)enumerator).Current;

    /// <summary>
    /// The comparison is explicit, so with StringComparison.OrdinalIgnoreCase the text "Chat:1"
    /// starts with "chat" while Ordinal says it does not.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool StartsWithComparison(object text, object prefix, System.StringComparison comparison) => ((string)text).StartsWith((string)prefix, comparison);

    /// <summary>
    /// Without split options, empty pieces are kept, so adjacent or trailing separators produce
    /// empty strings in the array.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object SplitByCharArray(object text, object separators) => ((string)text).Split((char[])separators);

    /// <summary>
    /// string.Equals here is ordinal and case sensitive; a null second argument returns false,
    /// while a null first argument throws NullReferenceException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool TextEquals(object text, object other) => ((string)text).Equals((string)other);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static System.DateTime ToLocalDateTime(System.DateTime t) {
        return SolteTro.CheckData.local_DateTime(t);
    }

    /// <summary>
    /// The four object arguments are cast to string and passed on in order, with audioType before
    /// time; BuildServiceAudioHtml takes time before audioType, so calls to the two must not be
    /// copied across unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object BuildVisitorAudioHtml(object first, object second, object third, SolteTro.LR.CommonEnum.CommonEnum.AudioType audioType, System.DateTime time, object fourth, bool isPopStyle, bool forImportHtml) {
        return SolteTro.CheckData.MakeVisitorAudioHtml((string)first, (string)second, (string)third, audioType, time, (string)fourth, isPopStyle, forImportHtml);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object BuildServiceAudioHtml(object first, object second, System.DateTime time, SolteTro.LR.CommonEnum.CommonEnum.AudioType audioType, bool isPopStyle) {
        return SolteTro.CheckData.MakeServiceAudioHtml((string)first, (string)second, time, audioType, isPopStyle);
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ReadDefaultText() {
        return KindProvider.h0tgSHXXmAX();
    }

    /// <summary>
    /// MoveNext returns false once it passes the last element, which is what ends a loop that reads
    /// GetEnumeratorCurrent after each true result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool MoveNextEnumerator(object enumerator) => ((System.Collections.IEnumerator)enumerator).MoveNext();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetChatAllTable(object viewData) => ((SolteTro.LR.DS.ViewDS)viewData).Chat_ALL;

    /// <summary>
    /// The column index must be below the table's column count, as given by GetTableColumns and
    /// GetCollectionCount; a value that cannot be converted to the column's DataType throws
    /// ArgumentException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetRowValue(object row, int columnIndex, object value) => ((System.Data.DataRow)row)[columnIndex] = value;

    /// <summary>
    /// DataColumnCollection derives from InternalDataCollectionBase, so this result can go straight
    /// into GetCollectionCount or GetCollectionEnumerator.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetTableColumns(object table) => ((System.Data.DataTable)table).Columns;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetCollectionCount(object collection) => ((System.Data.InternalDataCollectionBase)collection).Count;
}
