/*
 * Static helpers on the form that each cast untyped System.Object arguments to a specific Windows
 * Forms or resource type and then set one property, subscribe one event handler, call one layout
 * method or return one collection. Together they cover a typical form setup sequence: suspend
 * layout, fill tool strip items, apply resources, name controls, configure strips, timers, list
 * views, image lists and web browsers, attach form and control events, then resume layout. Each
 * cast throws InvalidCastException when an argument has the wrong type, and a null target fails on
 * member access, so callers must pass the expected objects.
 */
namespace SolteTro.LR.Dialog
{
    public partial class MonitorFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Layout suspension nests, so each call here needs a matching ResumeLayout on the same
        /// control before layout runs again normally.
        /// </summary>
        internal static void SuspendControlLayout2
            (System.Object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        /// <summary>
        /// The collection comes back as System.Object; cast it to ToolStripItemCollection before
        /// using it directly, or pass it to AddToolStripItems.
        /// </summary>
        internal static System.Object GetToolStripItems
            (System.Object toolStrip)
        {
            return ((System.Windows.Forms.ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// The range must be a ToolStripItem[] array; an array typed as ToolStripButton[] also
        /// passes the cast because reference-type arrays are covariant.
        /// </summary>
        internal static void AddToolStripItems
            (System.Object items,
            System.Object range)
        {
            ((System.Windows.Forms.ToolStripItemCollection)items).AddRange((System.Windows.Forms.ToolStripItem[])range);
        }

        /// <summary>
        /// ApplyResources reads the entries whose keys start with the given name, so a name of
        /// "statusStrip1" picks up keys such as "statusStrip1.Text" and "statusStrip1.Size" and
        /// sets the matching properties on the target.
        /// </summary>
        internal static void ApplyComponentResources
            (System.Object resources,
            System.Object target,
            System.Object name)
        {
            ((System.ComponentModel.ComponentResourceManager)resources).ApplyResources(target, (System.String)name);
        }

        /// <summary>
        /// The string cast accepts null, so a null name reaches the Name setter unchanged.
        /// </summary>
        internal static void SetControlName
            (System.Object control,
            System.Object name)
        {
            ((System.Windows.Forms.Control)control).Name = (System.String)name;
        }

        internal static void SetStatusStripSizingGrip
            (System.Object statusStrip,
            System.Boolean value)
        {
            ((System.Windows.Forms.StatusStrip)statusStrip).SizingGrip = value;
        }

        internal static void SetToolStripItemName
            (System.Object item,
            System.Object name)
        {
            ((System.Windows.Forms.ToolStripItem)item).Name = (System.String)name;
        }

        /// <summary>
        /// Spring makes the label take the strip's leftover width only while the StatusStrip uses
        /// the Table layout style.
        /// </summary>
        internal static void SetStatusLabelSpring
            (System.Object label,
            System.Boolean value)
        {
            ((System.Windows.Forms.ToolStripStatusLabel)label).Spring = value;
        }

        internal static void SetToolStripGripStyle
            (System.Object toolStrip,
            System.Windows.Forms.ToolStripGripStyle value)
        {
            ((System.Windows.Forms.ToolStrip)toolStrip).GripStyle = value;
        }

        internal static void SetToolStripLayoutStyle
            (System.Object toolStrip,
            System.Windows.Forms.ToolStripLayoutStyle value)
        {
            ((System.Windows.Forms.ToolStrip)toolStrip).LayoutStyle = value;
        }

        internal static void SetToolStripRenderMode
            (System.Object toolStrip,
            System.Windows.Forms.ToolStripRenderMode value)
        {
            ((System.Windows.Forms.ToolStrip)toolStrip).RenderMode = value;
        }

        internal static void SetToolStripItemDisplayStyle
            (System.Object item,
            System.Windows.Forms.ToolStripItemDisplayStyle value)
        {
            ((System.Windows.Forms.ToolStripItem)item).DisplayStyle = value;
        }

        /// <summary>
        /// The handler must be an EventHandler delegate; a delegate of another type fails the cast.
        /// </summary>
        internal static void AddToolStripItemClick
            (System.Object item,
            System.Object handler)
        {
            ((System.Windows.Forms.ToolStripItem)item).Click += (System.EventHandler)handler;
        }

        /// <summary>
        /// Windows Forms rejects intervals below 1 millisecond with ArgumentOutOfRangeException, so
        /// the value must be positive.
        /// </summary>
        internal static void SetTimerInterval
            (System.Object timer,
            System.Int32 value)
        {
            ((System.Windows.Forms.Timer)timer).Interval = value;
        }

        internal static void AddTimerTick
            (System.Object timer,
            System.Object handler)
        {
            ((System.Windows.Forms.Timer)timer).Tick += (System.EventHandler)handler;
        }

        /// <summary>
        /// The image list is used only while the list view shows large icons.
        /// </summary>
        internal static void SetListViewLargeImageList
            (System.Object listView,
            System.Object imageList)
        {
            ((System.Windows.Forms.ListView)listView).LargeImageList = (System.Windows.Forms.ImageList)imageList;
        }

        internal static void SetListViewCompatibleStateImageBehavior
            (System.Object listView,
            System.Boolean value)
        {
            ((System.Windows.Forms.ListView)listView).UseCompatibleStateImageBehavior = value;
        }

        /// <summary>
        /// The handler must be a MouseEventHandler; a plain EventHandler fails the cast.
        /// </summary>
        internal static void AddControlMouseDoubleClick
            (System.Object control,
            System.Object handler)
        {
            ((System.Windows.Forms.Control)control).MouseDoubleClick += (System.Windows.Forms.MouseEventHandler)handler;
        }

        /// <summary>
        /// GetObject returns null when no resource has that name, and the caller receives that null
        /// unchanged.
        /// </summary>
        internal static System.Object GetResourceObject
            (System.Object resources,
            System.Object name)
        {
            return ((System.Resources.ResourceManager)resources).GetObject((System.String)name);
        }

        /// <summary>
        /// The object must be the ImageListStreamer that the resource manager deserialized; the
        /// images it holds replace the list's current contents.
        /// </summary>
        internal static void SetImageListStreamer
            (System.Object imageList,
            System.Object stream)
        {
            ((System.Windows.Forms.ImageList)imageList).ImageStream = (System.Windows.Forms.ImageListStreamer)stream;
        }

        /// <summary>
        /// Returned as a value so callers can pass it straight to SetImageListTransparentColor.
        /// </summary>
        internal static System.Drawing.Color GetTransparentColor()
        {
            return System.Drawing.Color.Transparent;
        }

        internal static void SetImageListTransparentColor
            (System.Object imageList,
            System.Drawing.Color value)
        {
            ((System.Windows.Forms.ImageList)imageList).TransparentColor = value;
        }

        internal static System.Object GetImageListImages
            (System.Object imageList)
        {
            return ((System.Windows.Forms.ImageList)imageList).Images;
        }

        /// <summary>
        /// Index is zero-based into the image collection; an index past its count throws.
        /// </summary>
        internal static void SetImageKeyName
            (System.Object images,
            System.Int32 index,
            System.Object name)
        {
            ((System.Windows.Forms.ImageList.ImageCollection)images).SetKeyName(index, (System.String)name);
        }

        /// <summary>
        /// With false, the browser stays on its first loaded document and does not move to later
        /// pages.
        /// </summary>
        internal static void SetWebBrowserAllowNavigation
            (System.Object browser,
            System.Boolean value)
        {
            ((System.Windows.Forms.WebBrowser)browser).AllowNavigation = value;
        }

        /// <summary>
        /// With false, files dropped on the browser are not opened as a navigation.
        /// </summary>
        internal static void SetWebBrowserAllowDrop
            (System.Object browser,
            System.Boolean value)
        {
            ((System.Windows.Forms.WebBrowser)browser).AllowWebBrowserDrop = value;
        }

        internal static void SetWebBrowserContextMenuEnabled
            (System.Object browser,
            System.Boolean value)
        {
            ((System.Windows.Forms.WebBrowser)browser).IsWebBrowserContextMenuEnabled = value;
        }

        internal static void SetControlMinimumSize
            (System.Object control,
            System.Drawing.Size value)
        {
            ((System.Windows.Forms.Control)control).MinimumSize = value;
        }

        /// <summary>
        /// The handler must be a WebBrowserDocumentCompletedEventHandler; it runs each time a
        /// document finishes loading, including frames.
        /// </summary>
        internal static void AddWebBrowserDocumentCompleted
            (System.Object browser,
            System.Object handler)
        {
            ((System.Windows.Forms.WebBrowser)browser).DocumentCompleted += (System.Windows.Forms.WebBrowserDocumentCompletedEventHandler)handler;
        }

        /// <summary>
        /// The target must derive from ContainerControl, as a Form or UserControl does.
        /// </summary>
        internal static void SetContainerAutoScaleMode
            (System.Object container,
            System.Windows.Forms.AutoScaleMode value)
        {
            ((System.Windows.Forms.ContainerControl)container).AutoScaleMode = value;
        }

        /// <summary>
        /// Returns the control's child collection as System.Object; the caller casts it back to add
        /// or read children.
        /// </summary>
        internal static System.Object GetControlChildren
            (System.Object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        internal static void SetControlDisplayName
            (System.Object control,
            System.Object name)
        {
            ((System.Windows.Forms.Control)control).Name = (System.String)name;
        }

        /// <summary>
        /// Load handlers run once, before the form is first shown.
        /// </summary>
        internal static void AddFormLoadHandler
            (System.Object form,
            System.Object handler)
        {
            ((System.Windows.Forms.Form)form).Load += (System.EventHandler)handler;
        }

        /// <summary>
        /// A FormClosing handler can set Cancel on its event arguments to keep the form open.
        /// </summary>
        internal static void AddFormClosingHandler
            (System.Object form,
            System.Object handler)
        {
            ((System.Windows.Forms.Form)form).FormClosing += (System.Windows.Forms.FormClosingEventHandler)handler;
        }

        /// <summary>
        /// Passing false ends one level of suspension without a layout pass, which leaves the
        /// layout pass to PerformControlLayout.
        /// </summary>
        internal static void ResumeControlLayout
            (System.Object control,
            System.Boolean performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Forces a full layout pass right away, typically after ResumeLayout(false) so that layout
        /// runs once after all settings are in place.
        /// </summary>
        internal static void PerformControlLayout
            (System.Object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }

        /// <summary>
        /// Calls the same ResumeLayout overload as ResumeControlLayout, so true ends the suspension
        /// and lays out pending changes at once.
        /// </summary>
        internal static void ResumeControlLayoutWithFlag
            (System.Object control,
            System.Boolean performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayoutPass
            (System.Object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }
    }
}
