/*
 * Holds process-wide settings and state as static fields: the static constructor fills them with
 * empty strings, fixed flags and numbers, or values looked up by integer id through Text, and one
 * flag comes from the application configuration. Private fields are read and written only through
 * paired getter and setter methods, and the setters cast their object argument. CiBuYVF2mS
 * registers Newtonsoft's default serializer settings on the shared jsonSettings instance. All
 * state is static, so every caller and every instance sees the same values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenteTo;
using System.Resources;
using xVqLLpMG32TumpmNr0;
namespace tV39Rhbh1E901VonsQ
{
    internal class tfojWItL0MKSnehcke
    {
        public static object zCcu2QFoZa;
        public static bool dXXuUsXlCh;
        public static object lAbufMQgiK;
        public static object FW2uMNWBmQ;
        public static object QSeugUdwLe;
        public static bool dEluS1VRBZ;
        public static object Fr3uvBClv7;
        public static bool Rweu1An0iy;
        public static bool NyVuDCEbvs;
        public static object XP6ulHqi72;
        public static object kuju53cmwA;
        public static object tOnu3TwNIK;
        public static object DJHuAcWv2f;
        public static object bEZunrsyKG;
        public static bool UnuuVqmYol;
        public static object sRHuHQs9VM;
        public static object tw4u0YUVJP;
        public static object r2puKvnJw6;
        public static object Kbcurp8Yq3;
        public static bool q7MuQcEb3p;
        public static bool YXmuw6BK2x;
        public static object OpFuZtombI;
        public static object cv0uioR3cP;
        public static object PU0udLYAQa;
        public static object E9tuWFnQpf;
        public static object VcuuzQdipV;
        public static object wZyXc9eSPP;
        public static object ByZXj0jjVl;
        public static object SqTXur01gI;
        public static object aOQXX4v8uK;
        public static object oCZXFgD961;
        public static object J4VXB88rg8;
        public static object B06X950WdI;
        public static object CgAXe0UVlY;
        public static object DdIXqJvXWf;
        public static object uAjXm46JPZ;
        public static object sqvX4YKDb1;
        public static object Ps7XT3r8g5;
        public static object sPkXtLexxY;
        public static object Xr4Xbwe0kj;
        public static List<JObject> vF3XRyUXOe;
        public static object V5VX815hCo;
        public static object oPQXY3nqUN;
        public static List<string> a8XXCQn5Qp;
        public static object IbTX7RbicD;
        /// <summary>
        /// Created in the static constructor, which the runtime runs before any static method, so
        /// it is not null when CiBuYVF2mS uses it.
        /// </summary>
        private static JsonSerializerSettings jsonSettings;
        public static int QimXP75v6e;
        public static int x1mXoUjNh2;
        private static string currentText;

        public static bool F9tXpRJ8uW;
        private static JObject currentJson;
        private static bool firstFlag;
        private static bool secondFlag;
        private static string secondText;
        private static DateTime lastTime;
        public static object gnYXJHMLhx;

        /// <summary>
        /// Returns the same jsonSettings object that the default-settings factory hands to
        /// Newtonsoft, so changes through either reference affect both.
        /// </summary>
        public static JsonSerializerSettings CiBuYVF2mS()
        {
            // The factory runs each time Newtonsoft needs default settings, such as
            // JsonConvert.SerializeObject called without settings, and it writes the date options
            // again on every run.
            JsonConvert.DefaultSettings = () =>
            {
                jsonSettings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;
                jsonSettings.DateFormatString = (string)Text(6450);
                return jsonSettings;
            };
            // The date options are applied only when the factory runs, so until Newtonsoft first
            // calls it, this object still holds the values from its constructor.
            return jsonSettings;
        }

        public static string FCOu7ffRs9()
        {
            return tfojWItL0MKSnehcke.currentText;
        }

        /// <summary>
        /// Null is stored as null, but any non-null argument that is not a string throws
        /// InvalidCastException and leaves the stored text unchanged.
        /// </summary>
        public static void JRhu6GtF8J(object e)
        {
            tfojWItL0MKSnehcke.currentText = (string)e;
        }

        public static JObject h8Vuob9Lqm()
        {
            return tfojWItL0MKSnehcke.currentJson;
        }

        /// <summary>
        /// Same cast rule as the text setter: null is kept, and a value that is not a JObject
        /// throws before the assignment.
        /// </summary>
        public static void XHauGx7vfA(object e)
        {
            tfojWItL0MKSnehcke.currentJson = (JObject)e;
        }

        public static bool C7juOHopK9()
        {
            return tfojWItL0MKSnehcke.firstFlag;
        }

        public static void Pl7uxqYdFH(bool e)
        {
            tfojWItL0MKSnehcke.firstFlag = e;
        }

        public static bool geCuI8s8DV()
        {
            return tfojWItL0MKSnehcke.secondFlag;
        }

        public static void FtEuaLWkxv(bool e)
        {
            tfojWItL0MKSnehcke.secondFlag = e;
        }

        public static string itMuLGxpjm()
        {
            return tfojWItL0MKSnehcke.secondText;
        }

        public static void KYguh2pjK6(object e)
        {
            tfojWItL0MKSnehcke.secondText = (string)e;
        }

        public static DateTime VfJus492Bj()
        {
            return tfojWItL0MKSnehcke.lastTime;
        }

        public static void Sp7uNo81mS(DateTime e)
        {
            tfojWItL0MKSnehcke.lastTime = e;
        }

        /// <summary>
        /// Has no per-instance state, so every instance reads and writes the same static fields.
        /// </summary>
        public tfojWItL0MKSnehcke()
        {
        }

        /// <summary>
        /// Runs once, before the first static member access, in the order written, so each Text
        /// lookup happens here rather than on the first read of its field.
        /// </summary>
        static tfojWItL0MKSnehcke()
        {
            zCcu2QFoZa = "";
            dXXuUsXlCh = false;
            lAbufMQgiK = Text(19390);
            FW2uMNWBmQ = "";
            QSeugUdwLe = "";
            dEluS1VRBZ = false;
            Fr3uvBClv7 = Text(2020);
            Rweu1An0iy = true;
            NyVuDCEbvs = false;
            XP6ulHqi72 = "";
            kuju53cmwA = "";
            tOnu3TwNIK = "";
            DJHuAcWv2f = "";
            bEZunrsyKG = "";
            UnuuVqmYol = false;
            sRHuHQs9VM = "";
            tw4u0YUVJP = "";
            r2puKvnJw6 = "";
            Kbcurp8Yq3 = Text(19408);
            q7MuQcEb3p = false;
            YXmuw6BK2x = true;
            OpFuZtombI = Text(19464);
            cv0uioR3cP = Text(19524);
            PU0udLYAQa = Text(19564);
            E9tuWFnQpf = Text(19652);
            VcuuzQdipV = Text(19724);
            wZyXc9eSPP = Text(19828);
            ByZXj0jjVl = Text(19906);
            SqTXur01gI = Text(19986);
            aOQXX4v8uK = Text(20056);
            oCZXFgD961 = Text(20132);
            J4VXB88rg8 = Text(20198);
            B06X950WdI = Text(20280);
            CgAXe0UVlY = Text(20352);
            DdIXqJvXWf = Text(20440);
            uAjXm46JPZ = Text(20526);
            sqvX4YKDb1 = Text(20600);
            Ps7XT3r8g5 = Text(20690);
            sPkXtLexxY = Text(20802);
            Xr4Xbwe0kj = Text(20892);
            vF3XRyUXOe = new List<JObject>();
            V5VX815hCo = Text(20956);
            oPQXY3nqUN = Text(2530);
            // The list is built in full and then published, so a8XXCQn5Qp starts with exactly
            // seven entries.
            List<string> list = new List<string>();
            list.Add((string)Text(20974));
            list.Add((string)Text(21014));
            list.Add((string)Text(21044));
            list.Add((string)Text(21082));
            list.Add((string)Text(21122));
            list.Add((string)Text(21158));
            list.Add((string)Text(21200));
            a8XXCQn5Qp = list;
            IbTX7RbicD = Text(21246);
            jsonSettings = new JsonSerializerSettings();
            // Fixed integers assigned here and not derived from configuration or lookups.
            QimXP75v6e = 300000;
            x1mXoUjNh2 = 5000;
            // Convert.ToBoolean gives false for null and accepts "true" or "false" in any letter
            // case. Any other text throws FormatException, and because this happens inside the
            // static constructor the runtime rethrows it as TypeInitializationException on every
            // later use of the class.
            F9tXpRJ8uW = Convert.ToBoolean(ZenteTo.CommonClass.GetAppConfig((string)Text(21358)));
            gnYXJHMLhx = Text(21384);
        }

        /// <summary>
        /// Every looked-up value in this class passes through this one method, keyed by integer id.
        /// Callers cast the result to string in several places, so a result that is not a string
        /// would throw there.
        /// </summary>
        private static object Text(int id)
        {
            return nAAgD6f4ciMC7FfHdD.ABge7cUlgl(id);
        }
    }
}
