#define DEBUG

using System;
using System.IO;


namespace LRAnalysis.Code
{
    public class MyDeBug
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Log(string logMessage, string filename)
        {
            try
            {                
                string file = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)+ "\\help";
             
                if (!Directory.Exists(file))
                {
                    Directory.CreateDirectory(file);
                }
                file = file + filename;
                StreamWriter sw;
                if (!File.Exists(file))
                {
                    sw = File.CreateText(file);
                }
                else
                {
                    sw = File.AppendText(file);
                }
                sw.Write("\r\n【日志记录】\r\n");
                sw.WriteLine("{0} {1}", System.DateTime.Now.ToLongTimeString(), System.DateTime.Now.ToLongDateString());
                sw.WriteLine("{0}", logMessage);
                sw.WriteLine("------------------------------------");
                sw.Flush();
                sw.Close();
            }
            catch
            {
                return;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(string s)
        {
            #if DEBUG
            System.Diagnostics.Debug.WriteLine(s);
            #endif
            Log(s,"DeBug");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(object o)
        {
            #if DEBUG
            System.Diagnostics.Debug.WriteLine(o.ToString());
            #endif
            Log(o.ToString(), "DeBug");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(Exception ex)
        {
            #if DEBUG
            System.Diagnostics.Debug.WriteLine(ex.Message + "\r\n错误追踪：\r\n" + ex.StackTrace);
            #endif
            Log(ex.Message + "\r\n错误追踪：\r\n" + ex.StackTrace, "DeBug");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(string s, object[] oo)
        {
            #if DEBUG
            foreach(object o in oo){
                s = s + o + ",";
            }
            System.Diagnostics.Debug.WriteLine(s);
            #endif
            Log(s, "DeBug");
        }
    }
}
