/*
 * Updates the form's progress bar and status label safely from any thread, and checks whether the
 * first node of an XML node list has text.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace SolteTro.LR.Dialog
{
  public partial class SetCannFrm : Form
  {
    private void UpdateProgress(int btValue)
    {
      try
      {
        if (statusBar.InvokeRequired)
        {
          // Re-invokes this method with the same value on the control's thread, then returns so
          // the updates below run only there.
          statusBar.Invoke(new dgtProess(UpdateProgress), new object[1]
          {
            btValue
          });
          return;
        }
        // A value of zero ends progress: the bar is reset and hidden, and the label shows the
        // session text.
        bool flag = btValue == 0;
        if (flag)
        {
          progressBar.Value = 0;
          progressBar.Visible = false;
          statusLabel.Text = ReadUserSession();
        }
        else
        {
          progressBar.Value = btValue;
        }
      }
      catch
      {
      }
    }

    private int ValidateNodes(XmlNodeList nodes)
    {
      int result;
      try
      {
        bool flag;
        if (nodes == null || nodes.Count <= 0)
        {
          flag = true;
        }
        else
        {
          flag = !string.IsNullOrEmpty(nodes[0].InnerText);
        }
        // Yields 1 only when the first node's text is empty; a null or empty list, or any
        // exception, yields 0.
        result = flag ? 0 : 1;
      }
      catch
      {
        result = 0;
      }
      return result;
    }
  }
}
