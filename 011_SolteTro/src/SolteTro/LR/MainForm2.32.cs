/*
 * Moves a fixed group of seven controls and one other control between the two panels of the split
 * container uay6iSuvZe4, and handles key and mouse events. SwitchsplitContainer2 empties both
 * panels, fills the side chosen by its argument with the seven controls and the other side with
 * bDa6v4LPBNQ, then sets the splitter and the fixed panel. Any exception is passed to
 * UtilityMyTimer.Exceptionthis. HandleKeyDown moves focus to EaI6igb6gqK, and HandleGridMouseDown
 * selects the grid cell under the pointer.
 */
using SolteTro.Facade.SmartForm;
using SolteTro.Facade.SmartForm.ZZZ;
using SolteTro.Facade.WFHelper;
using SolteTro.Facade.WFHelper.GridEx;
using SolteTro.Facade.WFHelper.Helpers;
using SolteTro.Facade.WFHelper.HTMLStuff;
using C1.Win.C1FlexGrid;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        public void SwitchsplitContainer2(bool middle)
        {
            try
            {
                // Nothing is rearranged until zi06iilCEiN is assigned.
                if (zi06iilCEiN == null)
                {
                    return;
                }
                object selectedItem = comboBox3.SelectedItem;
                if (middle)
                {
                    // More than one control in Panel1 means the group of seven is already there,
                    // so a repeat call with the same argument changes nothing.
                    if (uay6iSuvZe4.Panel1.Controls.Count > 1)
                    {
                        return;
                    }
                    // Removing index 0 until the count reaches zero detaches every child, so each
                    // control can be added to its new panel.
                    while (uay6iSuvZe4.Panel1.Controls.Count > 0)
                    {
                        uay6iSuvZe4.Panel1.Controls.RemoveAt(0);
                    }
                    while (uay6iSuvZe4.Panel2.Controls.Count > 0)
                    {
                        uay6iSuvZe4.Panel2.Controls.RemoveAt(0);
                    }
                    uay6iSuvZe4.Panel1.Controls.Add(E5h6fmBkZBv);
                    uay6iSuvZe4.Panel1.Controls.Add(comboBox2);
                    uay6iSuvZe4.Panel1.Controls.Add(PqY6iMep5j4);
                    uay6iSuvZe4.Panel1.Controls.Add(comboBox1);
                    uay6iSuvZe4.Panel1.Controls.Add(rTA6iERVlaH);
                    uay6iSuvZe4.Panel1.Controls.Add(comboBox3);
                    uay6iSuvZe4.Panel1.Controls.Add(DrO6vk8N9oo);
                    uay6iSuvZe4.Panel2.Controls.Add(bDa6v4LPBNQ);
                    uay6iSuvZe4.IsSplitterFixed = false;
                    uay6iSuvZe4.Size = new Size(520, 489);
                    // Panel1 stays 180 pixels wide, and because it is the fixed panel, resizing
                    // the container only changes Panel2.
                    uay6iSuvZe4.SplitterDistance = 180;
                    uay6iSuvZe4.FixedPanel = FixedPanel.Panel1;
                }
                else
                {
                    if (uay6iSuvZe4.Panel2.Controls.Count > 1)
                    {
                        return;
                    }
                    while (uay6iSuvZe4.Panel1.Controls.Count > 0)
                    {
                        uay6iSuvZe4.Panel1.Controls.RemoveAt(0);
                    }
                    while (uay6iSuvZe4.Panel2.Controls.Count > 0)
                    {
                        uay6iSuvZe4.Panel2.Controls.RemoveAt(0);
                    }
                    uay6iSuvZe4.Panel2.Controls.Add(E5h6fmBkZBv);
                    uay6iSuvZe4.Panel2.Controls.Add(comboBox2);
                    uay6iSuvZe4.Panel2.Controls.Add(PqY6iMep5j4);
                    uay6iSuvZe4.Panel2.Controls.Add(comboBox1);
                    uay6iSuvZe4.Panel2.Controls.Add(rTA6iERVlaH);
                    uay6iSuvZe4.Panel2.Controls.Add(comboBox3);
                    uay6iSuvZe4.Panel2.Controls.Add(DrO6vk8N9oo);
                    uay6iSuvZe4.IsSplitterFixed = false;
                    uay6iSuvZe4.Panel1.Controls.Add(bDa6v4LPBNQ);
                    uay6iSuvZe4.Size = new Size(520, 489);
                    // The splitter is placed from the height of wto6iqZ2FDi.Panel2, leaving about
                    // 188 pixels below it. For a height of 600 it sits at 412. Fixing Panel2 keeps
                    // that strip the same size when the container resizes.
                    uay6iSuvZe4.SplitterDistance = wto6iqZ2FDi.Panel2.Height - 188;
                    uay6iSuvZe4.FixedPanel = FixedPanel.Panel2;
                }
            }
            catch (Exception exception)
            {
                UtilityMyTimer.Exceptionthis(exception);
            }
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Up or Down with no modifier keeps focus where it is. Any other key, or an arrow key
            // held with a modifier, sends focus to EaI6igb6gqK.
            if (e.Modifiers == Keys.None && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                return;
            }
            EaI6igb6gqK.Focus();
        }

        private void HandleGridError(object sender, GridErrorEventArgs e)
        {
        }

        private void HandleGridMouseDown(object sender, MouseEventArgs e)
        {
            // The click position is tested against zi06iilCEiN, and the row and column that
            // HitTest reports are then selected.
            HitTestInfo hitTestInfo = zi06iilCEiN.HitTest(e.X, e.Y);
            zi06iilCEiN.Select(hitTestInfo.Row, hitTestInfo.Column);
        }
    }
}
