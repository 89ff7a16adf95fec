/*
 * Builds a path under the user's Documents folder as LR_Data\siteId\fileName, using each
 * argument's string form.
 */
using System;
using System.Runtime.CompilerServices;

namespace ObdaNor
{
    class CommonClass
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDataPath(object webSiteId, object dbFileFullName)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format("\\LR_Data\\{0}\\{1}", webSiteId, dbFileFullName);
        }
    }
}
