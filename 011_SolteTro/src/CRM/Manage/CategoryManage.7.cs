/*
 * Static adapters that let the rest of CategoryManage reach WinForms controls, ADO.NET data sets,
 * the HTTP handler, category records and global user state through parameters typed as object.
 * Each method is a single statement: it casts its arguments to the type it needs, then makes one
 * property read or write, call, event subscription or constant lookup, and hands back any
 * reference result as object. An argument of the wrong runtime type fails with
 * InvalidCastException at the cast. A null target passes the cast and fails with
 * NullReferenceException at the member access. No state is kept here, so ordering rules such as
 * SuspendLayout before ResumeLayout, BeginInit before EndInit, and MoveNext before Current are the
 * caller's to keep.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CRM.Models;
using CRM.Manage.DataManage;

namespace CRM.Manage
{
    public partial class CategoryManage : CRMFormBase
    {
        /// <summary>
        /// The index points into the tree's ImageList and is the default image for nodes that set
        /// no index of their own.
        /// </summary>
        internal static void SetTreeViewImageIndex(object treeView, int index)
        {
            ((TreeView)treeView).ImageIndex = index;
        }

        internal static void SetTreeViewImageList(object treeView, object imageList)
        {
            ((TreeView)treeView).ImageList = (ImageList)imageList;
        }

        internal static void SetTreeViewSelectedImageIndex(object treeView, int index)
        {
            ((TreeView)treeView).SelectedImageIndex = index;
        }

        /// <summary>
        /// BeforeSelect handlers receive a TreeViewCancelEventArgs, so a handler can set Cancel to
        /// block a selection, including one made through SetTreeViewSelectedNode.
        /// </summary>
        internal static void SubscribeTreeViewBeforeSelect(object treeView, object handler)
        {
            ((TreeView)treeView).BeforeSelect += (TreeViewCancelEventHandler)handler;
        }

        /// <summary>
        /// Assigning an ImageListStreamer replaces every image the list holds, so key names set
        /// afterwards through SetImageKeyName apply to the images from this stream.
        /// </summary>
        internal static void SetImageListStream(object imageList, object stream)
        {
            ((ImageList)imageList).ImageStream = (ImageListStreamer)stream;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetImageListTransparentColor(object imageList, Color color)
        {
            ((ImageList)imageList).TransparentColor = color;
        }

        internal static object GetImageListImages(object imageList)
        {
            return ((ImageList)imageList).Images;
        }

        /// <summary>
        /// The index must already exist in the collection, or SetKeyName throws. The name lets an
        /// image be looked up by key as well as by position.
        /// </summary>
        internal static void SetImageKeyName(object images, int index, object name)
        {
            ((ImageList.ImageCollection)images).SetKeyName(index, (string)name);
        }

        internal static void SetGroupBoxTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }

        internal static void SetControlAutoSize(object control, bool value)
        {
            ((Control)control).AutoSize = value;
        }

        internal static void SubscribeControlDoubleClick(object control, object handler)
        {
            ((Control)control).DoubleClick += (EventHandler)handler;
        }

        internal static void SetButtonImage(object button, object image)
        {
            ((ButtonBase)button).Image = (Image)image;
        }

        internal static void SetButtonUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static void SetLabelBorderStyle(object label, BorderStyle style)
        {
            ((Label)label).BorderStyle = style;
        }

        internal static void SetLabelImage(object label, object image)
        {
            ((Label)label).Image = (Image)image;
        }

        internal static void SetLabelImageAlign(object label, ContentAlignment align)
        {
            ((Label)label).ImageAlign = align;
        }

        internal static void SetControlPadding(object control, Padding padding)
        {
            ((Control)control).Padding = padding;
        }

        internal static void SetLabelTextAlign(object label, ContentAlignment align)
        {
            ((Label)label).TextAlign = align;
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static void SetControlForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        /// <summary>
        /// Multiline must be true before a TextBox honours a height larger than one text line.
        /// </summary>
        internal static void SetTextBoxMultiline(object textBox, bool value)
        {
            ((TextBoxBase)textBox).Multiline = value;
        }

        internal static void SetDataSetName(object dataSet, object name)
        {
            ((DataSet)dataSet).DataSetName = (string)name;
        }

        /// <summary>
        /// ExcludeSchema is accepted only on a class derived from DataSet; on a plain DataSet the
        /// setter throws InvalidOperationException.
        /// </summary>
        internal static void SetDataSetSchemaSerializationMode(object dataSet, SchemaSerializationMode mode)
        {
            ((DataSet)dataSet).SchemaSerializationMode = mode;
        }

        internal static void SetContainerControlAutoScaleMode(object control, AutoScaleMode mode)
        {
            ((ContainerControl)control).AutoScaleMode = mode;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        /// <summary>
        /// ClientSize sets the inner area and excludes the border and title bar, so the form's
        /// outer Size comes out larger.
        /// </summary>
        internal static void SetFormClientSize(object form, Size size)
        {
            ((Form)form).ClientSize = size;
        }

        internal static object GetControlControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetFormMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetFormShowIcon(object form, bool value)
        {
            ((Form)form).ShowIcon = value;
        }

        internal static void SetFormStartPosition(object form, FormStartPosition position)
        {
            ((Form)form).StartPosition = position;
        }

        /// <summary>
        /// The boolean chooses whether a pending layout runs at once. The call is only meaningful
        /// after a matching SuspendLayout on the same control.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Closes a BeginInit/EndInit bracket. Components that buffer property changes apply them
        /// here, so this must follow every property assignment inside the bracket.
        /// </summary>
        internal static void EndInitialization(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Has the same body as ResumeControlLayout.
        /// </summary>
        internal static void ResumeControlLayoutAfterUpdate(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Has the same body as PerformControlLayout and forces layout logic to run now, even while
        /// layout is suspended.
        /// </summary>
        internal static void ApplyControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void RunFormInitializer(object form)
        {
            ((CRMFormBase)form).Initializer();
        }

        /// <summary>
        /// Returns whatever Access.BrowserStartupHelper.CreateFallbackFont produces. Nothing is
        /// read from a session here.
        /// </summary>
        internal static object GetCurrentSession()
        {
            return Access.BrowserStartupHelper.CreateFallbackFont();
        }

        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static void SetToolStripItemEnabled(object item, bool value)
        {
            ((ToolStripItem)item).Enabled = value;
        }

        internal static void SetHttpHandlerPostMode(object handler, int value)
        {
            ((Zoos_Http.HttpHandler)handler).PostMode = value;
        }

        internal static void SetHttpHandlerKeepAlive(object handler, bool value)
        {
            ((Zoos_Http.HttpHandler)handler).KeepAlive = value;
        }

        internal static object GetPublicDataInstance()
        {
            return SolteTro.LR.PublicData.Instance;
        }

        /// <summary>
        /// Passes the shared PublicData object's GetSNInfo result back unchanged; the publicData
        /// argument must really be a PublicData instance.
        /// </summary>
        internal static object GetSerialNumberInfo(object publicData)
        {
            return ((SolteTro.LR.PublicData)publicData).GetSNInfo();
        }

        internal static void AddHttpPostKey(object handler, object key, object value)
        {
            ((Zoos_Http.HttpHandler)handler).AddPostKey((string)key, (string)value);
        }

        internal static object GetCachedDataSource()
        {
            // Returns the result of Access.BrowserStartupHelper.ReadConfigValue. Nothing is cached
            // in this class.
            return Access.BrowserStartupHelper.ReadConfigValue();
        }

        /// <summary>
        /// The argument must be a string array. Null elements count as empty, so {"a", null, "b"}
        /// yields "ab", and an empty array yields "".
        /// </summary>
        internal static object ConcatenateStrings(object values)
        {
            return string.Concat((string[])values);
        }

        internal static object GetHttpUrlStream(object handler, object url)
        {
            return ((Zoos_Http.HttpHandler)handler).GetUrlStream((string)url);
        }

        /// <summary>
        /// Passes the reader and the noz flag to the handler's jieya_Stream and returns its result
        /// as object.
        /// </summary>
        internal static object ReadStreamContent(object handler, object reader, bool noz)
        {
            return ((Zoos_Http.HttpHandler)handler).jieya_Stream((System.IO.StreamReader)reader, noz);
        }

        /// <summary>
        /// Reads from the stream's current position and leaves the stream open, so CloseStream must
        /// be called afterwards. The returned XmlReadMode reports how the schema was read.
        /// </summary>
        internal static XmlReadMode ReadDataSetXml(object dataSet, object stream)
        {
            return ((DataSet)dataSet).ReadXml((System.IO.Stream)stream);
        }

        internal static void CloseStream(object stream)
        {
            ((System.IO.Stream)stream).Close();
        }

        /// <summary>
        /// Commits every pending edit: added and modified rows become Unchanged, deleted rows are
        /// removed, and RowState no longer shows what changed.
        /// </summary>
        internal static void AcceptDataSetChanges(object dataSet)
        {
            ((DataSet)dataSet).AcceptChanges();
        }

        internal static object GetOperatorsTable(object dataSet)
        {
            return ((SolteTro.LR.DS.OperatorsDS_Ext)dataSet).Operators;
        }

        internal static object GetDataTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        /// <summary>
        /// InternalDataCollectionBase is the base of DataRowCollection, DataTableCollection and
        /// DataColumnCollection, so the same wrapper counts rows, tables or columns.
        /// </summary>
        internal static int GetDataCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// filter uses DataColumn expression syntax, for example "Status = true", and sort takes a
        /// form such as "Name ASC". The result is a DataRow array that is empty, not null, when
        /// nothing matches.
        /// </summary>
        internal static object SelectDataRows(object table, object filter, object sort, DataViewRowState state)
        {
            return ((DataTable)table).Select((string)filter, (string)sort, state);
        }

        /// <summary>
        /// Throws ArgumentException when the column name is not in the table. A null cell comes
        /// back as DBNull.Value rather than null.
        /// </summary>
        internal static object GetDataRowValue(object row, object columnName)
        {
            return ((DataRow)row)[(string)columnName];
        }

        internal static void SetControlToolTip(object toolTip, object control, object text)
        {
            ((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
        }

        internal static void SubscribeControlClick(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static void SubscribeToolStripItemClicked(object toolStrip, object handler)
        {
            ((ToolStrip)toolStrip).ItemClicked += (ToolStripItemClickedEventHandler)handler;
        }

        internal static void SubscribeControlKeyDown(object control, object handler)
        {
            ((Control)control).KeyDown += (KeyEventHandler)handler;
        }

        internal static void SubscribeFormClosing(object form, object handler)
        {
            ((Form)form).FormClosing += (FormClosingEventHandler)handler;
        }

        /// <summary>
        /// Blocks until the dialog closes. The returned DialogResult is usually OK or Cancel, so
        /// read the dialog's value only after OK.
        /// </summary>
        internal static DialogResult ShowCommonDialog(object dialog)
        {
            return ((CommonDialog)dialog).ShowDialog();
        }

        /// <summary>
        /// Read this after ShowCommonDialog returns OK; after Cancel it still holds the color set
        /// before the dialog opened.
        /// </summary>
        internal static Color GetColorDialogColor(object dialog)
        {
            return ((ColorDialog)dialog).Color;
        }

        /// <summary>
        /// Named colors come back by name, for example Color.Red gives "Red". Other colors become
        /// "#RRGGBB" with alpha dropped, so ARGB(128,255,0,0) gives "#FF0000".
        /// </summary>
        internal static object ConvertColorToHtml(Color color)
        {
            return ColorTranslator.ToHtml(color);
        }

        internal static void SetControlTag(object control, object tag)
        {
            ((Control)control).Tag = tag;
        }

        /// <summary>
        /// Modal. The result is the button the user pressed, for example Yes or No with
        /// MessageBoxButtons.YesNo.
        /// </summary>
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        /// <summary>
        /// Removes the handler when an equal delegate (same target and method) is subscribed, and
        /// does nothing otherwise. Detaching before nodes are cleared or rebuilt keeps AfterSelect
        /// handlers from running on each change.
        /// </summary>
        internal static void UnsubscribeTreeViewAfterSelect(object treeView, object handler)
        {
            ((TreeView)treeView).AfterSelect -= (TreeViewEventHandler)handler;
        }

        internal static object GetTreeViewNodes(object treeView)
        {
            return ((TreeView)treeView).Nodes;
        }

        /// <summary>
        /// Clearing the root collection also drops every child node, because children live in their
        /// parents' Nodes collections.
        /// </summary>
        internal static void ClearTreeNodes(object nodes)
        {
            ((TreeNodeCollection)nodes).Clear();
        }

        internal static object GetCachedDbContext()
        {
            return DataEntitysManage.CacheCRMBaseDbContext;
        }

        internal static void SetTreeNodeTag(object node, object tag)
        {
            ((TreeNode)node).Tag = tag;
        }

        internal static object GetCategoryTitle(object category)
        {
            return ((CategoryInFo)category).Title;
        }

        internal static void SetTreeNodeText(object node, object text)
        {
            ((TreeNode)node).Text = (string)text;
        }

        internal static object GetCategoryComment(object category)
        {
            return ((CategoryInFo)category).Comment;
        }

        internal static void SetTreeNodeToolTipText(object node, object text)
        {
            ((TreeNode)node).ToolTipText = (string)text;
        }

        internal static bool GetCategoryStatus(object category)
        {
            return ((CategoryInFo)category).Status;
        }

        internal static void SetTreeNodeImageIndex(object node, int index)
        {
            ((TreeNode)node).ImageIndex = index;
        }

        internal static object GetCategoryColorValue(object category)
        {
            return ((CategoryInFo)category).ColorValue;
        }

        /// <summary>
        /// A non-string argument throws at the cast. Whitespace such as "  " returns false, so
        /// blank-but-spaced values pass as present.
        /// </summary>
        internal static bool IsNullOrEmptyString(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// Accepts "#RRGGBB" and known color names, so "#0000FF" gives blue. Text it cannot parse
        /// throws, and an empty string gives Color.Empty.
        /// </summary>
        internal static Color ConvertHtmlToColor(object html)
        {
            return ColorTranslator.FromHtml((string)html);
        }

        internal static void SetTreeNodeBackColor(object node, Color color)
        {
            ((TreeNode)node).BackColor = color;
        }

        internal static void SetTreeNodeForeColor(object node, Color color)
        {
            ((TreeNode)node).ForeColor = color;
        }

        /// <summary>
        /// The returned value is the node's index in the collection, usable later with
        /// GetTreeNodeByIndex.
        /// </summary>
        internal static int AddTreeNode(object nodes, object node)
        {
            return ((TreeNodeCollection)nodes).Add((TreeNode)node);
        }

        internal static int GetTreeNodeCount(object nodes)
        {
            return ((TreeNodeCollection)nodes).Count;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless 0 &lt;= index &lt; GetTreeNodeCount(nodes).
        /// </summary>
        internal static object GetTreeNodeByIndex(object nodes, int index)
        {
            return ((TreeNodeCollection)nodes)[index];
        }

        /// <summary>
        /// Changing the selection raises BeforeSelect and then AfterSelect on any handlers
        /// subscribed at that moment, the same as a user click.
        /// </summary>
        internal static void SetTreeViewSelectedNode(object treeView, object node)
        {
            ((TreeView)treeView).SelectedNode = (TreeNode)node;
        }

        /// <summary>
        /// Expands every node at every depth, not just the root level.
        /// </summary>
        internal static void ExpandAllTreeNodes(object treeView)
        {
            ((TreeView)treeView).ExpandAll();
        }

        internal static void SubscribeTreeViewAfterSelect(object treeView, object handler)
        {
            ((TreeView)treeView).AfterSelect += (TreeViewEventHandler)handler;
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        /// <summary>
        /// Removes leading and trailing whitespace only, so "  A B " becomes "A B". A null value
        /// throws.
        /// </summary>
        internal static object TrimString(object value)
        {
            return ((string)value).Trim();
        }

        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// Returns false when the control cannot take focus, for example when it is hidden or
        /// disabled.
        /// </summary>
        internal static bool FocusControl(object control)
        {
            return ((Control)control).Focus();
        }

        /// <summary>
        /// Start of a manual walk: call MoveEnumeratorNext and continue only while it returns true,
        /// reading GetEnumeratorCurrent after each true result. Adding or removing nodes during the
        /// walk can invalidate the enumerator.
        /// </summary>
        internal static object GetTreeNodeEnumerator(object nodes)
        {
            return ((TreeNodeCollection)nodes).GetEnumerator();
        }

        /// <summary>
        /// Valid only after a MoveEnumeratorNext call that returned true. Before the first move or
        /// after the end, IEnumerator gives no defined value.
        /// </summary>
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        internal static object GetTreeNodeTag(object node)
        {
            return ((TreeNode)node).Tag;
        }

        /// <summary>
        /// Ordinal and case-sensitive, so "Abc" and "abc" differ. A null first argument throws; a
        /// null second argument returns false.
        /// </summary>
        internal static bool AreStringsEqual(object first, object second)
        {
            return ((string)first).Equals((string)second);
        }

        internal static object GetCategoryId(object category)
        {
            return ((CategoryInFo)category).ID;
        }

        internal static bool MoveEnumeratorNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        internal static void SetCategoryTitle(object category, object title)
        {
            ((CategoryInFo)category).Title = (string)title;
        }

        /// <summary>
        /// An empty oldValue throws ArgumentException. A null newValue removes every occurrence, so
        /// ("a,b", ",", null) gives "ab".
        /// </summary>
        internal static object ReplaceString(object value, object oldValue, object newValue)
        {
            return ((string)value).Replace((string)oldValue, (string)newValue);
        }

        internal static void SetCategoryComment(object category, object comment)
        {
            ((CategoryInFo)category).Comment = (string)comment;
        }

        /// <summary>
        /// Tag holds any object, so the caller must cast the result back to the type that
        /// SetControlTag stored.
        /// </summary>
        internal static object GetControlTag(object control)
        {
            return ((Control)control).Tag;
        }

        internal static void SetCategoryColorValue(object category, object colorValue)
        {
            ((CategoryInFo)category).ColorValue = (string)colorValue;
        }

        /// <summary>
        /// Returns false both for an unchecked box and for an indeterminate three-state box.
        /// </summary>
        internal static bool GetCheckBoxChecked(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }

        internal static void SetCategoryStatus(object category, bool value)
        {
            ((CategoryInFo)category).Status = value;
        }

        /// <summary>
        /// Returns Global.UserID as object. SetCategoryCreateUserId casts its value to string, so
        /// the two only fit together when that value is a string or null.
        /// </summary>
        internal static object GetCurrentUserId()
        {
            return Global.UserID;
        }

        internal static void SetCategoryCreateUserId(object category, object userId)
        {
            ((CategoryInFo)category).CreateUserID = (string)userId;
        }

        internal static string GetCurrentUserName()
        {
            return Global.UserName;
        }
    }
}
