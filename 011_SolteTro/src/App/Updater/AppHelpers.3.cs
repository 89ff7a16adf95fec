using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using ICSharpCode.SharpZipLib.Zip;

namespace App.Updater
{
    internal partial class AppHelpers
    {
        /// <summary>
        /// 根据当前输入语言设置控件的输入法模式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyState(object control) {
            try {
                // The current input language is looked up again for each comparison. The first
                // match decides the mode, and no match leaves the control unchanged.
                if (StringEquals(GetLanguageName(GetCurrentInputLanguage()), GetLocalizedString(37712))) {
                    SetImeMode(control, ImeMode.OnHalf);
                }
                else if (StringEquals(GetLanguageName(GetCurrentInputLanguage()), GetLocalizedString(88618))) {
                    SetImeMode(control, ImeMode.Hiragana);
                }
                else if (StringEquals(GetLanguageName(GetCurrentInputLanguage()), GetLocalizedString(155978))) {
                    SetImeMode(control, ImeMode.Hangul);
                }
                else if (StringEquals(GetLanguageName(GetCurrentInputLanguage()), GetLocalizedString(90664))) {
                    SetImeMode(control, ImeMode.OnHalf);
                }
            }
            catch {
                // The same language lookup is retried here. Half-width katakana is set only when
                // the name matches the first or the fourth comparison string.
                bool msg = (!StringEquals(GetLanguageName(GetCurrentInputLanguage()), GetLocalizedString(37712)))
                        && (!StringEquals(GetLanguageName(GetCurrentInputLanguage()), GetLocalizedString(90664)));
                if (!msg) {
                    SetImeMode(control, ImeMode.KatakanaHalf);
                }
            }
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHalfWidth(object text)
        {
            // A new array is converted and returned, so the caller's input is left as it was.
            char[] arrChr = (char[])ToCharArray(text);
            for (int i = 0; i < arrChr.Length; i++)
            {
                // 12288 is the ideographic space and 12290 the ideographic full stop. Neither lies
                // in the offset range below, so each is mapped on its own.
                if (arrChr[i] == (char)12288)
                {
                    arrChr[i] = ' ';
                }
                else if (arrChr[i] == (char)12290)
                {
                    arrChr[i] = '.';
                }
                else if (arrChr[i] > (char)65280 && arrChr[i] < (char)65375)
                {
                    // Full-width ASCII forms 65281 to 65374 sit exactly 65248 above their ASCII
                    // counterparts. For example, 65313 minus 65248 gives 65, which is 'A'. The
                    // bounds are exclusive, so 65280 and 65375 are left unchanged.
                    arrChr[i] = (char)(arrChr[i] - 65248);
                }
            }
            return new string(arrChr);
        }

        /// <summary>
        /// 保存版本信息并在随机延时后启动后台任务
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteConfigAndSchedule(object version, object source, object flag, object info)
        {
            try {
                var path = (string)CombinePath(GetStartupPath(), GetLocalizedString(830858));
                bool msg1 = (!DirectoryExists(path));
                if (msg1)
                {
                    CreateDirectory(path);
                }
                // This continues only when the offered version is numerically higher than the
                // running product version. Both strings have the same separator removed before the
                // number conversion.
                if (!(ToNumber(ReplaceText(GetProductVersion(), GetLocalizedString(12822), "")) <
                      ToNumber(ReplaceText(version, GetLocalizedString(12822), ""))))
                {
                    return;
                }
                var tempPath = (string)CombinePath(path, GetLocalizedString(855910));
                if (FileExists(tempPath))
                {
                    var doc = new XmlDocument();
                    try {
                        LoadXmlFile(doc, tempPath);
                    }
                    catch {
                        // An unreadable record is removed and nothing is scheduled on this call.
                        // The next call then finds no file and writes a fresh one.
                        DeleteFile(tempPath);
                        return;
                    }
                    var savedVersion = (string)GetNodeValue(GetDocumentElement(doc), GetLocalizedString(830918));
                    var savedSource = (string)GetNodeValue(GetDocumentElement(doc), GetLocalizedString(805178));
                    var savedFlag = (string)GetNodeValue(GetDocumentElement(doc), GetLocalizedString(156164));
                    // When the saved version, source and flag all match the new values, the record
                    // is left as it is and no second launch is scheduled.
                    if (CompareText(savedVersion, version) == 0
                        && CompareText(savedSource, source) == 0
                        && CompareText(savedFlag, flag) == 0)
                    {
                        return;
                    }
                }
                var doc1 = new XmlDocument();
                var nav = (XPathNavigator)CreateNavigator(doc1);
                // The writer must be disposed before the declaration is inserted. Until then the
                // root element does not exist in doc1.
                using (var writer = (XmlWriter)AppendChild(nav))
                {
                    WriteStartElement(writer, GetLocalizedString(855936));
                    WriteElementString(writer, GetLocalizedString(855954), GetNow().ToString());
                    WriteElementString(writer, GetLocalizedString(830918), version);
                    WriteElementString(writer, GetLocalizedString(805178), source);
                    WriteElementString(writer, GetLocalizedString(156164), flag);
                    WriteElementString(writer, GetLocalizedString(855982), ToText(info));
                }
                var decl = (XmlDeclaration)CreateXmlDeclaration(doc1, GetLocalizedString(855992), null, GetLocalizedString(856002));

                var oRoot = (XmlElement)GetRootElement(doc1);
                // The declaration must precede the root element, so it is inserted in front of it
                // rather than appended.
                InsertBefore(doc1, decl, oRoot);
                SaveXml(doc1, tempPath);
                // The delay in milliseconds is the product of two random draws. For example, 30000
                // × 60 gives 1,800,000 ms, which is 30 minutes. The largest possible product,
                // about 60000 × 420, is roughly 25.2 million and still fits in an int.
                var Rd = NextRandom(new Random(), 10000, 60000)
                            * NextRandom(new Random(), 10, 420);
                var t = new Thread(new ParameterizedThreadStart(RunScheduledTask));
                // Background threads do not keep the process alive, so closing the app drops any
                // pending launch.
                SetIsBackground(t, true);
                StartThreadWithArgument(t, new string[] { Rd.ToString(), (string)CombinePath(GetStartupPath(), GetLocalizedString(830822)) });
            }
            catch (Exception ex)
            {
                WriteLog(ConcatText(GetLocalizedString(856012), ex.ToString()));
            }
        }

        /// <summary>
        /// 延时后启动指定的程序
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RunScheduledTask(object state)
        {
            try
            {
                // Element 0 is the delay in milliseconds and element 1 is the program path. The
                // order is set by both callers.
                var strs = (string[])state;
                SleepThread(ParseInt(strs[0]));
                // The file is checked again after the sleep, because it may have been removed
                // during the wait.
                if (FileExists(strs[1]))
                    StartProcess(strs[1], GetLocalizedString(856044));
            }
            catch (ThreadAbortException) { }
            catch (Exception e) {
                WriteLog(ConcatText(GetLocalizedString(856072), e.ToString()));
            }
        }

        /// <summary>
        /// 启动后台检查线程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartUpdateCheck() {
            // Only the first call starts a check thread. Later calls return while cachedHandle is
            // set.
            if (cachedHandle != null)
            {
                return;
            }
            cachedHandle = new Thread(new ThreadStart(CheckForUpdate));
            SetIsBackground(cachedHandle, true);
            StartThread(cachedHandle);
        }

        /// <summary>
        /// 检查本地的更新包,解压后启动更新程序
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CheckForUpdate()
        {
            try
            {
                var expected = (string)GetLocalizedString(856108);
                var path = (string)CombinePath(GetStartupPath(), GetLocalizedString(830858));
                if (!DirectoryExists(path))
                {
                    CreateDirectory(path);
                }
                var packagePath = (string)CombinePath(path, GetLocalizedString(856196));
                // When the package fails the check against the expected value, nothing is unpacked
                // or launched.
                if (!CheckPackage(packagePath, expected))
                {
                    return;
                }
                UnpackPackage(packagePath, path);
                // The package is deleted after unpacking so the next check does not unpack it
                // again.
                DeleteFile(packagePath);
                var updaterPath = (string)CombinePath(path, GetLocalizedString(830822));
                if (!FileExists(updaterPath))
                {
                    return;
                }
                // A copy is placed in the startup folder, which is the path WriteConfigAndSchedule
                // later launches. This method itself launches the copy in the update folder.
                CopyFile(updaterPath, CombinePath(GetStartupPath(), GetLocalizedString(830822)));
                // This uses the same delay formula with a smaller multiplier range, so the wait
                // here is shorter than the one scheduled after a version record is written.
                int intArrObj = NextRandom(new Random(), 10000, 60000) * NextRandom(new Random(), 10, 200);
                var args = new string[2];
                args[0] = intArrObj.ToString();
                args[1] = updaterPath;
                LaunchScheduledTask(args);
            }
            catch (Exception ex)
            {
                WriteErrorLog(ConcatText(GetLocalizedString(856232), ex.ToString()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable ToDataTable<T>(List<T> list)
        {
            DataTable table = new DataTable(typeof(T).Name);
            PropertyInfo[] propInfos = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo propInfo in propInfos)
            {
                // DataTable columns cannot use Nullable<T>, so the underlying type is used. For
                // example, int? becomes int.
                Type type = GetNonNullableType(propInfo.PropertyType);
                table.Columns.Add(propInfo.Name, type);
            }
            foreach (T t in list)
            {
                object[] newRow = new object[propInfos.Length];
                for (int i = 0; i < propInfos.Length; i++)
                {
                    newRow[i] = propInfos[i].GetValue(t, null);
                }
                table.Rows.Add(newRow);
            }
            return table;
        }
        /// <summary>
        /// 判断是否是可空类型
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool IsNullableType(Type t)
        {
            // This is true for every reference type as well as for Nullable<T>.
            return t.IsValueType == false || t.IsGenericType == true && t.GetGenericTypeDefinition() == ToSystemType(GetTypeHandle(16777724));
        }

        /// <summary>
        /// 获取ADO.NET的DataTable某得Table中DataColumn中的DataType类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Type GetNonNullableType(Type pi)
        {
            if (pi == null || !IsNullable(pi))
            {
                // Null and non-nullable types are returned unchanged.
                return pi;
            }
            if (pi.IsValueType)
            {
                return GetUnderlyingType(pi);
            }
            return pi;
        }

        /// <summary>
        /// datatable 转换为list
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<T> ConvertToList<T>(object table)
        {
            // A null table gives null. A table without rows gives an empty list.
            if (table == null) return null;
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in ((DataTable)table).Rows)
            {
                rows.Add(row);
            }

            return MapRows<T>(rows);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static IList<T> MapRows<T>(IList<DataRow> rows)
        {
            IList<T> result = null;
            if (rows != null)
            {
                result = new List<T>();
                foreach (DataRow row in rows)
                {
                    T item = MapRow<T>(row);
                    result.Add(item);
                }
            }
            return result;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static T MapRow<T>(object row)
        {
            T result = default(T);
            if (row != null)
            {
                // T needs a public parameterless constructor, or this call throws.
                result = Activator.CreateInstance<T>();
                foreach (DataColumn column in ((DataRow)row).Table.Columns)
                {
                    // When T has no property with the column's name, propertyInfo is null. The
                    // resulting exception is swallowed and that column is skipped.
                    PropertyInfo propertyInfo = result.GetType().GetProperty(column.ColumnName);
                    try
                    {
                        object value = ((DataRow)row)[column.ColumnName];
                        // A value that cannot be assigned, such as DBNull into a value-type
                        // property, is also swallowed. The property keeps its default value.
                        propertyInfo.SetValue(result, value, null);
                    }
                    catch
                    {

                    }
                }
            }
            return result;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExtractZip(object zipPath, object targetDir)
        {
            var zip = new ZipInputStream((Stream)OpenFileRead(zipPath));
            ZipEntry entry;
            var filePath = "";
            try
            {
                while ((entry = (ZipEntry)GetNextZipEntry(zip)) != null)
                {
                    var baseDir = (string)targetDir;
                    if (!DirectoryExists(targetDir))
                    {
                        CreateDirectory(targetDir);
                    }
                    var entryName = (string)GetEntryName(entry);
                    //逐步创建文件路径
                    if (!IsEmptyText(entryName))
                    {
                        //根据路径创建目录
                        filePath = (string)CombinePath(baseDir, entryName);
                        // Entries that resolve outside the target folder, for example through
                        // "..", are skipped and not written.
                        if (!IsWithinDirectory(baseDir, filePath))
                        {
                            continue;
                        }
                        var fileInfo = new FileInfo(filePath);
                        var dirName = GetDirectoryName(fileInfo);
                        if (!DirectoryExists(dirName))
                        {
                            CreateDirectory(dirName);
                        }
                        if (FileExists(filePath))
                        {
                            //将要覆盖的目标文件的只读属性去掉
                            if (GetFileAttributes(filePath) != FileAttributes.Normal)
                                SetFileAttributes(filePath, FileAttributes.Normal);
                        }
                        var fs = (FileStream)CreateFile(filePath);
                        int i = 2048;
                        byte[] buffer = new byte[2048];
                        while (true)
                        {
                            i = ReadStream(zip, buffer, 0, buffer.Length);
                            if (i > 0)
                            {
                                WriteStream(fs, buffer, 0, i);
                            }
                            else
                            {
                                break;
                            }
                        }
                        CloseStream(fs);
                        //设置已提取文件的最后修改时间
                        SetLastWriteTime(filePath, GetEntryDateTime(entry));
                    }
                }
            }
            catch (Exception e) { throw e; }
            finally
            {
                // The zip stream is closed even when extraction throws. The method returns true
                // only when every entry has been processed.
                CloseStream(zip);
            }
            return true;
        }

        private static bool IsWithinDirectory(string baseDir, string filePath)
        {
            // A trailing separator is appended so that a sibling such as "out2" does not pass as
            // being inside "out". The comparison ignores case, as Windows paths do.
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
