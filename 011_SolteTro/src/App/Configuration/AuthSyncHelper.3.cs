/*
 * Turns a JSON list of records into one formatted text block and merges it into the shared
 * LastError text across calls. FormatRecordForDate converts the source to a JObject and walks the
 * array stored under one key. It inserts a single day marker where the item times cross the given
 * date, then appends one text segment per item, with the layout chosen by the item's kind field
 * and mode field. After the loop it wraps the new text with one of two markers and puts it in
 * front of LastError, and RetryCount decides whether output from earlier calls is kept. The static
 * codeIndex map is built on first use and shared by every later call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace App.Configuration
{
    internal partial class AuthSyncHelper
    {
        /// <summary>
        /// Maps each of eight looked-up code strings to a case number 0..7 for the switch in the
        /// code-kind branch. It stays null until the first item of that kind arrives, then is built
        /// once and reused for the life of the process.
        /// </summary>
        private static Dictionary<string, int> codeIndex;

        /// <summary>
        /// Returns the updated LastError text, or an empty string if any step throws. NoInlining
        /// stops the JIT from inlining this method into its callers. The date decides where the day
        /// marker goes. The source must convert to a JObject whose record key holds an array of
        /// JSON objects, or a cast fails and the catch returns empty. The method reads and writes
        /// the shared RetryCount, IsEnabled and LastError, so overlapping calls would mix their
        /// updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatRecordForDate(object source, DateTime date)
        {
            // Collects every segment of this call; it stays empty when the array has no items or
            // no item has a kind handled below.
            string text = string.Empty;
            try
            {
                // A source that does not become a JObject fails this cast, and the catch at the
                // end returns an empty string.
                JObject root = (JObject)ToJObject(source);
                bool markerAdded = false;
                // The record token is passed through DecodeText and parsed again only to get a
                // count; the loop below iterates the token taken from root under the same key.
                string itemsJson = (string)DecodeText(GetToken(root, LookupString(382980)));
                JArray items = (JArray)ParseArray(itemsJson);
                // itemCount is used only by the marker step, to find the last item and to know
                // when no next item exists.
                int itemCount = GetCount(items);
                int index = 0;

                // The end of this method sets RetryCount to 1 after a pass over fewer than 100
                // items, and then the next call starts afresh with LastError cleared and IsEnabled
                // false. Any other value keeps the previous LastError so that new output is put in
                // front of it, and sets IsEnabled true.
                if (RetryCount == 1)
                {
                    LastError = string.Empty;
                    IsEnabled = false;
                }
                else
                {
                    IsEnabled = true;
                }

                // Each element is cast to JObject. A non-object element throws
                // InvalidCastException, and the catch then discards the whole call's output and
                // returns empty.
                foreach (JObject item in (IEnumerable<JToken>)GetToken(root, LookupString(382980)))
                {
                    // index is 1-based after this increment, so when it is used as a 0-based
                    // position in the marker step it addresses the item after the current one.
                    index++;
                    // isDetailed and mode come from the same field. Each branch tests mode against
                    // one looked-up value before it tests isDetailed, so isDetailed only matters
                    // when mode does not match.
                    bool isDetailed = TextEquals(GetToken(item, LookupString(500492)).ToString(), LookupString(14438));
                    string timeText = GetToken(item, LookupString(500516)).ToString();
                    string mode = GetToken(item, LookupString(500492)).ToString();

                    // Add the day marker once, where the records cross the requested date
                    if (GetLength(timeText) > 5 && !markerAdded)
                    {
                        // nextTime is the time of the following item. With itemCount 4, at the
                        // second item index is 2, so element [2] (the third item) is read. At the
                        // last item index equals itemCount, so the last element, the current item
                        // itself, is read.
                        DateTime nextTime = DateTime.MinValue;
                        if (index >= itemCount)
                            nextTime = ToDateTime(GetIndexed(GetIndexed(GetToken(root, LookupString(382980)), itemCount - 1), LookupString(500516)));
                        else
                            nextTime = ToDateTime(GetIndexed(GetIndexed(GetToken(root, LookupString(382980)), index), LookupString(500516)));
                        DateTime itemTime = ToDateTime(timeText);
                        // The marker goes in when IsOnOrAfter holds for this item's time and
                        // IsBefore holds for the next item's time against date. The index ==
                        // itemCount clause forces it at the last item when no earlier item
                        // matched. That happens only if the last time text is longer than five
                        // characters, because shorter texts skip this whole check.
                        if ((IsOnOrAfter(itemTime, date) && IsBefore(nextTime, date)) || index == itemCount)
                        {
                            string marker = (string)LookupString(500540);
                            text = (string)ConcatTwo(text, marker);
                            // Setting markerAdded skips the check for every later item, so at most
                            // one marker is added per call.
                            markerAdded = true;
                        }
                    }

                    // kind selects one of the branches below. An item whose kind matches none of
                    // them adds no text, but it still counts toward index and the 100-item
                    // threshold.
                    string kind = GetToken(item, LookupString(500628)).ToString();

                    // Two kind values share this layout. A mode match gives a dated line with the
                    // cleaned name. isDetailed gives unit, value, time and name across a line
                    // break. Otherwise the raw time, the detail field and the cleaned name are
                    // used.
                    if (TextEquals(kind, LookupString(152338)) || TextEquals(kind, LookupString(500648)))
                    {
                        string value = GetToken(item, LookupString(500666)).ToString();
                        string name = GetToken(item, LookupString(500690)).ToString();
                        string unit = GetToken(item, LookupString(500710)).ToString();
                        string detail = GetToken(item, LookupString(500732)).ToString();
                        if (TextEquals(mode, LookupString(47204)))
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(420118), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(420276), (string)CleanText(name), (string)LookupString(420446) });
                        }
                        else if (isDetailed)
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(424584), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(52724), timeText, (string)LookupString(424682), (string)CleanText(name), (string)LookupString(420446) });
                        }
                        else
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(423246), timeText, (string)LookupString(423352), detail, (string)LookupString(423370), (string)CleanText(name), (string)LookupString(420446) });
                        }
                    }
                    else if (TextEquals(kind, LookupString(419622)))
                    {
                        string name = GetToken(item, LookupString(500690)).ToString();
                        string subject = GetToken(item, LookupString(500754)).ToString();
                        // Only this branch passes remark through TransformText before inserting
                        // it.
                        string remark = (string)TransformText(GetToken(item, LookupString(500774)).ToString());
                        string result = GetToken(item, LookupString(500814)).ToString();
                        // Both forms use name, subject, remark and result. The second one starts
                        // with the raw time text and the field under key 500834, and the first
                        // starts with the formatted date.
                        if (TextEquals(mode, LookupString(47204)))
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(420118), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(420950), name, (string)LookupString(421344), subject, (string)LookupString(421502), remark, (string)LookupString(421618), result, (string)LookupString(421798) });
                        }
                        else
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(423246), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(423510), GetToken(item, LookupString(500834)).ToString(), (string)LookupString(423678), name, (string)LookupString(421344), subject, (string)LookupString(421502), remark, (string)LookupString(421618), result, (string)LookupString(421798) });
                        }
                    }
                    else if (TextEquals(kind, LookupString(268796)))
                    {
                        string value = GetToken(item, LookupString(500666)).ToString();
                        string name = GetToken(item, LookupString(500690)).ToString();
                        string unit = GetToken(item, LookupString(500710)).ToString();
                        string remark = GetToken(item, LookupString(500774)).ToString();
                        // Both forms give unit and value on a new line, then the formatted date
                        // and the remark. The looked-up fragments around the remark change
                        // depending on whether remark contains a looked-up substring.
                        if (StringContains(remark, LookupString(424998)))
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(424584), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(52724), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(425042), remark, (string)LookupString(425190) });
                        }
                        else
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(424584), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(52724), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(425282), remark, (string)LookupString(425656) });
                        }
                    }
                    else if (TextEquals(kind, LookupString(268834)))
                    {
                        string value = GetToken(item, LookupString(500666)).ToString();
                        string name = GetToken(item, LookupString(500690)).ToString();
                        string unit = GetToken(item, LookupString(500710)).ToString();
                        string remark = GetToken(item, LookupString(500774)).ToString();
                        // Same structure and same substring test as the previous branch; only the
                        // closing fragments differ.
                        if (StringContains(remark, LookupString(424998)))
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(424584), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(52724), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(425042), remark, (string)LookupString(427174) });
                        }
                        else
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(424584), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(52724), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(427266), remark, (string)LookupString(427640) });
                        }
                    }
                    else if (TextEquals(kind, LookupString(500860)))
                    {
                        string value = GetToken(item, LookupString(500666)).ToString();
                        string name = GetToken(item, LookupString(500690)).ToString();
                        string unit = GetToken(item, LookupString(500710)).ToString();
                        string remark = GetToken(item, LookupString(500774)).ToString();
                        // This kind has one layout, whatever the mode or isDetailed value.
                        text = (string)ConcatArray(new string[] { text, (string)LookupString(424584), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(52724), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(424830), remark, (string)LookupString(424960) });
                    }
                    else if (TextEquals(kind, LookupString(268758)))
                    {
                        string detail = GetToken(item, LookupString(500732)).ToString();
                        if (TextEquals(mode, LookupString(47204)))
                        {
                            // The mode form inserts the remark field twice, each time between its
                            // own fragments.
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(420118), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(420482), GetToken(item, LookupString(500774)).ToString(), (string)LookupString(420662), GetToken(item, LookupString(500774)).ToString(), (string)LookupString(420840) });
                        }
                        else if (isDetailed)
                        {
                            // The isDetailed form opens with its own fragment and puts the value
                            // field where the other forms put the detail field.
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(500880), timeText, (string)LookupString(423510), GetToken(item, LookupString(500666)).ToString(), (string)LookupString(500952), GetToken(item, LookupString(500774)).ToString(), (string)LookupString(425862), GetToken(item, LookupString(500774)).ToString(), (string)LookupString(420840) });
                        }
                        else
                        {
                            text = (string)ConcatArray(new string[] { text, (string)LookupString(423246), timeText, (string)LookupString(423510), detail, (string)LookupString(423526), GetToken(item, LookupString(500774)).ToString(), (string)LookupString(425862), GetToken(item, LookupString(500774)).ToString(), (string)LookupString(420840) });
                        }
                    }
                    else if (TextEquals(kind, LookupString(370352)))
                    {
                        // code chooses the layout through codeIndex. A code that is not in the map
                        // adds nothing for this item.
                        string code = GetToken(item, LookupString(501106)).ToString();
                        string unit = GetToken(item, LookupString(500710)).ToString();
                        string value = GetToken(item, LookupString(500666)).ToString();
                        string start = GetToken(item, LookupString(501132)).ToString();
                        string end = GetToken(item, LookupString(501158)).ToString();
                        if (code != null)
                        {
                            // Dictionary.Add throws on a duplicate key. If two of the eight
                            // looked-up strings were equal, this call would return empty and
                            // codeIndex would stay null, so every later item of this kind would
                            // throw in the same way.
                            if (codeIndex == null)
                            {
                                Dictionary<string, int> map = new Dictionary<string, int>(8);
                                map.Add((string)LookupString(309128), 0);
                                map.Add((string)LookupString(309144), 1);
                                map.Add((string)LookupString(501186), 2);
                                map.Add((string)LookupString(501208), 3);
                                map.Add((string)LookupString(501234), 4);
                                map.Add((string)LookupString(501246), 5);
                                map.Add((string)LookupString(501272), 6);
                                map.Add((string)LookupString(501286), 7);
                                codeIndex = map;
                            }
                            int codeKind;
                            // The lookup uses the default string comparer, which is ordinal and
                            // case-sensitive, so a code that differs only in case finds no entry.
                            if (codeIndex.TryGetValue(code, out codeKind))
                            {
                                switch (codeKind)
                                {
                                    // Cases 0 to 3 share the opening (time, unit, value) and the
                                    // closing start-to-end span. They differ in the fragment after
                                    // value, and case 0 has no line break before start.
                                    case 0:
                                        text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), timeText, (string)LookupString(427706), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(501298), start, (string)LookupString(422362), end, (string)LookupString(428038) });
                                        break;
                                    case 1:
                                        text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), timeText, (string)LookupString(427706), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(428076), (string)NewLineText(), (string)LookupString(422218), start, (string)LookupString(422362), end, (string)LookupString(428038) });
                                        break;
                                    case 2:
                                        text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), timeText, (string)LookupString(427706), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(428178), (string)NewLineText(), (string)LookupString(422218), start, (string)LookupString(422362), end, (string)LookupString(428038) });
                                        break;
                                    case 3:
                                        text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), timeText, (string)LookupString(427706), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(428276), (string)NewLineText(), (string)LookupString(422218), start, (string)LookupString(422362), end, (string)LookupString(428038) });
                                        break;
                                    case 4:
                                    // Codes 4 and 5 give the same text, with a closing fragment
                                    // different from cases 0 to 3.
                                    case 5:
                                        text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), timeText, (string)LookupString(427706), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(428378), (string)NewLineText(), (string)LookupString(422218), start, (string)LookupString(422362), end, (string)LookupString(428476) });
                                        break;
                                    case 6:
                                        {
                                            // Cases 6 and 7 pass name through DecodeText before
                                            // inserting it, unlike the other branches, which
                                            // insert the raw field.
                                            string name = (string)DecodeText(GetToken(item, LookupString(500690)).ToString());
                                            text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), timeText, (string)LookupString(427706), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(428638), (string)NewLineText(), (string)LookupString(422218), start, (string)LookupString(422362), end, (string)LookupString(428736), name, (string)LookupString(428762) });
                                        }
                                        break;
                                    case 7:
                                        {
                                            string name = (string)DecodeText(GetToken(item, LookupString(500690)).ToString());
                                            string remark = (string)DecodeText(GetToken(item, LookupString(500774)).ToString());
                                            text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), timeText, (string)LookupString(427706), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(428638), (string)NewLineText(), (string)LookupString(422218), start, (string)LookupString(422362), end, (string)LookupString(428736), name, (string)LookupString(428790) });
                                            // The remark part, with its own fragments on both
                                            // sides, is added only when the decoded remark is not
                                            // empty. The final closing fragment is added either
                                            // way.
                                            if (!IsNullOrEmptyText(remark))
                                                text = (string)ConcatFour(text, LookupString(428796), remark, LookupString(428820));
                                            text = (string)ConcatTwo(text, LookupString(428998));
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    else if (TextEquals(kind, LookupString(240316)))
                    {
                        // In every form of this branch, an empty tail selects the shorter layout
                        // and a non-empty tail selects the longer one, which adds the start-to-end
                        // span, the address and the tail.
                        string tail = GetToken(item, LookupString(501578)).ToString();
                        string header = GetToken(item, LookupString(501632)).ToString();
                        string comment = GetToken(item, LookupString(501656)).ToString();
                        string name = GetToken(item, LookupString(500690)).ToString();
                        string address = GetToken(item, LookupString(501682)).ToString();
                        string suffix = string.Empty;
                        // suffix stays empty unless flag starts with a looked-up prefix, so most
                        // layouts insert an empty string at that place.
                        string flag = GetToken(item, LookupString(138598)).ToString();
                        if (TextStartsWith(flag, LookupString(47176)))
                            suffix = (string)LookupString(501710);

                        if (TextEquals(mode, LookupString(47204)))
                        {
                            string unit = GetToken(item, LookupString(500710)).ToString();
                            string value = GetToken(item, LookupString(500666)).ToString();
                            string end = GetToken(item, LookupString(501158)).ToString();
                            string start = GetToken(item, LookupString(501132)).ToString();
                            if (IsNullOrEmptyText(tail))
                            {
                                text = (string)ConcatArray(new string[] { text, (string)LookupString(421896), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(421976), header, (string)LookupString(422120), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(501768), suffix, (string)LookupString(501804), name, (string)LookupString(501812), value, (string)LookupString(422762), comment, (string)LookupString(420446) });
                            }
                            else
                            {
                                // The mode form inserts the address unchanged. The other two forms
                                // pass it through FormatAddress first.
                                string addressText = address;
                                text = (string)ConcatArray(new string[] { text, (string)LookupString(421896), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(501900), header, (string)LookupString(422120), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(422924), (string)NewLineText(), (string)LookupString(422218), start, (string)LookupString(422362), end, (string)LookupString(502044), suffix, (string)LookupString(144768), addressText, (string)LookupString(429860), end, (string)LookupString(423180), tail, (string)LookupString(423208) });
                            }
                            // CleanText runs on the whole accumulated text, so segments from
                            // earlier items are cleaned again. This form applies it twice, and the
                            // other forms of this branch and the final branch apply it once.
                            text = (string)CleanText(text);
                            text = (string)CleanText(text);
                        }
                        else if (isDetailed)
                        {
                            string unit = GetToken(item, LookupString(500710)).ToString();
                            string value = GetToken(item, LookupString(500666)).ToString();
                            string end = GetToken(item, LookupString(501158)).ToString();
                            if (IsNullOrEmptyText(tail))
                            {
                                text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(502134), header, (string)LookupString(426154), (string)NewLineText(), (string)LookupString(502236), value, (string)LookupString(502294), suffix, (string)LookupString(144768), name, (string)LookupString(502326), end, (string)LookupString(422762), comment, (string)LookupString(420446) });
                            }
                            else
                            {
                                string addressText = (string)FormatAddress(address);
                                text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(424074), header, (string)LookupString(426154), (string)NewLineText(), (string)LookupString(502236), value, (string)LookupString(426642), (string)NewLineText(), (string)LookupString(502236), end, (string)LookupString(502110), suffix, (string)LookupString(144768), addressText, (string)LookupString(502418), end, (string)LookupString(423180), tail, (string)LookupString(423208) });
                            }
                            text = (string)CleanText(text);
                        }
                        else
                        {
                            string unit = GetToken(item, LookupString(500710)).ToString();
                            string value = GetToken(item, LookupString(500666)).ToString();
                            string end = GetToken(item, LookupString(501158)).ToString();
                            string start = GetToken(item, LookupString(501132)).ToString();
                            // summary appears only in this third form, after the value in both of
                            // its layouts.
                            string summary = GetToken(item, LookupString(500834)).ToString();
                            if (IsNullOrEmptyText(tail))
                            {
                                text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(424074), header, (string)LookupString(422120), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(424174), summary, (string)LookupString(502070), suffix, (string)LookupString(144768), name, (string)LookupString(429956), value, (string)LookupString(422762), comment, (string)LookupString(420446) });
                            }
                            else
                            {
                                string addressText = (string)FormatAddress(address);
                                text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), (string)FormatDate(timeText, LookupString(300222)), (string)LookupString(424074), header, (string)LookupString(422120), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(424174), summary, (string)LookupString(429696), (string)NewLineText(), (string)LookupString(422218), start, (string)LookupString(422362), end, (string)LookupString(502110), suffix, (string)LookupString(144768), addressText, (string)LookupString(429860), end, (string)LookupString(423180), tail, (string)LookupString(423208) });
                            }
                            text = (string)CleanText(text);
                        }
                    }
                    else if (TextEquals(kind, LookupString(309182)))
                    {
                        string unit = GetToken(item, LookupString(500710)).ToString();
                        string value = GetToken(item, LookupString(500666)).ToString();
                        string end = GetToken(item, LookupString(501158)).ToString();
                        string comment = GetToken(item, LookupString(501656)).ToString();
                        // This kind has one layout: time, then unit and value on a new line, then
                        // end and comment.
                        text = (string)ConcatArray(new string[] { text, (string)LookupString(424014), timeText, (string)LookupString(502510), (string)NewLineText(), (string)LookupString(422218), unit, (string)LookupString(422362), value, (string)LookupString(502700), end, (string)LookupString(422762), comment, (string)LookupString(420446) });
                        text = (string)CleanText(text);
                    }
                }

                // Both markers begin with the same fragment and line break and differ only in the
                // final fragment, so they can be told apart when read back.
                string openMarker = (string)ConcatThree(LookupString(502806), NewLineText(), LookupString(502918));
                string closeMarker = (string)ConcatThree(LookupString(502806), NewLineText(), LookupString(503116));
                // Each marker is replaced with empty text in LastError, so output kept from an
                // earlier call loses its old marker before the new one is put in front.
                LastError = ReplaceText(ReplaceText(LastError, openMarker, ""), closeMarker, "");
                // index equals the number of items walked. With 40 items, RetryCount becomes 1,
                // closeMarker is used, and the next call clears LastError. With 150 items,
                // RetryCount is left alone, openMarker is used, and the next call keeps this
                // output unless RetryCount is 1.
                if (index < 100) RetryCount = 1;
                string prefix = index >= 100 ? openMarker : closeMarker;
                // The result is prefix, then this call's text, then the earlier LastError, so the
                // newest output always comes first.
                LastError = ConcatThree(prefix, text, LastError);
            }
            catch
            {
                // Any exception returns an empty string and RetryCount is not updated. LastError
                // is then either unchanged or already cleared by the reset at the start of the
                // call.
                return string.Empty;
            }
            // The whole LastError is returned, including text kept from earlier calls, not only
            // the segments built in this call.
            return (string)LastError;
        }
    }
}
