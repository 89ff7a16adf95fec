/*
 * Rewrites links inside text, uploads a local file to a configured file server, prepares
 * directories, and formats byte sizes and dates. ApplyReplacementRules and DownloadFileInfo both
 * read SWT_NEWFILESERVER_HOST from GetPublicData(): that host decides which links are left alone
 * during rewriting and whether an upload reply counts as accepted. Patterns, format templates,
 * keys and unit labels all come from ResolveString with numeric keys. ApplyReplacementRules,
 * DownloadFileInfo and BuildLocationPath catch their own exceptions and return a default, while
 * CurrentValue, FormatByteSize and FormatDateTime let errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.CompilerServices;
using SolteTro.LR;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        /// <summary>
        /// Returns the input with matching tags rewritten. The input comes back unchanged when it
        /// is null or empty, when the gating checks fail, when no tag qualifies, or when any step
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ApplyReplacementRules(Object _xstr, bool cbacChangeFilePath)
        {
            string str;
            while (true)
            {
                try
                {
                    str = (String)_xstr;
                    if (!string.IsNullOrEmpty(str))
                    {
                        string httpStr;
                        // The normalized copy is used only for the gating checks. Matching and
                        // rewriting act on the raw str, so match indexes line up with the
                        // StringBuilder built from str.
                        httpStr = (string)NormalizeText(str);
                        string fileServerHost;
                        fileServerHost = ((PublicData)GetPublicData()).SWT_NEWFILESERVER_HOST;
                        // All four groups must hold: the text contains both required strings, no
                        // file server host is configured or the text does not already contain it,
                        // and the text contains none of the four excluded strings.
                        if ((httpStr.Contains((string)ResolveString(357212)) && httpStr.Contains((string)ResolveString(357508)))
                                && (string.IsNullOrEmpty(fileServerHost) || (!string.IsNullOrEmpty(fileServerHost) && !httpStr.Contains(fileServerHost)))
                                && (!httpStr.Contains((string)ResolveString(357522)) && !httpStr.Contains((string)ResolveString(357558)) && !httpStr.Contains((string)ResolveString(357578)))
                                && !httpStr.Contains((string)ResolveString(357610)))
                        {
                            string httpPattern;
                            httpPattern = (string)ResolveString(357644);
                            bool match;
                            // This whole-string test runs before any tags are collected, so text
                            // without a link skips the more costly tag scan.
                            match = Regex.IsMatch(str, httpPattern, RegexOptions.IgnoreCase);
                            if (match)
                            {
                                string nPattern;
                                nPattern = (string)ResolveString(357688);
                                MatchCollection nCollection;
                                // Each match's group 1 is treated as the candidate link. The
                                // match's Index and full Value mark the span that gets replaced.
                                nCollection = Regex.Matches(str, nPattern, RegexOptions.IgnoreCase);
                                if (nCollection == null || nCollection.Count == 0)
                                {
                                    // Leaving the loop here returns str, which still holds the
                                    // original input.
                                    break;
                                }
                                StringBuilder strBuilder;
                                strBuilder = new StringBuilder(str);
                                List<ReplacementInfo> replacementInfos;
                                replacementInfos = new List<ReplacementInfo>();
                                foreach (Match item in nCollection)
                                {
                                    if (!item.Success || item.Groups.Count <= 1)
                                    {
                                        continue;
                                    }
                                    string text;
                                    text = item.Groups[1].Value;
                                    if (string.IsNullOrEmpty(text))
                                    {
                                        continue;
                                    }
                                    bool match2;
                                    // A captured value must itself match the link pattern, or its
                                    // tag is kept as is.
                                    match2 = Regex.IsMatch(text, httpPattern, RegexOptions.IgnoreCase);
                                    if (!match2)
                                    {
                                        continue;
                                    }
                                    // The host comparison ignores case, so links already pointing
                                    // at the file server are never rewritten.
                                    if (!string.IsNullOrEmpty(fileServerHost) && text.IndexOf(fileServerHost, StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        continue;
                                    }
                                    string text2;
                                    // FormatText builds the new tag from a template and the
                                    // captured link. An empty result leaves that tag untouched.
                                    text2 = (string)FormatText(ResolveString(357780), text);
                                    if (string.IsNullOrEmpty(text2))
                                    {
                                        continue;
                                    }
                                    replacementInfos.Add(new ReplacementInfo
                                    {
                                        StartIndex = item.Index,
                                        OriginalTag = item.Value,
                                        NewTag = text2
                                    });
                                }
                                if (replacementInfos != null && replacementInfos.Count > 0)
                                {
                                    // Replacements run from last to first. Matches arrive in
                                    // ascending Index order, so editing a later span first keeps
                                    // earlier StartIndex values valid even when NewTag differs in
                                    // length. For example, with tags at 10 (length 20) and 50,
                                    // growing the first tag to 30 characters first would shift the
                                    // second one to 60.
                                    for (int i = replacementInfos.Count - 1; i >= 0; i--)
                                    {
                                        var r = replacementInfos[i];
                                        if (r != null && r.StartIndex > -1 && !string.IsNullOrEmpty(r.NewTag) && !string.IsNullOrEmpty(r.OriginalTag))
                                        {
                                            // Removing the original span and inserting at the same
                                            // index swaps OriginalTag for NewTag in place.
                                            strBuilder.Remove(r.StartIndex, r.OriginalTag.Length);
                                            strBuilder.Insert(r.StartIndex, r.NewTag);
                                        }
                                    }
                                }
                                string text4;
                                text4 = strBuilder.ToString();
                                if (!string.IsNullOrEmpty(text4))
                                {
                                    str = text4;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure discards partial work and returns the original input.
                    str = (String)_xstr;
                }
                break;
            }
            return str;
        }

        /// <summary>
        /// Uploads the file at _zthPath and returns four strings: [0] the chosen result, [1] the
        /// file name, [2] the renamed-form result, [3] the raw accepted reply. When the file is
        /// missing, or the upload throws before the array is filled, every element stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] DownloadFileInfo(int type, Object _zthPath, Object _file, bool cbAutoRename)
        {
            string[] retArr;
            while (true)
            {
                // A fresh array is built on each call, so a failed call never returns values from
                // an earlier one.
                retArr = new string[4];
                string zthPath;
                // The two settings values are passed into the request URL. For type 1, their
                // combination plus the file name is also used as a local copy target.
                zthPath = (String)GetZthPath(GetUploadSettings());
                string thanPath;
                thanPath = (String)GetThanPath(GetUploadSettings());
                try
                {
                    if (FileExists(_zthPath))
                    {
                        FileInfo fileInfo;
                        fileInfo = new FileInfo((string)_zthPath);
                        Zoos_Http.HttpHandler httpHandler;
                        httpHandler = new Zoos_Http.HttpHandler();
                        httpHandler.NetType = 2;
                        httpHandler.IsUpload = true;
                        httpHandler.AddPara((string)ResolveString(358140), _zthPath);
                        string text;
                        // The request URL is the configured host followed by a resolved template
                        // filled with six values: zthPath, the file's directory, its name, type,
                        // thanPath and the name again.
                        text = httpHandler.GetStr(((PublicData)GetPublicData()).SWT_NEWFILESERVER_HOST + string.Format((string)ResolveString(358154), new object[]
                        {
                            zthPath, fileInfo.Directory, fileInfo.Name, type, thanPath, fileInfo.Name
                        }));
                        // Throwing here jumps to the outer catch, which logs the error and returns
                        // the array with every element null.
                        if (httpHandler.HasError)
                        {
                            throw new Exception(httpHandler.ErrorMsg);
                        }
                        // A reply counts as accepted only when it contains the file server host. A
                        // rejected reply is logged, but the array is still filled below with the
                        // raw reply in element 0.
                        if (!TextContains(text, ((PublicData)GetPublicData()).SWT_NEWFILESERVER_HOST))
                        {
                            DoLog((string)ResolveString(358464) + text);
                        }
                        else
                        {
                            // For type 1 with an accepted reply, the file is copied into the local
                            // folder only if no file exists at that target yet. The overwrite flag
                            // therefore matters only if a file appears between the check and the
                            // copy.
                            if (type == 1 && !FileExists(Path.Combine(zthPath, thanPath) + fileInfo.Name))
                            {
                                File.Copy((String)_zthPath, Path.Combine(zthPath, thanPath) + fileInfo.Name, true);
                            }
                        }
                        string text2;
                        text2 = string.Empty;
                        string text3;
                        text3 = string.Empty;
                        string text4;
                        text4 = string.Empty;
                        try
                        {
                            // The raw reply is the default result. Only type 0 can replace it.
                            text2 = text;
                            if (type == 0)
                            {
                                if (!string.IsNullOrEmpty(text) && TextContains(text, ((PublicData)GetPublicData()).SWT_NEWFILESERVER_HOST))
                                {
                                    text4 = text;
                                    string text5;
                                    text5 = (string)NormalizeText(text);
                                    string text6;
                                    text6 = string.Empty;
                                    // A field is pulled from the normalized reply. If it equals
                                    // the resolved value, text3 becomes the reply itself when a
                                    // marker is present, or else a FormatText wrapping of the
                                    // reply.
                                    if (text5.Contains((string)ResolveString(356318)))
                                    {
                                        text6 = (string)ExtractValue(text5, ResolveString(356328));
                                    }
                                    if (!string.IsNullOrEmpty(text6) && AreStringsEqual(text6, ResolveString(10860)))
                                    {
                                        if (text5.Contains((string)ResolveString(356572)))
                                        {
                                            text3 = text;
                                        }
                                        else
                                        {
                                            text3 = (string)FormatText(ResolveString(356588), text);
                                        }
                                    }
                                }
                                // With cbAutoRename the renamed form (text3) is preferred,
                                // otherwise the accepted reply (text4). Either way, an empty
                                // choice falls back to the raw reply.
                                if (cbAutoRename)
                                {
                                    if (!string.IsNullOrEmpty(text3))
                                    {
                                        text2 = text3;
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(text4))
                                    {
                                        text2 = text4;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        // The inner catch swallows parsing errors, so the array is still filled
                        // with whatever values were set before the failure.
                        retArr[0] = text2;
                        retArr[1] = fileInfo.Name;
                        retArr[2] = text3;
                        retArr[3] = text4;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged with its full text after a resolved prefix, and the
                    // caller gets the unfilled array.
                    DoLog(string.Concat(ResolveString(358532), ex));
                }
                break;
            }
            return retArr;
        }

        /// <summary>
        /// Joins the base path, the file name, a separator string, the location path and a suffix
        /// by plain concatenation, then creates that directory if it is missing. It returns an
        /// empty string if building the path throws, and still returns the path if only the
        /// directory creation fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildLocationPath(Object _fileName, Object _locationFilePath)
        {
            string resultInfo;
            while (true)
            {
                resultInfo = string.Empty;
                try
                {
                    resultInfo = string.Concat(new string[]
                    {
                        (String)GetBasePath(), (String)_fileName, (string)ResolveString(358614), (String)_locationFilePath, (string)ResolveString(25310)
                    });
                    if (!DirectoryExists(resultInfo))
                    {
                        Directory.CreateDirectory(resultInfo);
                    }
                }
                catch
                {
                }
                break;
            }
            return resultInfo;
        }

        /// <summary>
        /// Returns the latest-update folder after making sure it exists. There is no catch, so
        /// directory creation errors reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CurrentValue()
        {
            string locationNewFilePath;
            while (true)
            {
                locationNewFilePath = (string)GetLatestUpdateFilePath();
                if (!DirectoryExists(locationNewFilePath))
                {
                    Directory.CreateDirectory(locationNewFilePath);
                }
                break;
            }
            return locationNewFilePath;
        }

        /// <summary>
        /// Divides by 1024 until the value drops below 1024, counting the steps to pick one of six
        /// unit labels. For example, 1536 becomes 1.5 with index 1, and 5,242,880 becomes 5 with
        /// index 2. Zero, negative values and anything under 1024 keep index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatByteSize(double bytes)
        {
            double num;
            while (true)
            {
                num = 1024.0;
                string[] array;
                array = new string[6]
                {
                    (string)ResolveString(358632),
                    (string)ResolveString(358638),
                    (string)ResolveString(358646),
                    (string)ResolveString(358654),
                    (string)ResolveString(358662),
                    (string)ResolveString(358670)
                };
                int num2;
                num2 = 0;
                while (bytes >= num)
                {
                    bytes /= num;
                    num2++;
                }
                string result;
                // The number uses the default double-to-string conversion of the current culture,
                // so the decimal separator can vary by machine.
                result = Convert.ToDouble(bytes) + array[num2];
                return result;
            }
        }

        /// <summary>
        /// Maps each format choice to a resolved pattern string. DateTime and any value not listed
        /// share the same default pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatDateTime(DateTime dt, CommonEnum.EnumDateTimeFormat formatType)
        {
            string tempFormat;
            while (true)
            {
                switch (formatType)
                {
                    case CommonEnum.EnumDateTimeFormat.MonthAndDayAndTime:
                        tempFormat = (string)ResolveString(358764);
                        break;
                    case CommonEnum.EnumDateTimeFormat.Time:
                        tempFormat = (string)ResolveString(358744);
                        break;
                    case CommonEnum.EnumDateTimeFormat.ShortDate:
                        tempFormat = (string)ResolveString(358810);
                        break;
                    case CommonEnum.EnumDateTimeFormat.DateTimeXie:
                        tempFormat = (string)ResolveString(358702);
                        break;
                    case CommonEnum.EnumDateTimeFormat.ShortTime:
                        tempFormat = (string)ResolveString(358796);
                        break;
                    case CommonEnum.EnumDateTimeFormat.MonthAndDayAndTimeNoSecond:
                        tempFormat = (string)ResolveString(89210);
                        break;
                    case CommonEnum.EnumDateTimeFormat.Date:
                        tempFormat = (string)ResolveString(147160);
                        break;
                    case CommonEnum.EnumDateTimeFormat.DateXie:
                        tempFormat = (string)ResolveString(358678);
                        break;
                    case CommonEnum.EnumDateTimeFormat.DateTime:
                    default:
                        tempFormat = (string)ResolveString(32124);
                        break;
                }
                // The shared format provider supplies the culture data, so output does not follow
                // the current thread culture.
                return dt.ToString(tempFormat, ProtocalHelper.DatetimeFormatInfo);
            }
        }
    }
}
