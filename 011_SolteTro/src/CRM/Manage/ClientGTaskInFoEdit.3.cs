/*
 * Static helpers for the task edit form, each casting its object arguments to a concrete type and
 * forwarding one member access, operator or library call, so callers can pass values as plain
 * objects. Arguments of the wrong type throw InvalidCastException at the cast. The helpers keep no
 * state of their own; any state they touch belongs to the objects passed in. They cover message
 * boxes, task token and actual times, saving database changes, tab selection, contact fields, key
 * checks, background worker control and data row lookups.
 */
namespace CRM.Manage
{
    using CRM.Manage.UC;
    using CRM.Models;
    using CRM.SQLiteDataHelper;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using WeiXin.Common;
    using WeiXin.Models;

    public partial class ClientGTaskInFoEdit : CRMFormBase
    {
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string) text, (string) caption, buttons, icon);
        }

        internal static void SetTokenTime(object task, long value)
        {
            ((TaskConfig) task).TokenTime = value;
        }

        internal static long GetTokenTime(object task)
        {
            return ((TaskConfig) task).TokenTime;
        }

        /// <summary>
        /// Returns whatever count the context's SaveChanges reports; any exception it raises passes
        /// straight to the caller.
        /// </summary>
        internal static int SaveDbChanges(object db)
        {
            return ((SQLiteDbContext) db).SaveChanges();
        }

        internal static void NotifyDataBaseChange(object syncDataBase)
        {
            ((ISyncDataBase) syncDataBase).DataBaseChange();
        }

        /// <summary>
        /// On a form shown modally, setting DialogResult to anything other than None closes the
        /// form.
        /// </summary>
        internal static void SetFormDialogResult(object form, DialogResult result)
        {
            ((Form) form).DialogResult = result;
        }

        internal static int CountTasksByName(object taskSet, object condition)
        {
            return ((IDbSet<TaskConfig>) taskSet).GetCount((string) condition);
        }

        /// <summary>
        /// Decimal addition throws OverflowException past decimal.MaxValue whether or not the code
        /// runs in a checked context.
        /// </summary>
        internal static decimal AddDecimals(decimal first, decimal second)
        {
            return first + second;
        }

        internal static object FormatHourText(double hour)
        {
            return DateTimeExtend.HourToString(hour);
        }

        /// <summary>
        /// DateTime comparison uses Ticks only and ignores Kind, so a local and a UTC value of the
        /// same instant can compare unequal.
        /// </summary>
        internal static bool IsFirstDateLater(DateTime first, DateTime second)
        {
            return first > second;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        internal static Color GetYellowColor()
        {
            return Color.Yellow;
        }

        internal static DateTime GetActualTime(object task)
        {
            return ((TaskConfig) task).ActualTime;
        }

        /// <summary>
        /// Like the later-date check, this compares Ticks alone, so the Kind of either value plays
        /// no part.
        /// </summary>
        internal static bool AreDatesDifferent(DateTime first, DateTime second)
        {
            return first != second;
        }

        internal static void SetSelectedTabPage(object tabControl, object tabPage)
        {
            ((TabControl) tabControl).SelectedTab = (TabPage) tabPage;
        }

        internal static void RefreshDataView2(object view)
        {
            ((UCViewBase) view).RefreshDataView();
        }

        internal static int GetPagingRowTotal(object pagingParam)
        {
            return ((PagingParam) pagingParam).RowTotal;
        }

        /// <summary>
        /// string.Concat treats null arguments as empty, so (null, "a", 1) yields "a1".
        /// </summary>
        internal static object ConcatThreeValues(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        internal static bool GetContactStatus(object contact)
        {
            return ((ContactInFo) contact).Status;
        }

        internal static int GetContactCount(object contacts)
        {
            return ((List<ContactInFo>) contacts).Count;
        }

        internal static void SetContactId2(object contact, object id)
        {
            ((ContactInFo) contact).ID = (string) id;
        }

        internal static void SetContactName(object contact, object name)
        {
            ((ContactInFo) contact).Name = (string) name;
        }

        internal static bool IsWorkerBusy(object worker)
        {
            return ((BackgroundWorker) worker).IsBusy;
        }

        /// <summary>
        /// The string operator compares values, not references, and two nulls count as equal.
        /// </summary>
        internal static bool AreStringsEqual(object first, object second)
        {
            return (string) first == (string) second;
        }

        internal static bool IsCheckBoxChecked(object checkBox)
        {
            return ((CheckBox) checkBox).Checked;
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is still running, so
        /// callers can check IsWorkerBusy first.
        /// </summary>
        internal static void RunBackgroundWorker(object worker)
        {
            ((BackgroundWorker) worker).RunWorkerAsync();
        }

        internal static object GetControlName(object control)
        {
            return ((Control) control).Name;
        }

        /// <summary>
        /// Control reports only the Ctrl modifier, while KeyCode below excludes modifiers, so a
        /// Ctrl+S check needs both calls.
        /// </summary>
        internal static bool IsControlKeyPressed(object keyEventArgs)
        {
            return ((KeyEventArgs) keyEventArgs).Control;
        }

        internal static Keys GetKeyCode(object keyEventArgs)
        {
            return ((KeyEventArgs) keyEventArgs).KeyCode;
        }

        internal static object GetSelectedTabPage(object tabControl)
        {
            // SelectedTab is null when the TabControl has no pages.
            return ((TabControl) tabControl).SelectedTab;
        }

        /// <summary>
        /// Reading Result rethrows any exception the DoWork handler raised, so callers should check
        /// Error first.
        /// </summary>
        internal static object GetWorkerResult(object completedEventArgs)
        {
            return ((RunWorkerCompletedEventArgs) completedEventArgs).Result;
        }

        /// <summary>
        /// A column holding no value returns DBNull.Value rather than null, and an unknown column
        /// name throws.
        /// </summary>
        internal static object GetRowViewValue(object rowView, object columnName)
        {
            return ((DataRowView) rowView)[(string) columnName];
        }

        internal static void LogException(object exception)
        {
            SolteTro.LR.DebugLogger.debug((Exception) exception);
        }

        /// <summary>
        /// The value set here becomes the Result of the RunWorkerCompleted event arguments that
        /// GetWorkerResult reads.
        /// </summary>
        internal static void SetDoWorkResult(object doWorkEventArgs, object result)
        {
            ((DoWorkEventArgs) doWorkEventArgs).Result = result;
        }
    }
}
