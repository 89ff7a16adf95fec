/*
 * Loads note HTML into the control vvv60i6bZQ0, handles clicks on links in that HTML, creates a
 * file key and a table keyed by it, and advances a percentage value in steps. HTML given to
 * HtmlString before the page has a body is held in vvv60i6bZQ0.Tag until DocumentCompleted writes
 * it into the body. DocumentCompleted also attaches Body_Click, which reads the active anchor
 * through the MSHTML document interfaces.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using LiveReception.Module;
using Utility;
using mshtml;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNote_FW : Form
    {
        #region Private Method &  Event Override

        private void DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Tag holds HTML that the HtmlString setter could not apply yet; it is cleared after
            // use so later completions do not write it again.
            if (vvv60i6bZQ0.Tag != null)
            {
                vvv60i6bZQ0.Document.Body.InnerHtml = vvv60i6bZQ0.Tag.ToString();
                vvv60i6bZQ0.Tag = null;
            }

            // Removing before adding keeps repeated completions from stacking Body_Click handlers
            // on the same body.
            vvv60i6bZQ0.Document.Body.Click -= new HtmlElementEventHandler(Body_Click);
            vvv60i6bZQ0.Document.Body.Click += new HtmlElementEventHandler(Body_Click);
        }

        private void Body_Click(object sender, HtmlElementEventArgs e)
        {
            if (vvv60i6bZQ0.Document.Body == null)
            {
                return;
            }

            IHTMLDocument2 doc = vvv60i6bZQ0.Document.DomDocument as IHTMLDocument2;

            // Only clicks whose active element is an anchor are handled; any other click is
            // ignored.
            IHTMLAnchorElement fileLink = doc.activeElement as IHTMLAnchorElement;
            if (fileLink == null)
            {
                return;
            }

            // An anchor whose nameProp is "img" goes to s9c60qhF0Um; any other anchor's nameProp
            // is passed to Process.Start.
            if (fileLink.nameProp == "img")
            {
                s9c60qhF0Um();
                return;
            }

            Process.Start(fileLink.nameProp);
            // Setting ReturnValue to false cancels the browser's own handling of the click.
            e.ReturnValue = false;
        }

        private void Document_Click(object sender, EventArgs e)
        {
            if (vvv60i6bZQ0.Document.Body == null)
            {
                return;
            }
            IHTMLDocument2 doc = vvv60i6bZQ0.Document.DomDocument as IHTMLDocument2;
            // Unlike Body_Click, any active anchor here leads to s9c60qhF0Um, whatever its
            // nameProp.
            IHTMLAnchorElement fileLink = doc.activeElement as IHTMLAnchorElement;
            if (fileLink == null)
            {
                return;
            }

            s9c60qhF0Um();
        }

        #endregion

        #region private template method
        private void BindFile()
        {
            // Each call makes a new GUID, so Ovh6mv168Je gets a new key, and the earlier table is
            // replaced by one holding only that key, mapped to an empty string.
            string fileId = Guid.NewGuid().ToString();

            Ovh6mv168Je = "*File*Note*" + fileId;
            Bdf6mfJCeEM = new Hashtable();

            Bdf6mfJCeEM.Add(Ovh6mv168Je, "");
        }

        private string HtmlString
        {
            get
            {
                string str = "";
                if (vvv60i6bZQ0.Document.Body != null)
                    str = vvv60i6bZQ0.Document.Body.InnerHtml;
                return str;
            }
            set
            {
                string s = value;

                if (string.IsNullOrEmpty(s))
                {
                    s = "";
                }

                s = s.Replace("file://", "");
                s = Regex.Replace(s, @"<FeildID>ImgPath</FeildID>", @"File\Image", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"<FeildID>PrintArea</FeildID>", @"業務受付", RegexOptions.IgnoreCase);

                s = Regex.Replace(s, @"<FeildID>PrintID</FeildID>", @"ログイン利用者", RegexOptions.IgnoreCase);

                s = s.Trim();
                try
                {
                    // With no body yet, the text waits in Tag for DocumentCompleted.
                    if (vvv60i6bZQ0.Document.Body == null)
                    {
                        vvv60i6bZQ0.Tag = s;
                    }
                    else
                    {
                        string current = vvv60i6bZQ0.Document.Body.InnerHtml;
                        // When both the current and the new HTML are non-empty, the body is
                        // rewritten only if they differ ignoring case; if either is empty, it is
                        // always written.
                        if (!string.IsNullOrEmpty(current) && !string.IsNullOrEmpty(s))
                        {
                            if (current.ToLower() != s.ToLower())
                            {
                                vvv60i6bZQ0.Document.Body.InnerHtml = s;
                            }
                        }
                        else
                        {
                            vvv60i6bZQ0.Document.Body.InnerHtml = s;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception's text is passed to a new MyGreatMessageBox instead of
                    // propagating.
                    new MyGreatMessageBox(ex.ToString());
                }
            }
        }

        private void PercentLoadCheck()
        {
            // The step is chosen from the current Value: below 65 it adds 5.2, from 65 to 84 it
            // adds 1.6, from 85 to 94 it adds 0.2, and from 95 to 99 it adds 0.04; at 100 nothing
            // changes. For example, a total of 62.4 grows to 67.6, and Value becomes 68.
            if (PEb60aIXuZk.Value >= 65)
            {
                if (PEb60aIXuZk.Value >= 85)
                {
                    if (PEb60aIXuZk.Value >= 95)
                    {
                        if (PEb60aIXuZk.Value >= 100)
                        {
                            return;
                        }

                        uvV6mrJXMbt += 0.04;
                        // Value is written only while the running total uvV6mrJXMbt is at most
                        // 100, and it is rounded to the nearest integer.
                        if (uvV6mrJXMbt <= 100)
                        {
                            PEb60aIXuZk.Value = Convert.ToInt32(uvV6mrJXMbt);
                        }
                    }
                    else
                    {
                        uvV6mrJXMbt += 0.2;
                        if (uvV6mrJXMbt <= 100)
                        {
                            PEb60aIXuZk.Value = Convert.ToInt32(uvV6mrJXMbt);
                        }
                    }
                }
                else
                {
                    uvV6mrJXMbt += 1.6;
                    if (uvV6mrJXMbt <= 100)
                    {
                        PEb60aIXuZk.Value = Convert.ToInt32(uvV6mrJXMbt);
                    }
                }
            }
            else
            {
                uvV6mrJXMbt += 5.2;
                if (uvV6mrJXMbt <= 100)
                {
                    PEb60aIXuZk.Value = Convert.ToInt32(uvV6mrJXMbt);
                }
            }
        }
        
        #endregion

    }
}
