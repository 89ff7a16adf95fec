// The helpers ColorKindImporter's pieces call and none of them holds, written from their callers. The history
// database's names and key are hidden strings (markers), so its paths carry markers and the file stays unencrypted.
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.Properties;

namespace DataImport
{
    internal partial class ColorKindImporter
    {
        static string GetResourceString(int id) => "[str:" + id + "]";
        static object GetResources() => GetResourceString(0);
        static object GetDefaultObject() => Application.ProductName;
        static object GetSettings() => Settings.Default;
        static object GetWebsiteId(object settings) => ((Settings)settings).websiteid;
        static object GetPublicData() => PublicData.Instance;
        static object CheckString(object value) => CheckData.Check_String(value);
        static long CheckLong(object value) => CheckData.Check_Long(value);
        static long CheckPurview(Enum kind) => PublicData.CheckPurview(kind);
        static object GetStartupPath() => Application.StartupPath + Path.DirectorySeparatorChar;
        static object ConcatTwo(object a, object b) => string.Concat(a, b);
        static object ConcatThree(object a, object b, object c) => string.Concat(a, b, c);
        static object ConcatObjectArray(object[] values) => string.Concat(values);
        /// <summary>Whether the server's extra records are taken in: the switch is in no file, so they are not.</summary>
        static bool IsServerDataEnabled() => false;
        static void LogDebug(object text) => DebugLogger.debug(Convert.ToString(text));

        /// <summary>Imports the history records of a downloaded batch (ImportRecords); imported is the number of
        /// record lines the batch held.</summary>
        public static string N3cw5i8pECg(object stream, int totalRecords, out int imported)
        {
            var copy = new MemoryStream();
            ((Stream)stream).CopyTo(copy);
            copy.Position = 0;
            imported = 0;
            using (var reader = new StreamReader(copy, System.Text.Encoding.UTF8, true, 4096, true))
                while (reader.ReadLine() != null) imported++;
            copy.Position = 0;
            return ImportRecords(copy);
        }

        // The other import entry points the download controller names: the records, and the colour-kind stamps of all dates.
        public static string ImportHistoryFromStream(object stream) => ImportRecords(stream);
        public static string ReadStampFile(object stream) => ImportColorKinds(stream, DateTime.MinValue, DateTime.MaxValue);

        // The history database: its path (PurgeTempFile gives it, creating it from the template when asked), its lock.
        static object BoxBool(bool create) => PurgeTempFile(create);
        static object GetDataPath() => ResolveDataDirectory();
        static object GetCurrentDbFilePath() => ResolveOperatorName();
        static void CopyFile(object source, object target) => File.Copy((string)source, (string)target, true);
        static void MoveFile(object source, object target) => File.Move((string)source, (string)target);
        /// <summary>Sets the file's key: the key is a hidden value, so the file is left as copied.</summary>
        static void IsPermitted(object path, object key, object decoded) { }
        static object DecryptText(object text, object key) => CommonClass.LREncrypt.Decrypt((string)text, (string)key);
        static object BuildConnectionString(object path) => "Data Source=" + path + ";Version=3;";
        static void LockHistoryEnter() => Monitor.Enter(PublicData.HistoryDbLock);
        static void LockHistoryExit() => Monitor.Exit(PublicData.HistoryDbLock);
        static void OpenConnection(object connection) => ((SQLiteConnection)connection).Open();
        static object GetParameters(object command) => ((SQLiteCommand)command).Parameters;
        static void AddParameter(object parameters, object parameter) => ((SQLiteParameterCollection)parameters).Add((SQLiteParameter)parameter);
        static void SetParameterValue(object parameter, object value) => ((SQLiteParameter)parameter).Value = value;
        static void SetCommandText(object command, object text) => ((SQLiteCommand)command).CommandText = (string)text;
        static int ExecuteNonQuery2(object command) => ((SQLiteCommand)command).ExecuteNonQuery();
        static object ExecuteScalar2(object command) => ((SQLiteCommand)command).ExecuteScalar();
        static void DisposeObject(object value) => ((IDisposable)value)?.Dispose();

        // Columns of the tables the import builds: the type tokens name types of the original assembly, so each
        // column holds any value.
        static RuntimeTypeHandle GetTypeHandle(int token) => typeof(object).TypeHandle;
        static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
        static object GetColumns(object table) => ((DataTable)table).Columns;
        static void AddColumn(object columns, object name, Type type) => ((DataColumnCollection)columns).Add((string)name, type);
    }
}
