// Backup files of the CRM lookup lists (categories, sources, labels, extend items, task types), written from the
// lists' export and import calls: a backup is a BakFileParam saved as JSON in a file the user picks.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CRM.Models;
using Newtonsoft.Json;

namespace CRM.Common
{
    public class BakFileParam
    {
        /// <summary>The list the backup holds.</summary>
        public DataTableType ImportType { get; set; }
        /// <summary>The list's records, JSON.</summary>
        public string Param1 { get; set; }
        /// <summary>The file name offered when saving.</summary>
        public string FileName { get; set; }
        [JsonIgnore] public DataTableType DataType { get => ImportType; set => ImportType = value; }
        [JsonIgnore] public string Value { get => Param1; set => Param1 = value; }
        [JsonIgnore] public string ListJson { get => Param1; set => Param1 = value; }
        [JsonIgnore] public string DataPath { get => Param1; set => Param1 = value; }
        [JsonIgnore] public DataTableType Type { get => ImportType; set => ImportType = value; }
        [JsonIgnore] public string DataName { get => FileName; set => FileName = value; }
    }

    public static class JsonExtend
    {
        /// <summary>The object as JSON text (a list of records for a backup file).</summary>
        public static string ToJson(this object value) => JsonConvert.SerializeObject(value);
    }

    public static class FileManage
    {
        /// <summary>Filter of the save and open dialogs; tests set DialogFile to pass the dialogs.</summary>
        public const string Filter = "*.xmlb;*.db|*.xmlb;*.db|*.*|*.*";
        /// <summary>When set, used instead of asking the user for a file.</summary>
        public static string DialogFile;

        /// <summary>Saves the backup where the user says; returns what to tell the user (empty when cancelled).</summary>
        public static string Export(BakFileParam param)
        {
            string file = DialogFile;
            if (file == null)
                using (var dialog = new SaveFileDialog { FileName = param.FileName, Filter = Filter })
                {
                    if (dialog.ShowDialog() != DialogResult.OK) return string.Empty;
                    file = dialog.FileName;
                }
            File.WriteAllText(file, JsonConvert.SerializeObject(param));
            return file;
        }

        /// <summary>The backups of that list in the files the user picks (none when cancelled).</summary>
        public static List<BakFileParam> Import(DataTableType type)
        {
            var files = DialogFile == null ? null : new[] { DialogFile };
            if (files == null)
                using (var dialog = new OpenFileDialog { Multiselect = true, Filter = Filter })
                {
                    if (dialog.ShowDialog() != DialogResult.OK) return null;
                    files = dialog.FileNames;
                }
            var list = new List<BakFileParam>();
            foreach (var file in files)
                list.Add(JsonConvert.DeserializeObject<BakFileParam>(File.ReadAllText(file)));
            return list;
        }
    }
}
