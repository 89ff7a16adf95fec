using System;
using System.IO;
using System.Web;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data.SQLite;


namespace SolteTro.LR
{
    /// <summary>
    /// 主界面类
    /// </summary>
    public partial class MainForm2 : Form
    {
        #region 读取数据
        /// <summary>
        /// Each object parameter is cast to string with no conversion. Null stays null, and any
        /// other type throws InvalidCastException at run time, not compile time. Because the text
        /// arguments share one type, a swapped pair still compiles, so the order must match the
        /// callee's parameter list exactly.
        /// </summary>
        internal static void InvokeAddContactToLocalDB(int id, object name, object lastname, object nickname, object email1, object email2, object email3, object email4, object email5, object phone1, object phone2, object phone3, object wls, object description, object cid, object ip, object phone4, object phone5, int categoryid, object fax, object call1, int category1id, object region, object buddy, object confirmcode, object weight, object lng)
        {
            SolteTro.LR.Dialog.Frm_MyContacts.AddContactToLocalDB(id, (string)name, (string)lastname, (string)nickname, (string)email1, (string)email2, (string)email3, (string)email4, (string)email5, (string)phone1, (string)phone2, (string)phone3, (string)wls, (string)description, (string)cid, (string)ip, (string)phone4, (string)phone5, categoryid, (string)fax, (string)call1, category1id, (string)region, (string)buddy, (string)confirmcode, (string)weight, (string)lng);
        }
        /// <summary>
        /// Same argument order as the add call but without lng, so an update forwards no value for
        /// it.
        /// </summary>
        internal static void InvokeUpdteContactToLocalDB(int id, object name, object lastname, object nickname, object email1, object email2, object email3, object email4, object email5, object phone1, object phone2, object phone3, object wls, object description, object cid, object ip, object phone4, object phone5, int categoryid, object fax, object call1, int category1id, object region, object buddy, object confirmcode, object weight)
        {
            SolteTro.LR.Dialog.Frm_MyContacts.UpdteContactToLocalDB(id, (string)name, (string)lastname, (string)nickname, (string)email1, (string)email2, (string)email3, (string)email4, (string)email5, (string)phone1, (string)phone2, (string)phone3, (string)wls, (string)description, (string)cid, (string)ip, (string)phone4, (string)phone5, categoryid, (string)fax, (string)call1, category1id, (string)region, (string)buddy, (string)confirmcode, (string)weight);
        }
        /// <summary>
        /// The id is a plain int, so no cast can fail here.
        /// </summary>
        internal static void InvokeDeleteContactToLocalDB(int id)
        {
            SolteTro.LR.Dialog.Frm_MyContacts.DeleteContactToLocalDB(id);
        }
        /// <summary>
        /// Null passes through as null; a non-string cid throws InvalidCastException.
        /// </summary>
        internal static object InvokeContactInfocid(object cid)
        {
            return SolteTro.LR.Dialog.Frm_MyContacts.ContactInfocid((string)cid);
        }
        /// <summary>
        /// Same cast rule as InvokeContactInfocid: only a string or null is accepted.
        /// </summary>
        internal static object InvokeContactInfoid1(object cid)
        {
            return SolteTro.LR.Dialog.Frm_MyContacts.ContactInfoid1((string)cid);
        }

        internal static object InvokeSaveDatesToLocalDB(object input)
        {
            // Any Stream subclass is accepted. This method neither rewinds nor disposes the
            // stream, so its position and lifetime stay with the caller and callee.
            return SolteTro.LR.Dialog.Frm_MyContacts.SaveDatesToLocalDB((Stream)input);
        }

        /// <summary>
        /// long.Parse follows the current culture. It throws FormatException for non-numeric text
        /// and ArgumentNullException for null. It throws OverflowException outside the long range,
        /// e.g. "9223372036854775808", one above long.MaxValue.
        /// </summary>
        internal static long ParseLong(object value)
        {
            return long.Parse((string)value);
        }

        internal static object InvokeUpdateLoadTick(long updatetimetick)
        {
            return SolteTro.LR.Dialog.Frm_MyContacts.UpdateLoadTick(updatetimetick);
        }

        /// <summary>
        /// Every argument is cast to string, so addtime must arrive already formatted. A boxed
        /// DateTime throws InvalidCastException here instead of being converted. A null argument
        /// passes through as null.
        /// </summary>
        internal static object InvokeInsertMaliciousVisitor(object cid, object ip, object flag, object addtime, object remark)
        {
            // Arguments keep the order cid, ip, flag, addtime, remark; since all are strings, a
            // swap still compiles.
            return SolteTro.LR.prisavel.Frm_MaliciousVisitors.InsertDatesToLocalDB((string)cid, (string)ip, (string)flag, (string)addtime, (string)remark);
        }
        /// <summary>
        /// A non-string cid throws InvalidCastException before any delete runs.
        /// </summary>
        internal static void InvokeDeleteCid(object cid)
        {
            SolteTro.LR.prisavel.Frm_MaliciousVisitors.DeleteCid((string)cid);
        }

        /// <summary>
        /// A non-string ip throws InvalidCastException before any delete runs.
        /// </summary>
        internal static void InvokeDeleteIP(object ip)
        {
            SolteTro.LR.prisavel.Frm_MaliciousVisitors.DeleteIP((string)ip);
        }
        #endregion

        /// <summary>
        /// Non-ASCII characters become %uXXXX escapes rather than UTF-8 percent bytes. For example,
        /// "中" becomes "%u4e2d" and a space becomes "+", so the receiving side must decode that
        /// form. A null input returns null.
        /// </summary>
        internal static object UrlEncodeUnicode(object value)
        {
            return HttpUtility.UrlEncodeUnicode((string)value);
        }

        /// <summary>
        /// The value lies between the bar's Minimum and Maximum. Passing any other control type
        /// throws InvalidCastException.
        /// </summary>
        internal static int GetProgressValue(object progressBar)
        {
            return ((ToolStripProgressBar)progressBar).Value;
        }

        /// <summary>
        /// Also accepts RunWorkerCompletedEventArgs, since it derives from AsyncCompletedEventArgs.
        /// </summary>
        internal static bool IsCancelled(object args)
        {
            return ((System.ComponentModel.AsyncCompletedEventArgs)args).Cancelled;
        }

        /// <summary>
        /// Null when the operation completed without throwing; otherwise the exception it raised.
        /// </summary>
        internal static object GetAsyncError(object args)
        {
            return ((System.ComponentModel.AsyncCompletedEventArgs)args).Error;
        }

        /// <summary>
        /// Reading Result throws TargetInvocationException when the worker failed and
        /// InvalidOperationException when it was cancelled. Check IsCancelled and GetAsyncError on
        /// the same args before calling this. Plain AsyncCompletedEventArgs throws
        /// InvalidCastException.
        /// </summary>
        internal static object GetWorkerResult(object args)
        {
            return ((System.ComponentModel.RunWorkerCompletedEventArgs)args).Result;
        }

        /// <summary>
        /// bool.Parse accepts only "True" or "False", ignoring case and surrounding whitespace.
        /// "1", "yes" or an empty string throw FormatException, and null throws
        /// ArgumentNullException.
        /// </summary>
        internal static bool ParseBool(object value)
        {
            return bool.Parse((string)value);
        }

        internal static object GetResourceObject1()
        {
            return SolteTro.LR.Properties.Resources.Cm2umtuhW9();
        }

        internal static object GetResourceObject2()
        {
            return SolteTro.LR.Properties.Resources.SUluUY0wEK();
        }

        /// <summary>
        /// Like the other GetSharedObject helpers, this returns the call's result untyped; callers
        /// cast it to the type they need.
        /// </summary>
        internal static object GetSharedObject1()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.eSQMGhasyxR();
        }

        internal static object GetSharedObject2()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.ftHMGIyVjB9();
        }

        internal static object GetSharedObject3()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.lkBMGVDbvJ8();
        }

        internal static object GetSharedObject4()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.V4uMG1HG3uI();
        }

        internal static object GetSharedObject5()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.BDdMG5aDwIy();
        }

        internal static object GetSharedObject6()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.xIIMGas4yEk();
        }

        internal static object GetSharedObject7()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.KpxMQ1Ug5sP();
        }

        internal static object GetSharedObject8()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.JwTMtSlxrM0();
        }

        internal static object GetSharedObject9()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.mMkMtMC1hyc();
        }

        internal static object GetSharedObject10()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.AdyMt8XOIN7();
        }

        internal static object GetSharedObject11()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.CfdMtN2OP8h();
        }

        internal static object GetSharedObject12()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.au4MtPkwETA();
        }

        internal static object GetSharedObject13()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.Kb5MtjdOG1o();
        }

        internal static object GetSharedObject14()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.V20MtZL8XgF();
        }

        internal static object GetSharedObject15()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.vLFMt0NAHiD();
        }

        internal static object GetSharedObject16()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.FbyMtd2G0Cc();
        }

        internal static object GetSharedObject17()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.VY1MtK8CeU6();
        }

        /// <summary>
        /// All three values are passed on uncast, so their types are checked only by the callee.
        /// </summary>
        internal static bool CheckValues(object value1, object value2, object value3)
        {
            return tTdUxLQWZi6OJ7BYYqf.QFksVPQPYM1rNq6qdtX.YSMEkUhnquU(value1, value2, value3);
        }

        internal static object GetSharedObject18()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.mZxMtXvdNPv();
        }

        internal static object GetSharedObject19()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.ByCMtHT158X();
        }

        internal static object GetSharedObject20()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.Y5cMthPThKr();
        }

        /// <summary>
        /// All three values must be strings or null; other types throw InvalidCastException.
        /// </summary>
        internal static object InvokeUpdateInfo(object value1, object value2, object value3)
        {
            return KYJManage.UpdateInfo((string)value1, (string)value2, (string)value3);
        }

        internal static object GetSharedObject21()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.FXSM1Z5ADLr();
        }

        internal static object GetSharedObject22()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.y7uM1j7kBNh();
        }

        internal static object GetSharedObject23()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.YlTMQjw9KYx();
        }

        internal static object GetSharedObject24()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.q8NMQ0Jw35n();
        }

        internal static object GetSharedObject25()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.MibMtIjVFMZ();
        }

        internal static object GetSharedObject26()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.nYqMtVoASKZ();
        }

        internal static object GetSharedObject27()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.A1WMt1f27JO();
        }

        internal static object GetSharedObject28()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.f88Mt52aN6D();
        }

        internal static object GetSharedObject29()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.k52MtFJr0S4();
        }

        internal static object GetSharedObject30()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.dW5MtsH4bHQ();
        }

        internal static object GetSharedObject31()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.e81MtChSRxn();
        }

        internal static object GetSharedObject32()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.bVRMtWQ5UFT();
        }

        internal static object GetSharedObject33()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.St7MtwF7B1e();
        }

        internal static object GetSharedObject34()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.rf0MtRPD2Kg();
        }

        internal static object GetSharedObject35()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.jbBMtiGWpr9();
        }

        internal static object GetSharedObject36()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.cDbMtvvRHgb();
        }

        internal static object GetSharedObject37()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.f9hMto2i0d6();
        }

        internal static object GetSharedObject38()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.YgYMtzKrXY8();
        }

        internal static object GetSharedObject39()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.s9BMV6r4xjs();
        }

        internal static object GetSharedObject40()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.Xt5MVS6FHso();
        }

        internal static object GetSharedObject41()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.dKHMV858CnV();
        }

        internal static object GetSharedObject42()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.mMhMVN2FvBG();
        }

        internal static object GetSharedObject43()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.BNsMQP4lW47();
        }

        internal static object GetSharedObject44()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.hAXMVZkkhTs();
        }

        internal static object GetSharedObject45()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.FhEMVPRZUYI();
        }

        internal static object GetSharedObject46()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.oyhMVjmvKNc();
        }

        internal static object GetSharedObject47()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.kGSMV0tsGjZ();
        }

        internal static object GetSharedObject48()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.qjFMVdTVQe8();
        }

        internal static object GetSharedObject49()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.ORJMVKq1KT5();
        }

        /// <summary>
        /// Unlike ParseLong, the value is passed on uncast, so it need not be a string.
        /// </summary>
        internal static long ToLong(object value)
        {
            return CheckData.Check_Long(value);
        }

        /// <summary>
        /// A non-string value throws InvalidCastException before the read.
        /// </summary>
        internal static object InvokeReadCann(object value)
        {
            return PublicData.ReadCann((string)value);
        }

        internal static object GetSharedObject50()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.bWgMVy38QYR();
        }

        internal static object GetSharedObject51()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.NiuMVXvCrL3();
        }

        internal static object GetSharedObject52()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.CaSMVh9eFuQ();
        }

        internal static object GetSharedObject53()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.J8BMVIJT2YB();
        }

        internal static object GetSharedObject54()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.uY4MVV8HE7I();
        }

        internal static object GetSharedObject55()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.xwWMV1phHS9();
        }

        internal static object GetSharedObject56()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.QcUSr3iVeZZ();
        }

        internal static object GetSharedObject57()
        {
            return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.u7GMg4PKqEB();
        }

        internal static object GetSharedObject58()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.T7SSrtDmqXU();
        }

        internal static object GetSharedObject59()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.FpMSrQoQg9m();
        }

        internal static object GetSharedObject60()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.yumSrugIFrd();
        }

        internal static object GetSharedObject61()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.edkSrG59aJa();
        }

        internal static object GetSharedObject62()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.fVCMuZA62Kx();
        }

        internal static object GetSharedObject63()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP();
        }

        /// <summary>
        /// A null key throws ArgumentNullException. A key whose stored value is null still counts
        /// as present.
        /// </summary>
        internal static bool HashtableContains(object table, object key)
        {
            return ((System.Collections.Hashtable)table).Contains(key);
        }

        /// <summary>
        /// The indexer adds a missing key and overwrites an existing one, so a duplicate key
        /// replaces the old value instead of throwing as Add would. A null key throws
        /// ArgumentNullException. Hashtable allows one writer alongside readers; several writers
        /// need a lock.
        /// </summary>
        internal static void HashtableSet(object table, object key, object value)
        {
            ((System.Collections.Hashtable)table)[key] = value;
        }

        internal static object GetSharedObject64()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.xfoMV5B4uVJ();
        }

        internal static object GetSharedObject65()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.R4UMVaduPjK();
        }

        internal static object GetSharedObject66()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.AKEMVFFFnNi();
        }

        internal static object GetSharedObject67()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.dDbMVsKQggt();
        }

        internal static object GetSharedObject68()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.eRgMV2guAPs();
        }

        internal static object GetSharedObject69()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.rJlMVCecdYJ();
        }

        internal static object GetSharedObject70()
        {
            return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.WXPEJLIx5nx();
        }

        /// <summary>
        /// Throws InvalidCastException unless control is a UserControl_MyContacts, and
        /// NullReferenceException for null.
        /// </summary>
        internal static void ClearContactsControl(object control)
        {
            ((SolteTro.LR.Dialog.UserControl_MyContacts)control).ClearControl();
        }

        internal static object GetSharedObject71()
        {
            return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.wW2EHpRkME0();
        }
    }
}
