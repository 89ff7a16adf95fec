/*
 * Static forwarding helpers. Most take loosely typed object arguments, cast them to a concrete
 * type (a Form, a C1FlexGrid grid, row, node or style, the Settings object, a string or a
 * Graphics), and then read or write one member or make one call on it. Each helper has the
 * NoInlining attribute, so the JIT keeps it as a separate method instead of folding it into the
 * caller. The helpers share no fields. Their results depend only on their arguments and on the
 * static members they forward to. A wrong argument type fails with InvalidCastException inside the
 * helper, and a null instance argument passes the cast and then fails with NullReferenceException
 * when the member is used.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;

#pragma warning disable RECS0165

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Assigning WindowState on a form that has not been shown yet is kept and applied when the
        /// form is displayed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowState(object a, FormWindowState b) => ((Form)a).WindowState = b;
        /// <summary>
        /// Only ReadOnlyCollectionBase subclasses are accepted. Arrays and generic lists fail the
        /// cast even though they also have a count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object a) => ((ReadOnlyCollectionBase)a).Count;

        /// <summary>
        /// This and the frmTelphone setters below cast the value with a plain string cast. A null
        /// value is stored as null, and a non-string value throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTelCurrentTelPhone(object a, object b) => ((frmTelphone)a).CurrentTelPhone = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTelSid(object a, object b) => ((frmTelphone)a).SID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTelCid(object a, object b) => ((frmTelphone)a).CID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTelChatHtml(object a, object b) => ((frmTelphone)a).ChatHtml = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTelPageReferrer(object a, object b) => ((frmTelphone)a).PageReferrer = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTelPageUrl(object a, object b) => ((frmTelphone)a).PageURL = (string)b;
        /// <summary>
        /// The separator argument must be a string[]. For example, splitting "a||b" on "|" gives
        /// ["a","b"] with RemoveEmptyEntries but ["a","","b"] with None. The resulting string[] is
        /// returned typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object a, object b, StringSplitOptions c) => ((string)a).Split((string[])b, c);
        /// <summary>
        /// The detail key is cast to string before the call, so callers can pass the raw object
        /// they read from a grid cell or row data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallLoadTelDetail(object a, object b) => ((frmTelphone)a).LoadTelDetail((string)b);
        /// <summary>
        /// Visible reports the control's own flag. CanFocus below is stricter: it is false when the
        /// control has no handle or when it or a parent is hidden or disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlVisible(object a) => ((Control)a).Visible;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CanControlFocus(object a) => ((Control)a).CanFocus;
        /// <summary>
        /// Returns the owned-form array typed as object, so callers must cast it back to Form[]
        /// before indexing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOwnedForms(object a) => ((Form)a).OwnedForms;
        /// <summary>
        /// Close raises FormClosing first, so a handler that sets Cancel keeps the form open and
        /// this call then has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object a) => ((Form)a).Close();
        /// <summary>
        /// A null argument throws here, because GetType is called on the instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetObjectType(object a) => a.GetType();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DatesDiffer(DateTime a, DateTime b)
        {
            return a != b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyDateRange(object a, DateTime b, DateTime c)
        {
            oybP4SQZpdWdaKMArGZ.MOefIQQ182v7AHDA10g.yumSpHSI8P9(a, b, c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridRedraw(object a, bool b) => ((C1FlexGridBase)a).Redraw = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddGridRow(object a) => ((RowCollection)a).Add();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowIsNode(object a, bool b) => ((Row)a).IsNode = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRowColIndex(object a) => ((RowCol)a).Index;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridCell(object a, int b, int c, object d) => ((C1FlexGridBase)a)[b, c] = d;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNodeLevel(object a, int b) => ((Node)a).Level = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject01()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.CcZMGd1gRBO();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStyleByEnum(object a, C1.Win.C1FlexGrid.CellStyleEnum b) => ((CellStyleCollection)a)[b];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowColStyle(object a, object b) => ((RowCol)a).Style = (C1.Win.C1FlexGrid.CellStyle)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject02()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.sGmMt6ZneXV();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject03()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.oOMMty3xVym();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject04()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.DOqMt2l3Rfa();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilter(object a) => ((Settings)a).ChatlistFilter;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilterMinute(object a) => ((Settings)a).ChatlistFilterMinute;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGuestFilterKind(object a) => ((Settings)a).GuestFilter_kind;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject05()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.O99MVHnuMAh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject06()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.gycMVMejc9C();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject07()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.saqMuSqyTpY();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatlistNodeShow(object a) => ((Settings)a).ChatlistNode_Show;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindGridRow(object a, object b, int c, int d, bool e) => ((C1FlexGridBase)a).FindRow(b, c, d, e);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilterHideNoMsg(object a) => ((Settings)a).ChatlistFilterHideNoMsg;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject08()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.bVMMVW0SxPG();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddChildNode(object a, C1.Win.C1FlexGrid.NodeTypeEnum b, object c) => ((Node)a).AddNode(b, c);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeRow(object a) => ((Node)a).Row;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject09()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.NKVMQNvmTr2();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject10()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.D5UMQI1SETm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject11()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.I7wMQRU2vBL();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNodeExpanded(object a, bool b) => ((Node)a).Expanded = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindGridRowText(object a, object b, int c, int d, bool e, bool f, bool g) => ((C1FlexGridBase)a).FindRow((string)b, c, d, e, f, g);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveGridNode(object a) => ((Node)a).RemoveNode();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCell(object a, int b, int c) => ((C1FlexGridBase)a)[b, c];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowColUserData(object a, object b) => ((RowCol)a).UserData = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object a)
        {
            return String.Concat((object[])a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject12()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.rbaM1PkJvCy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeSpan SubtractDates(DateTime a, DateTime b)
        {
            return a - b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTransferTimeout(object a) => ((Settings)a).Transfer_Timeout;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject13()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.X7SM15jipRd();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject14()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.TQQM1iwB5he();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject15()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.MjNM1vRQldK();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject16()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.yIVM1oeGhWR();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRelatedNode(object a, C1.Win.C1FlexGrid.NodeTypeEnum b) => ((Node)a).GetNode(b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureNodeVisible(object a) => ((Node)a).EnsureVisible();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FormWindowState GetWindowState(object a) => ((Form)a).WindowState;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SelectNode(object a) => ((Node)a).Select();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridCellStyle(object a, int b, int c, object d) => ((C1FlexGridBase)a).SetCellStyle(b, c, (C1.Win.C1FlexGrid.CellStyle)d);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCellStyle(object a, int b, int c) => ((C1FlexGridBase)a).GetCellStyle(b, c);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellStyleName(object a) => ((C1.Win.C1FlexGrid.CellStyle)a).Name;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteDebugLine(object a)
        {
            Debug.WriteLine((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeData(object a) => ((Node)a).Data;
        /// <summary>
        /// Children is a count returned as int, not a collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNodeChildren(object a) => ((Node)a).Children;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetOperatorState(object a, object b) => ((PublicData)a).GetOperatorState((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIndexedValue(int a)
        {
            return j746wVqrD1P(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject17()
        {
            return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.osnM1zJV54Q();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNodeData(object a, object b) => ((Node)a).Data = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEndsWith(object a, object b) => ((string)a).EndsWith((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckBool(object a)
        {
            return CheckData.Check_Bool(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserAgentName(object a)
        {
            return CheckData.GetUserAgent((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsMobileAgent(object a)
        {
            return CheckData.IsMobile((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindImageName(object a, object b) => ((PublicData)a).ChatKindImageName((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindText(object a, object b) => ((PublicData)a).CheckChatKindText((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSearchEngineName(object a)
        {
            return CheckData.GetSearchEngine((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckSourceSite(object a)
        {
            return CheckData.CheckFromYouKuToDouTouTiao((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeywordTable(object a) => ((KeywordDS)a).KeywordTB;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectTableRows(object a, object b) => ((DataTable)a).Select((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GraphicsFromImage(object a)
        {
            return Graphics.FromImage((Image)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImageA()
        {
            return Resources.srlQpCKJ8W;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object a, object b, StringComparison c) => ((string)a).StartsWith((string)b, c);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawImageAt(object a, object b, int c, int d) => ((Graphics)a).DrawImage((Image)b, c, d);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object a, object b) => ((IList)a).Add(b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYktOutImage()
        {
            return Resources.ykt_out;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYiaitaoImage()
        {
            return Resources.yiaitao;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImageB()
        {
            return Resources.XBdFzkD8sY();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DrawChatKind(object a)
        {
            return PublicData.drawchatkind((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImageC()
        {
            return Resources.tNFFoTmoiG();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject18()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.YVuSiAs0GXX();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFriendLinkImage()
        {
            return Resources.friendlink;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject19()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.DQCSiDGfrKY();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInvitedImage()
        {
            return Resources.invited;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject20()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.LxhSiO6aeec();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject21()
        {
            return zAJtpNlS3GcLEUvq5A.UgFOtqO7WOEgUi7g4o.LWEVklpQP0();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject22()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.FWgSil3y9Hp();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DrawState(object a)
        {
            return PublicData.draw((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject23()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.eP7Si3LerLX();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRobotStateImage()
        {
            return Resources.robotstate;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject24()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.Y1cSifBRCNy();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMobileImage()
        {
            return Resources.mobile;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImageD()
        {
            return Resources.H3VGqI6XDt();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedObject25()
        {
            return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.axGSirpJXQW();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNodeImage(object a, object b) => ((Node)a).Image = (Image)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNodeKey(object a, object b) => ((Node)a).Key = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeGraphics(object a) => ((Graphics)a).Dispose();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringCollectionItem(object a, int b) => ((StringCollection)a)[b];
    }
}
