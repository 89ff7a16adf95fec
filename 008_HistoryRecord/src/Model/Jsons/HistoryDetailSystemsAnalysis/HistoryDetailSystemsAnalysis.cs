using System;

namespace HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis
{
    /// <summary>
    /// One visit record. url, ptitle and rtitle can be null when no Settings page entry matched,
    /// and refer tells empty apart from null, so code reading these must keep both cases separate.
    /// vtime is a DateTime value, so an unset record holds DateTime.MinValue rather than null.
    /// </summary>
    public class TrackInfo
    {
        /// <summary>
        /// pid is process id.
        /// </summary>
        public int pid { get; set; }

        /// <summary>
        /// The url path matched from Settings page.
        /// The property value maybe NULL if the url is not matched from Settings page file config.
        /// 从设置页面的url匹配路径。
        /// 该属性的值可能为NULL，，如果没有从设置页面文件的配置中匹配到URL。
        /// </summary>
        public string url { get; set; }

        /// <summary>
        /// If the refer is empty, it is shown that the refer is not found in the browser.
        /// If NULL, need to go to get history from chrome , may be page URL disappared.
        /// 如果 refer为空，则表示在浏览器中找不到引用，
        /// 如果为NULL，需要通过chrome去获得历史记录，可能页面的URL消失了，那么，使用chrome原有的url。
        /// </summary>
        public string refer { get; set; }

        /// <summary>
        /// The keyword , Identification, 标识
        /// </summary>
        public string searchkey { get; set; }

        /// <summary>
        /// When was the created.
        /// </summary>
        public DateTime vtime { get; set; }

        /// <summary>
        /// The url caption.
        /// The property value maybe NULL if the url is not matched from Settings page file config.
        /// </summary>
        public string ptitle { get; set; }

        /// <summary>
        /// The title caption.
        /// The property value maybe NULL if the url is not matched from Settings page file config.
        /// </summary>
        public string rtitle { get; set; }
    }


    /// <summary>
    /// Holds a single visited-page count for the HTML view. It is a plain int, so it reads 0 until
    /// something sets it.
    /// </summary>
    public class SystemAnalysisForHtml
    {
        /// <summary>
        /// No range or sign rule is enforced on this count.
        /// </summary>
        public int visitPageCount { get; set; }
    }

    //The array data for use on webbrowser is this one:
    public class TrackData
    {
        /// <summary>
        /// In a second way to access the total times for initial access.
        /// </summary>
        public string frist { get; set; }

        /// <summary>
        /// In a second way to access the total times for access after. 
        /// </summary>
        public string residenceTime { get; set; }

        /// <summary>
        /// In a second way to access the total times for last access. 
        /// </summary>
        public string fristEnd { get; set; }

        /// <summary>
        /// 标识
        /// The keyword to analysis which website, Identification
        /// </summary>
        public string searchkey { get; set; }

        /// <summary>
        /// 外部访问的映射
        /// The back object which shown users form last.
        /// </summary>
        public LinkType from { get; set; }

        /// <summary>
        /// 回到本访问
        /// The next object which shown users form first.
        /// </summary>
        public LinkType enter { get; set; }
    }

    /// <summary>
    /// Link counterpart used by TrackData.from and TrackData.enter. Every member is a string, the
    /// count in value included, so it keeps whatever text the data carried and is never parsed or
    /// checked here.
    /// </summary>
    public class LinkType
    {
        /// <summary>
        /// If the type is B, fristname is the btn id string.
        /// </summary>
        public string fristName { get; set; }

        /// <summary>
        /// The title string.
        /// </summary>
        public string titile { get; set; }

        /// <summary>
        /// The string begin to source string of url.
        /// </summary>
        public string linkUrl { get; set; }

        /// <summary>
        /// The count of use.
        /// </summary>
        public string value { get; set; }
    }


}
