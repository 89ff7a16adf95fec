// A link label on a tool strip (the page links of the history records and contacts lists; RecordsSqliteFrm and
// ContactsFrm subscribe to LinkClicked), which no file holds: a ToolStripControlHost around a LinkLabel.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class ToolStripLinkLabel : ToolStripControlHost
    {
        public ToolStripLinkLabel() : base(new LinkLabel { AutoSize = true }) { }

        public LinkLabel LinkLabel => (LinkLabel)Control;

        /// <summary>False shows the text as plain text that raises no LinkClicked.</summary>
        public bool IsLink
        {
            get => LinkLabel.Links.Count > 0;
            set { LinkLabel.Links.Clear(); if (value) LinkLabel.Links.Add(0, LinkLabel.Text.Length); }
        }

        public event LinkLabelLinkClickedEventHandler LinkClicked
        {
            add => LinkLabel.LinkClicked += value;
            remove => LinkLabel.LinkClicked -= value;
        }
    }
}
