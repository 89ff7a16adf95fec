using LRWarpCore.Common;
using LRWarpCore.Wrpg;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
namespace TalleRel.Common
{
    public class MyDebug
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string logMessage, string filename)
        {
            bool flog = false;
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
                flog = Directory.Exists(path);
                if (!flog)
                {
                    Directory.CreateDirectory(path);
                }
                if (SystemPara.ErrorPath != null)
                {
                    flog = (SystemPara.ErrorPath.Length != 0) ? (true) : (false);
                }
                else
                {
                    flog = false;
                }

                if (flog)
                {
                    path = SystemPara.ErrorPath + @"\" + filename;
                }
                else
                {
                    path = path + filename;
                }
                flog = File.Exists(path) ? false : true;
                using (StreamWriter writer = (flog) ? File.CreateText(path) : File.AppendText(path))
                {
                    writer.Write(@"
Log Entry ");
                    writer.WriteLine(@"{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                    writer.WriteLine(" :{0}", logMessage);
                    writer.WriteLine(@"-------------------------------");
                    writer.Flush();
                    writer.Close();
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(string s)
        {
#if DEBUG
            System.Diagnostics.Debug.WriteLine(s);
#endif
            MyDebug.Log(s, @"MyErrorLog.txt");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(object o)
        {
#if DEBUG
            System.Diagnostics.Debug.WriteLine(o.ToString());
#endif
            MyDebug.Log(o.ToString(), @"MyErrorLog.txt");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(Exception ex)
        {

#if DEBUG
            System.Diagnostics.Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
#endif
            MyDebug.Log(ex.Message + "\r\n" + ex.StackTrace + "\r\n" + ex.TargetSite, @"MyErrorLog.txt");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(string name, Exception ex)
        {

#if DEBUG
            System.Diagnostics.Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
#endif
            MyDebug.Log(name + @" error " + ex.Message + "\r\n" + ex.StackTrace, @"MyErrorLog.txt");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(string s, Object[] oo)
        {
#if DEBUG
            for (int i = 0; i < oo.Length; i++)
            {
                Object o = oo[i];
                s += o + " ,";
            }
            System.Diagnostics.Debug.WriteLine(s);
#endif
            MyDebug.Log(s, @"MyErrorLog.txt");
        }
    }
}
