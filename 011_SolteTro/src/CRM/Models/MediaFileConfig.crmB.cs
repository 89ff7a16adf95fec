// What the task run window (DoTaskManage) reads of a media file and a handling type, and the page fields under the
// names it uses.
using System.IO;
using Newtonsoft.Json;
using WeiXin.Config.ConfigModel;

namespace CRM.Models
{
    /// <summary>What a task handling records: text, an amount or a date (a handling type's TaskTypeVoucherType).</summary>
    public enum VoucherType { Text, Number, DateTime }

    public partial class MediaFileConfig
    {
        /// <summary>The task the file belongs to (the run window counts a task's files by it).</summary>
        public string TaskConfigID { get; set; }

        /// <summary>The file's kind, by its name's extension.</summary>
        [JsonIgnore]
        public MediaType MediaTypeValue
        {
            get
            {
                switch ((Path.GetExtension(FileName ?? string.Empty) ?? string.Empty).ToLowerInvariant())
                {
                    case ".jpg": case ".jpeg": case ".png": case ".gif": case ".bmp": return MediaType.image;
                    case ".amr": case ".mp3": case ".wav": return MediaType.voice;
                    case ".mp4": case ".avi": case ".wmv": return MediaType.video;
                    default: return MediaType.Default;
                }
            }
        }
    }
}

namespace WeiXin.Models
{
    public partial class PagingParam
    {
        public int DataCount { get => RowTotal; set => RowTotal = value; }
    }
}
