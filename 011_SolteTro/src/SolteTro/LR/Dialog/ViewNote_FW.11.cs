/*
 * Handles events of a form that shows notes in a DataGridView (Yu56mcKSWU2) under tabs: reloading
 * the list, reacting to tab changes, cell clicks and mouse-downs, and formatting cells differently
 * per column. The refresh and tab handlers first compare CoZ510LWwuEUjcfDhW9E(a6N6mS6i6XI) with
 * XBr6mMXLEqt or LNQ6mEg5me4, and act only on a match. The many one-line static members take
 * object arguments, cast them to a WinForms type and set one property or call one method, so
 * callers can work through untyped values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
  public partial class ViewNote_FW : Form
  {
    /// <summary>
    /// Does nothing unless the tab check matches XBr6mMXLEqt. Otherwise it calls j3u60Vuwve8 with
    /// an empty string before reloading from YXb6mdfp7gE, which is the same source the XBr6mMXLEqt
    /// branch of the tab handler uses.
    /// </summary>
    private void NoteList_Refresh(object a, EventArgs b)
    {
      if (CoZ510LWwuEUjcfDhW9E(a6N6mS6i6XI) != XBr6mMXLEqt)
      {
        return;
      }

      j3u60Vuwve8("");
      p7Q60M0tc6S(j7GJGgL12h5krTqc4CNB(YXb6mdfp7gE));
    }
    /// <summary>
    /// Each wrapper here casts before calling, so an argument of the wrong type throws
    /// InvalidCastException, and a null argument throws NullReferenceException on the call.
    /// </summary>
    internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();
    internal static void DisposeForm(object a, bool b) => ((ViewNote_FW)a).Dispose(b);
    internal static bool ReturnTrue() => true;

    /// <summary>
    /// Only two tab values lead to work, and any other value leaves the controls and the list
    /// untouched. Each branch derives one flag and applies it to both bkg6mT4rdfo and YSM6mPfeGYe,
    /// so the two controls are always enabled or disabled together.
    /// </summary>
    private void NoteTabs_SelectedIndexChanged(object a, EventArgs b)
    {
      if (CoZ510LWwuEUjcfDhW9E(a6N6mS6i6XI) == LNQ6mEg5me4)
      {
        // The flag is true only for a positive count: a result of 0 disables both controls, while
        // 3 enables them.
        bool enabled = k0WWJTLWDbyRX43TFO32(YdmFZhLmXbLEkbN5FhWC(ulHI4iLmg48LtgJq7gAa(GFZ6m0WqGRi))) > 0;
        Kd2ylML1NXgpgBRa3Uqp(bkg6mT4rdfo, enabled);
        Kd2ylML1NXgpgBRa3Uqp(YSM6mPfeGYe, enabled);
        j3u60Vuwve8("");
        p7Q60M0tc6S(j7GJGgL12h5krTqc4CNB(eAp60LCpQ7V));
        return;
      }

      if (CoZ510LWwuEUjcfDhW9E(a6N6mS6i6XI) != XBr6mMXLEqt)
      {
        return;
      }

      // Mirrors the first branch but reads hjy6mm4DCl3 and reloads from YXb6mdfp7gE instead of
      // GFZ6m0WqGRi and eAp60LCpQ7V.
      bool selectEnabled = k0WWJTLWDbyRX43TFO32(YdmFZhLmXbLEkbN5FhWC(ulHI4iLmg48LtgJq7gAa(hjy6mm4DCl3))) > 0;
      Kd2ylML1NXgpgBRa3Uqp(bkg6mT4rdfo, selectEnabled);
      Kd2ylML1NXgpgBRa3Uqp(YSM6mPfeGYe, selectEnabled);
      j3u60Vuwve8("");
      p7Q60M0tc6S(j7GJGgL12h5krTqc4CNB(YXb6mdfp7gE));
    }
    internal static bool ReturnFalse() => false;

    /// <summary>
    /// Header clicks arrive with row index -1 and are ignored, as are clicks in any column other
    /// than the one that matches GetString(176266).
    /// </summary>
    private void NoteGrid_CellClick(object a, DataGridViewCellEventArgs b)
    {
      if (WsVFYrLUEAObGoInptsQ(b) == -1)
      {
        return;
      }

      if (!hbZqP4L1JPVrc5vFU96Q(fpRb2oLWBdH0rlMWdwTi(NU6X09LWF6PHmsAy6XNW(GetColumns(Yu56mcKSWU2), B5h4s1LUYkSTLXsGLqFo(b))), GetString(176266)))
      {
        return;
      }

      string text = eSgWDLLWt515tahvJjAk(bPiPZMLUgsw6LhylZro5(grqX4uLUknRYHnJs0TTF(QELqmXLUoc4D8udb2nQL(JxDPPYLUKmGDQXO4Rq4Y(Yu56mcKSWU2), WsVFYrLUEAObGoInptsQ(b))), B5h4s1LUYkSTLXsGLqFo(b))).ToString();
      // s9c60qhF0Um runs only when AOEj5kL14Y0gxbtJfh5V rejects the clicked cell's text.
      if (!AOEj5kL14Y0gxbtJfh5V(text))
      {
        s9c60qhF0Um();
      }
    }
    internal static RuntimeTypeHandle ResolveTypeHandle(int token)
    {
      return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
    }
    internal static Type TypeFromHandle(RuntimeTypeHandle a)
    {
      return Type.GetTypeFromHandle(a);
    }

    /// <summary>
    /// Picks one of three column cases by comparing the column against different GetString keys.
    /// Columns that match none of them keep the grid's default formatting.
    /// </summary>
    private void NoteGrid_CellFormatting(object a, DataGridViewCellFormattingEventArgs b)
    {
      if (hbZqP4L1JPVrc5vFU96Q(fpRb2oLWBdH0rlMWdwTi(NU6X09LWF6PHmsAy6XNW(GetColumns(Yu56mcKSWU2), ugdiquLWPoptCYpQ3W82(b))), GetString(176018)))
      {
        object value = eSgWDLLWt515tahvJjAk(tmEO8XLWHvx89vbwtlNj(Yu56mcKSWU2, GetString(176464), arKJd6LWatT1NK6jS1qh(b)));

        // A null cell value counts as false for both flags, so a row missing these values gets the
        // plain style.
        bool isTitle = value != null && hbZqP4L1JPVrc5vFU96Q(value.ToString(), GetString(16558));
        object code = eSgWDLLWt515tahvJjAk(tmEO8XLWHvx89vbwtlNj(Yu56mcKSWU2, GetString(176668), arKJd6LWatT1NK6jS1qh(b)));
        bool hasCode = code != null && !AOEj5kL14Y0gxbtJfh5V(code.ToString());

        // The text is built from two parts, the first chosen by isTitle and the second by hasCode,
        // which gives four possible combinations.
        string text = (string)(isTitle ? YJ9EieL10eD5XiUX6fVx(EfBl0kLWI6yrWnITqeP2(), GetString(123994)) : YJ9EieL10eD5XiUX6fVx(Gu4WccLWQCvaU2ySgCIq(), GetString(123994)));
        text = (string)YJ9EieL10eD5XiUX6fVx(text, hasCode ? YJ9EieL10eD5XiUX6fVx(f4NAN8LW5RsLv80rbI7u(), GetString(123994)) : YJ9EieL10eD5XiUX6fVx(rbPyswLW6Ye8c91R3NNI(), GetString(123994)));
        ncttweLW1ilHFZXTsIp6(b, text);

        // The combined case is tested first; otherwise the title-only branch would catch it and
        // the italic would be lost. new Font(prototype, style) replaces the style instead of
        // adding to it.
        if (hasCode && isTitle)
        {
          cByE54LWUl6ZyVTOG3ta(S8W67ILWm3ac4BhRyUx3(b), a4PVyALUseoGvjH2JEcs());
          WyTwhZLUwUmfli7ZAjtS(S8W67ILWm3ac4BhRyUx3(b), new Font((Font)Ypq7E9LWzPsbCrJYZauG(S8W67ILWm3ac4BhRyUx3(b)), FontStyle.Bold | FontStyle.Italic));
        }
        else if (isTitle)
        {
          cByE54LWUl6ZyVTOG3ta(S8W67ILWm3ac4BhRyUx3(b), zkGewMLWW3iQbXssiw0E());
          WyTwhZLUwUmfli7ZAjtS(S8W67ILWm3ac4BhRyUx3(b), new Font((Font)Ypq7E9LWzPsbCrJYZauG(S8W67ILWm3ac4BhRyUx3(b)), FontStyle.Bold));
        }
        else if (hasCode)
        {
          cByE54LWUl6ZyVTOG3ta(S8W67ILWm3ac4BhRyUx3(b), c86lEvLULTgf2BwMIB7a());
          WyTwhZLUwUmfli7ZAjtS(S8W67ILWm3ac4BhRyUx3(b), new Font((Font)Ypq7E9LWzPsbCrJYZauG(S8W67ILWm3ac4BhRyUx3(b)), FontStyle.Italic));
        }
        else
        {
          cByE54LWUl6ZyVTOG3ta(S8W67ILWm3ac4BhRyUx3(b), ksl6USLUhxr9JuD79dJu());
        }

        return;
      }

      if (hbZqP4L1JPVrc5vFU96Q(fpRb2oLWBdH0rlMWdwTi(NU6X09LWF6PHmsAy6XNW(GetColumns(Yu56mcKSWU2), ugdiquLWPoptCYpQ3W82(b))), GetString(176390)))
      {
        string text = rjCM1NLUbZ5XU3ZvUSMh(b).ToString();
        // IndexOf-style result: any position from 0 up means the marker was found, so the text is
        // replaced by IwdeAXLmZ5kL3I1Fwbur(text); otherwise the value is displayed unchanged.
        if (jO301WLmSAXQursHUMDI(text, GetString(181366)) > -1)
        {
          ncttweLW1ilHFZXTsIp6(b, IwdeAXLmZ5kL3I1Fwbur(text));
        }

        return;
      }

      if (!hbZqP4L1JPVrc5vFU96Q(fpRb2oLWBdH0rlMWdwTi(NU6X09LWF6PHmsAy6XNW(GetColumns(Yu56mcKSWU2), ugdiquLWPoptCYpQ3W82(b))), GetString(175890)))
      {
        return;
      }

      // Looks up the cell value in notekindtb and displays column 0 of the row it finds. When no
      // row is found, or the text found is empty, the value from mIJ3xoLUTR6qWgCwXtkI is shown
      // instead.
      string kindName = "";
      DataRow dataRow = (DataRow)k1cDM3LW7T2jfi0Krt11(YdmFZhLmXbLEkbN5FhWC(notekindtb), rjCM1NLUbZ5XU3ZvUSMh(b));
      if (dataRow != null)
      {
        kindName = PwPWFCLWJ6aPA9elSobl(dataRow, 0).ToString();
      }

      if (VLd5L1LWqKe8ItDtML3S(kindName, string.Empty))
      {
        kindName = (string)mIJ3xoLUTR6qWgCwXtkI();
      }

      ncttweLW1ilHFZXTsIp6(b, kindName);
    }
    /// <summary>
    /// The handlers' column and text comparisons take their strings from this lookup by integer
    /// key.
    /// </summary>
    internal static object GetString(int a)
    {
      return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(a);
    }

    private void NoteGrid_CellMouseClick(object a, DataGridViewCellMouseEventArgs b)
    {
    }
    internal static object GetPanel1(object a) => ((SplitContainer)a).Panel1;
    internal static void SuspendControlLayout(object a) => ((Control)a).SuspendLayout();
    internal static object GetPanel2(object a) => ((SplitContainer)a).Panel2;
    internal static void BeginInitObject(object a) => ((ISupportInitialize)a).BeginInit();
    internal static void SuspendLayoutOf(object a) => ((Control)a).SuspendLayout();
    /// <summary>
    /// The resource name is cast to string, so a value that is not a string throws before
    /// ApplyResources runs.
    /// </summary>
    internal static void ApplyResources(object a, object b, object c) => ((ComponentResourceManager)a).ApplyResources(b, (string)c);
    internal static void SetFixedPanel(object a, FixedPanel b) => ((SplitContainer)a).FixedPanel = b;

    /// <summary>
    /// A row index of -1 or less means the pointer is on a header, so the context menu is cleared
    /// and no menu opens there. On a data row, uja60lwXAcF is attached and the row index is passed
    /// to uq5S65LU54EaaWjSgP3H along with YXb6mdfp7gE.
    /// </summary>
    private void NoteGrid_CellMouseDown(object a, DataGridViewCellMouseEventArgs b)
    {
      bool noRow = l0l6WiLU6pI08ka8k4L8(b) <= -1;
      if (noRow)
      {
        SetContextMenuStrip(Yu56mcKSWU2, null);
        return;
      }

      SetContextMenuStrip(Yu56mcKSWU2, uja60lwXAcF);
      uq5S65LU54EaaWjSgP3H(YXb6mdfp7gE, l0l6WiLU6pI08ka8k4L8(b));
    }
    internal static void SetControlName(object a, object b) => ((Control)a).Name = (string)b;
    internal static object GetControls(object a) => ((Control)a).Controls;
    internal static void AddControl(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);
    internal static void SetSelectedIndex(object a, int b) => ((TabControl)a).SelectedIndex = b;
    /// <summary>
    /// The handler is cast to EventHandler, so a delegate of any other type throws
    /// InvalidCastException instead of being attached.
    /// </summary>
    internal static void AddSelectedIndexChanged(object a, object b) => ((TabControl)a).SelectedIndexChanged += (EventHandler)b;
    internal static void SetUseVisualStyleBackColor(object a, bool b) => ((TabPage)a).UseVisualStyleBackColor = b;
    internal static void SetAllowUserToAddRows(object a, bool b) => ((DataGridView)a).AllowUserToAddRows = b;
    internal static void SetAllowUserToDeleteRows(object a, bool b) => ((DataGridView)a).AllowUserToDeleteRows = b;
    internal static void SetAllowUserToResizeRows(object a, bool b) => ((DataGridView)a).AllowUserToResizeRows = b;
    internal static void SetAutoGenerateColumns(object a, bool b) => ((DataGridView)a).AutoGenerateColumns = b;
    internal static void SetColumnHeadersHeightSizeMode(object a, DataGridViewColumnHeadersHeightSizeMode b) => ((DataGridView)a).ColumnHeadersHeightSizeMode = b;
    internal static object GetColumns(object a) => ((DataGridView)a).Columns;
    internal static void AddColumnRange(object a, object b) => ((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b);
    internal static void SetContextMenuStrip(object a, object b) => ((Control)a).ContextMenuStrip = (ContextMenuStrip)b;
    internal static void SetDataSource(object a, object b) => ((DataGridView)a).DataSource = b;
    internal static void SetMultiSelect(object a, bool b) => ((DataGridView)a).MultiSelect = b;
    internal static void SetReadOnly(object a, bool b) => ((DataGridView)a).ReadOnly = b;
    internal static void SetRowHeadersVisible(object a, bool b) => ((DataGridView)a).RowHeadersVisible = b;
    internal static object GetRowTemplate(object a) => ((DataGridView)a).RowTemplate;
    internal static void SetRowHeight(object a, int b) => ((DataGridViewRow)a).Height = b;
    internal static void SetSelectionMode(object a, DataGridViewSelectionMode b) => ((DataGridView)a).SelectionMode = b;
    internal static void AddCellMouseDown(object a, object b) => ((DataGridView)a).CellMouseDown += (DataGridViewCellMouseEventHandler)b;
    internal static void AddCellFormatting(object a, object b) => ((DataGridView)a).CellFormatting += (DataGridViewCellFormattingEventHandler)b;
  }
}
