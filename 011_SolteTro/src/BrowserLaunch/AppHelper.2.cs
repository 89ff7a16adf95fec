using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SolteTro.LR;
using Zoos_Http;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
        public static string FindEncodingName(object a)
        {
            // Takes the first candidate encoding that IsSameValue accepts, so the order of
            // GetCandidateEncodings decides ties.
            Encoding encoding = null;
            List<Encoding> list = GetCandidateEncodings();
            using (List<Encoding>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Encoding current = enumerator.Current;
                    if (!IsSameValue(a, current))
                        continue;
                    encoding = current;
                    break;
                }
            }
            // If no candidate matches, the value falls back to ResolveValue and is never
            // URL-decoded here.
            if (encoding == null)
                return (string)ResolveValue(a);
            string text = (string)UrlDecodeText(a, encoding);
            // If the decoded text contains the marker string, the ResolveValue form is tried
            // instead. It is kept only if it is free of the marker; if both contain it, the
            // decoded text wins.
            if (!TextContains(text, ResolveString(353704)))
                return text;
            string text2 = (string)ResolveValue(a);
            if (TextContains(text2, ResolveString(353704)))
                return text;
            return text2;
        }

        private static string ComposeValue(object a)
        {
            // Decodes twice, first with one named encoding and then with another. Swapping the two
            // calls changes the result.
            string c = (string)UrlDecodeText(a, GetEncodingByName(ResolveString(353710)));
            c = (string)UrlDecodeText(c, GetEncodingByName(ResolveString(353688)));
            return c;
        }

        /// <summary>
        /// True only when decoding with b and encoding back with b reproduces the normalized input,
        /// so a lossy encoding fails this check.
        /// </summary>
        private static bool IsRoundTripEqual(object a, object b)
        {
            string text = (string)UrlDecodeText(NormalizeText(a), b);
            string text2 = (string)NormalizeText(UrlEncodeText(text, b));
            return AreStringsEqual(NormalizeText(a), text2);
        }

        /// <summary>
        /// All posted keys are added before GetUrl is called. The URL is built from the server
        /// base, a, the user data path and the site id, in that order.
        /// </summary>
        public static HttpHandler CreateSiteRequest(object a, Dictionary<string, string> b)
        {
            HttpHandler httpHandler = new HttpHandler();
            httpHandler.PostMode = 2;
            httpHandler.KeepAlive = true;
            foreach (string item in b.Keys)
            {
                httpHandler.AddPostKey(item, b[item]);
            }

            httpHandler.GetUrl(PublicData.Instance.serverurl + (string)a + ResolveUserDataPath() + Resources2.StringTable.GetString(47602) + PublicData.siteid + Resources2.StringTable.GetString(129204));
            return httpHandler;
        }

        /// <summary>
        /// Same as CreateSiteRequest except for the final string-table suffix on the URL.
        /// </summary>
        public static HttpHandler CreateSiteRequestExtended(object a, Dictionary<string, string> b)
        {
            HttpHandler httpHandler = new HttpHandler();
            httpHandler.PostMode = 2;
            httpHandler.KeepAlive = true;
            foreach (string item in b.Keys)
            {
                httpHandler.AddPostKey(item, b[item]);
            }

            httpHandler.GetUrl(PublicData.Instance.serverurl + (string)a + ResolveUserDataPath() + Resources2.StringTable.GetString(47602) + PublicData.siteid + Resources2.StringTable.GetString(221546));
            return httpHandler;
        }

        /// <summary>
        /// Builds a SQLite connection string around path a. The second FormatText argument depends
        /// on whether the drive's file-system name contains the marker text.
        /// </summary>
        public static string ReadFileText(object a)
        {
            string text = (string)ConcatThree(ResolveString(353724), a, ResolveString(353752));
            var fileInfo = new FileInfo((string)a);
            if (IndexOfText(GetFileSystemName(fileInfo), ResolveString(353784)) <= -1)
            {
                text = (string)FormatText(text, DecryptValue(ResolveString(353802), DefaultSuffix));
            }
            else
            {
                text = (string)FormatText(text, DefaultText);
            }

            return text;
        }

        /// <summary>
        /// Same as ReadFileText but with a different trailing part. Any exception is swallowed: the
        /// result is empty if it fails before the first assignment, otherwise it is the partly
        /// built string.
        /// </summary>
        public static string TryReadFileText(object a)
        {
            string result = "";
            try
            {
                result = (string)ConcatThree(ResolveString(353724), a, ResolveString(62464));
                var fileInfo = new FileInfo((string)a);
                if (IndexOfText(GetFileSystemName(fileInfo), ResolveString(353784)) <= -1)
                {
                    result = (string)FormatText(result, DecryptValue(ResolveString(353802), DefaultSuffix));
                }
                else
                {
                    result = (string)FormatText(result, DefaultText);
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Re-keys the database at a. c is the current password used to open it and b is the new
        /// one. Returns false on any failure, including a wrong current password.
        /// </summary>
        public static bool ExecuteSqliteCommand(object a, object b, object c)
        {
            try
            {
                // The history lock is held for the whole open, re-key and close sequence. The
                // finally below releases it on both success and failure.
                EnterHistoryLock();
                string text = (string)ConcatThree(ResolveString(353724), a, ResolveString(353752));
                text = (string)FormatText(text, c);
                var sQLiteConnection = new SQLiteConnection(text);
                try
                {
                    OpenConnection(sQLiteConnection);
                    ChangeDatabasePassword(sQLiteConnection, b);
                    CloseConnection(sQLiteConnection);
                }
                finally
                {
                    // The connection is disposed inside the lock, so no other history access can
                    // reach the file while it is still open.
                    if ((object)sQLiteConnection != null)
                    {
                        DisposeObject(sQLiteConnection);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                ExitHistoryLock();
            }
        }

        /// <summary>
        /// Opening and closing the connection is the test here: false means the path or password b
        /// could not open the database.
        /// </summary>
        public static bool TryOpenSqliteConnection(object a, object b)
        {
            try
            {
                EnterHistoryLock();
                string text = (string)ConcatThree(ResolveString(353724), a, ResolveString(353752));
                text = (string)FormatText(text, b);
                var sQLiteConnection = new SQLiteConnection(text);
                try
                {
                    OpenConnection(sQLiteConnection);
                    CloseConnection(sQLiteConnection);
                }
                finally
                {
                    if ((object)sQLiteConnection != null)
                    {
                        DisposeObject(sQLiteConnection);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                ExitHistoryLock();
            }
        }

        /// <summary>
        /// Text is hashed as UTF-8, so the same text always gives the same hex string whatever the
        /// system code page is.
        /// </summary>
        public static string ComputeHashString(object a)
        {
            byte[] array = (byte[])GetEncodedBytes(GetUtf8Encoding(), a);
            byte[] array2 = (byte[])ComputeHashBytes((HashAlgorithm)CreateCryptoAlgorithm(ResolveString(353870)), array);
            // Separator characters are removed from the hex output before the final normalization.
            return (string)NormalizeHashText(ReplaceText(BytesToHex(array2), ResolveString(91732), ""));
        }

        public static Font CreateConfiguredFont()
        {
            // FontName is computed only once and then reused, so later changes to culture or
            // installed fonts are not picked up.
            if (FontName == null)
            {
                // Installed family names are collected so each fallback font is chosen only if it
                // is actually present.
                FontFamily[] families = (FontFamily[])GetInstalledFontFamilies();
                string[] array = new string[families.Length];
                for (int num = 0; num < array.Length; num++)
                {
                    array[num] = (string)GetFontFamilyName(families[num]);
                }

                if (AreStringsEqual(GetCultureName(GetUiCulture()), ResolveString(0)))
                {
                    // In each culture branch, a font stored in the user's settings takes priority
                    // over the built-in fallbacks.
                    if (!IsTextEmpty(ReadSecondaryFont(GetUiCulture())))
                    {
                        FontName = ReadSecondaryFont(GetUiCulture());
                    }
                    else if (System.Array.IndexOf<string>(array, (string)ResolveString(103002)) != -1)
                    {
                        FontName = ResolveString(103002);
                    }
                    else if (System.Array.IndexOf<string>(array, (string)ResolveString(353880)) != -1)
                    {
                        FontName = ResolveString(353880);
                    }
                }
                else if (AreStringsEqual(GetCultureName(GetUiCulture()), ResolveString(127324)))
                {
                    if (!IsTextEmpty(ReadTertiaryFont(GetUiCulture())))
                    {
                        FontName = ReadTertiaryFont(GetUiCulture());
                    }
                    else if (System.Array.IndexOf<string>(array, (string)ResolveString(353888)) != -1)
                    {
                        FontName = ResolveString(353888);
                    }
                    else if (System.Array.IndexOf<string>(array, (string)ResolveString(353900)) != -1)
                    {
                        FontName = ResolveString(353900);
                    }
                }
                else if (AreStringsEqual(GetCultureName(GetUiCulture()), ResolveString(57524)))
                {
                    if (!IsTextEmpty(ReadQuaternaryFont(GetUiCulture())))
                    {
                        FontName = ReadQuaternaryFont(GetUiCulture());
                    }
                    else if (System.Array.IndexOf<string>(array, (string)ResolveString(353920)) != -1)
                    {
                        FontName = ResolveString(353920);
                    }
                }
                else if (AreStringsEqual(GetCultureName(GetUiCulture()), ResolveString(127336)))
                {
                    if (!IsTextEmpty(ReadSecondaryFont(GetUiCulture())))
                    {
                        FontName = ReadSecondaryFont(GetUiCulture());
                    }
                    else if (System.Array.IndexOf<string>(array, (string)ResolveString(353948)) != -1)
                    {
                        FontName = ResolveString(353948);
                    }
                }
                else if (AreStringsEqual(GetCultureName(GetUiCulture()), ResolveString(57546)))
                {
                    if (!IsTextEmpty(ReadPrimaryFont(GetUiCulture())))
                    {
                        FontName = ReadPrimaryFont(GetUiCulture());
                    }
                    else if (System.Array.IndexOf<string>(array, (string)ResolveString(353968)) != -1 || System.Array.IndexOf<string>(array, (string)ResolveString(353982)) != -1)
                    {
                        FontName = ResolveString(353968);
                    }
                }

                // Cultures not listed above, and cases where no fallback is installed, get the
                // default font.
                if (FontName == null)
                {
                    FontName = ResolveString(8582);
                }
            }

            try
            {
                // Returns null if the font cannot be created, so callers must handle a null Font.
                // The exception is only logged.
                return new Font((string)FontName, (float)ConvertToSingle(DefaultMultiplier));
            }
            catch (Exception ex)
            {
                WriteLog(ConcatTwo(ResolveString(353990), ((object)ex).ToString()));
                return null;
            }
        }

        public static string GetFixedText()
        {
            return (string)ResolveString(354016);
        }
    }
}
