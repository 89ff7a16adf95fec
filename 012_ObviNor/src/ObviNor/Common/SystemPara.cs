/*
 * Holds process-wide settings in static members that any code can read or overwrite. The static
 * constructor runs once, before first use. It calls InitializeDependencies, then reads Version,
 * SWT_SERVER_HOST and LogSystem_URL from ResourceLookup.StringTable by numeric id. It builds
 * ErrorPath from the documents folder plus one more looked-up string, and sets the remaining
 * fields to empty strings, false, an empty JArray or 120. An instance keeps no state of its own;
 * its constructor only repeats InitializeDependencies.
 */
namespace ObviNor.Common
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Web;

    public class SystemPara
    {
        /// <summary>
        /// Because this is a const, callers in other assemblies hold a copy of the value made when
        /// they were compiled, so changing it means recompiling them.
        /// </summary>
        public const string ServerAddress = "http://server.example/";
        public static string Version;
        public static string CompanyMsxTime;
        public static string Siteid;
        public static string UserName;
        public static string SendappId;
        public static string SN;
        public static JArray Users;
        public static string ErrorPath;
        public static string Error;
        public static string BisSuccessOpenFunction;
        public static bool CDNHTTP;
        public static string SWT_SERVER_HOST;
        public static string LogSystem_URL;
        public static bool BisClickMinMax;
        public static bool OldHttpVersion;
        public static int ConnectionTimeout;
        /// <summary>
        /// The static constructor does not assign this field or the three below it. OperatorList,
        /// CustomerTypeList and TagInfo therefore stay null until a caller sets them, and code that
        /// reads them must handle null.
        /// </summary>
        private static string swtArchivesServerurl;
        private static List<string> operatorList;
        private static List<CustomerColorType> customerTypeList;
        private static JObject tagInfo;

        public static string SwtArchivesServerurl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                swtArchivesServerurl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                swtArchivesServerurl = value;
        }

        public static List<string> OperatorList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                operatorList;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                operatorList = value;
        }

        public static List<CustomerColorType> CustomerTypeList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                customerTypeList;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                customerTypeList = value;
        }

        public static JObject TagInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                tagInfo;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                tagInfo = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SystemPara()
        {
            InitializeDependencies();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SystemPara()
        {
            InitializeDependencies();
            // InitializeDependencies has already run at this point, so every LookupSetting call
            // happens after it. The object result is cast to string; a null result is allowed, but
            // any other type throws InvalidCastException.
            Version = (string) LookupSetting(13732);
            CompanyMsxTime = "";
            Siteid = "";
            UserName = "";
            SendappId = "";
            SN = "";
            Users = new JArray();
            // The two parts are joined without adding a separator, so the looked-up string must
            // supply its own. For example, "C:\Docs" plus "\err" gives "C:\Docs\err", while
            // "C:\Docs" plus "err" gives "C:\Docserr".
            ErrorPath = (string) ConcatPaths(GetSpecialFolderPath(Environment.SpecialFolder.Personal), LookupSetting(9888));
            Error = "";
            BisSuccessOpenFunction = "";
            CDNHTTP = false;
            SWT_SERVER_HOST = (string) LookupSetting(13756);
            LogSystem_URL = (string) LookupSetting(13808);
            BisClickMinMax = false;
            OldHttpVersion = false;
            // These are plain public fields, so a value set here, such as 120, lasts only until
            // some caller overwrites it for every later reader.
            ConnectionTimeout = 120;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDependencies()
        {
            Bootstrap.Bootstrapper.LboFbCvzWmwnq();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupSetting(int id) => 
            ResourceLookup.StringTable.DPSMuvOn1G(id);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSpecialFolderPath(Environment.SpecialFolder folder) => 
            Environment.GetFolderPath(folder);

        /// <summary>
        /// Both arguments are cast to string, so a non-string argument throws InvalidCastException.
        /// A null string is treated as empty by string.Concat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatPaths(object first, object second) => 
            string.Concat((string) first, (string) second);
    }
}
