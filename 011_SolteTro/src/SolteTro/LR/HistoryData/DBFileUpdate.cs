// The local history database's file helpers that the records menu of MainFrm (and the history update, export and clean
// jobs) call and no file holds, written from their callers: the database is the site folder's livereport.db (the name
// RecordsSqlite gives the local copy) and an upgrade works on a copy beside it. Compare is a STAND-IN: the columns the
// program expects of that file are in dataset pieces whose names are hidden strings, so it finds no correction to make
// (null when the file is missing) and the records open without an upgrade.
using System.Collections.Generic;
using System.IO;

namespace SolteTro.LR.HistoryData
{
    /// <summary>One correction a table of the history file needs, and the column it concerns.</summary>
    public class TableCorrect
    {
        public CorrectType Type;
        public DBColumn Column;
    }

    /// <summary>A column of a history table (the name the history jobs cast it to).</summary>
    public class DBColumn
    {
        public string name;
        public string type;
    }

    public static partial class DBFileUpdate
    {
        public static string GetCurrentDBFilePath() => Path.Combine(PublicData.SiteFolder(Properties.Settings.Default.websiteid ?? ""), "livereport.db");

        public static string GetTempDBFilePath() => GetCurrentDBFilePath() + ".upgrade";

        /// <summary>The upgrade copy's path; size is its length in bytes (0 when there is none).</summary>
        public static string GetTempDBFilePath(ref long size)
        {
            string path = GetTempDBFilePath();
            size = File.Exists(path) ? new FileInfo(path).Length : 0;
            return path;
        }

        /// <summary>The corrections per table that the file at path needs.</summary>
        public static Dictionary<string, List<TableCorrect>> Compare(string path) => File.Exists(path) ? new Dictionary<string, List<TableCorrect>>() : null;
    }
}
