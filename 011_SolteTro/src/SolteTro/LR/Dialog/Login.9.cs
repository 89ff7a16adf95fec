/*
 * Collects static forwarding methods for the Login form. Each one takes its operands typed as
 * object, casts them to a concrete type, does one member access or call, and returns any result,
 * widened to object when it is a reference. The concrete types are Windows Forms controls,
 * strings, file-system, process or settings types. Callers pass already-typed values in and cast
 * results back. A wrong runtime type throws InvalidCastException inside the helper, not at the
 * call site. Every method is marked NoInlining, so the JIT keeps each as its own frame. The
 * methods hold no state; the shared state they reach is Properties.Settings.Default,
 * PublicData.Instance and static members of the classes they forward to.
 */
using System;
using System.Windows.Forms;
using SolteTro.Public;
using SolteTro.LR;
using SolteTro.LRPublic;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 登录界面
    /// </summary>
    public partial class Login : Form
    {
        /// <summary>
        /// Builds an opaque color: the three-argument Color.FromArgb takes red, green and blue,
        /// each 0 to 255, and fixes alpha at 255, so (240, 240, 240) gives a light grey, and a
        /// component such as 256 or -1 throws ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color ColorFromArgb(int a, int b, int c)
        {
            System.Drawing.Color result = System.Drawing.Color.FromArgb(a, b, c);
            return result;
        }
        /// <summary>
        /// The Control cast accepts any control or form; a null first argument casts to null and
        /// then throws NullReferenceException on the property set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object a, System.Drawing.Color b)
        {
            ((System.Windows.Forms.Control)a).BackColor = b;
        }

        /// <summary>
        /// A form's CancelButton is clicked when the user presses Esc; the second argument must
        /// implement IButtonControl, so a Button works, a Label throws InvalidCastException, and
        /// null is allowed and clears the assignment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancelButton(object a, object b)
        {
            ((System.Windows.Forms.Form)a).CancelButton = (System.Windows.Forms.IButtonControl)b;
        }

        /// <summary>
        /// Returns the live ControlCollection, not a copy, so the caller must cast it back to
        /// Control.ControlCollection, and adding to it parents the child to this control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object a)
        {
            object result = ((System.Windows.Forms.Control)a).Controls;
            return result;
        }
        /// <summary>
        /// A fixed style such as FixedSingle or FixedDialog stops the user from resizing the form
        /// by dragging its edges.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object a, System.Windows.Forms.FormBorderStyle b)
        {
            ((System.Windows.Forms.Form)a).FormBorderStyle = b;
        }
        /// <summary>
        /// Passing false disables the caption's maximize button; with a fixed border style this
        /// keeps the form at the size given through SetSize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object a, bool b)
        {
            ((System.Windows.Forms.Form)a).MaximizeBox = b;
        }

        /// <summary>
        /// The second argument must be a string; a control's Name is the key that ControlCollection
        /// lookups by name use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetName(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Name = (string)b;
        }

        /// <summary>
        /// Uses +=, so calling this twice with the same delegate subscribes it twice and the
        /// handler then runs twice when the form first loads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object a, object b)
        {
            ((System.Windows.Forms.Form)a).Load += (System.EventHandler)b;
        }

        /// <summary>
        /// Must follow a matching SuspendLayout on the same control; true applies the pending
        /// layout at once, false only lifts the suspension and leaves layout for a later
        /// PerformLayout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeLayoutOf(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }

        /// <summary>
        /// Forces an immediate layout pass of the control and its children, which is what completes
        /// a ResumeLayout(false).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformLayoutOf(object a)
        {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }

        /// <summary>
        /// Same body as ResumeLayoutOf, so either can be used on any control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeChildLayout(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }

        /// <summary>
        /// Same body as PerformLayoutOf.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformChildLayout(object a)
        {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }

        /// <summary>
        /// Takes no input and returns nothing; its only effect is that of the forwarded static
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunModuleInit()
        {
            lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
        }

        /// <summary>
        /// The three resource getters each return a different member of Properties.Resources
        /// untyped, so a mismatch with the type the caller expects surfaces only when the caller
        /// casts the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFirstResource()
        {
            return SolteTro.LR.Properties.Resources.Gt7LTH5N4Z();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSecondResource()
        {
            return SolteTro.LR.Properties.Resources.Y0dGLsII53();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetThirdResource()
        {
            return SolteTro.LR.Properties.Resources.z6OBJfm3Tr();
        }

        /// <summary>
        /// Returns the forwarded call's result as object; its type is known only to the callee.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue()
        {
            return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
        }
        /// <summary>
        /// The argument must be a System.Drawing.Font; setting Font on a container also changes
        /// children that inherit their font rather than setting their own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFont(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Font = (System.Drawing.Font)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyHelper(object a)
        {
            hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.N6wEj1JGQ6M(a);
        }

        /// <summary>
        /// Reads the static field online each time it is called, so callers see its current value
        /// rather than one captured earlier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOnline()
        {
            return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.online;
        }
        /// <summary>
        /// The icon appears in the title bar and taskbar; the argument must be an Icon, so a Bitmap
        /// fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIcon(object a, object b)
        {
            ((System.Windows.Forms.Form)a).Icon = (System.Drawing.Icon)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettingsValue()
        {
            return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.XEEEt4UgJkg();
        }

        /// <summary>
        /// For a form this sets the caption, for a text box its content; a non-string argument
        /// throws at the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetText(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Text = (string)b;
        }
        /// <summary>
        /// Size sets Width and Height together; for a form it is the outer size including borders
        /// and caption.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSize(object a, System.Drawing.Size b)
        {
            ((System.Windows.Forms.Control)a).Size = b;
        }
        /// <summary>
        /// Width and Height are the same outer dimensions SetSize writes, so after setting a 300 by
        /// 200 Size these return 300 and 200.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetWidth(object a)
        {
            int result = ((System.Windows.Forms.Control)a).Width;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetHeight(object a)
        {
            int result = ((System.Windows.Forms.Control)a).Height;
            return result;
        }

        /// <summary>
        /// The point is the top-left corner, relative to the parent's client area for a child and
        /// to the screen for a top-level form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLocation(object a, System.Drawing.Point b)
        {
            ((System.Windows.Forms.Control)a).Location = b;
        }

        /// <summary>
        /// The ButtonBase cast accepts Button, CheckBox and RadioButton; the FlatAppearance
        /// settings only show when the style is Flat.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFlatStyle(object a, System.Windows.Forms.FlatStyle b)
        {
            ((System.Windows.Forms.ButtonBase)a).FlatStyle = b;
        }
        /// <summary>
        /// Returns the button's own FlatButtonAppearance object, so changes made through
        /// SetBorderSize apply to that button directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFlatAppearance(object a)
        {
            object result = ((System.Windows.Forms.ButtonBase)a).FlatAppearance;
            return result;
        }

        /// <summary>
        /// Zero removes the border line; a negative size throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBorderSize(object a, int b)
        {
            ((System.Windows.Forms.FlatButtonAppearance)a).BorderSize = b;
        }
        /// <summary>
        /// BackColor is an ambient property, so a control that never set it returns its parent's
        /// color.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBackColor(object a)
        {
            System.Drawing.Color result = ((System.Windows.Forms.Control)a).BackColor;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetVisible(object a, bool b)
        {
            ((System.Windows.Forms.Control)a).Visible = b;
        }

        /// <summary>
        /// Together with the MouseLeave subscription below this gives an enter and leave pair; each
        /// call adds one more subscription.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddMouseEnterHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).MouseEnter += (System.EventHandler)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddMouseLeaveHandler(object a, object b)
        {
            ((System.Windows.Forms.Control)a).MouseLeave += (System.EventHandler)b;
        }
        /// <summary>
        /// Padding is the space between the control's edges and its content or children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPadding(object a, System.Windows.Forms.Padding b)
        {
            ((System.Windows.Forms.Control)a).Padding = b;
        }

        /// <summary>
        /// Settings.Default is the single shared settings instance, so every settings getter below
        /// that receives it reads the same values, and in-memory changes persist only once Save is
        /// called on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettings()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }
        /// <summary>
        /// The argument must be the Settings instance; anything else throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLoginState(object a)
        {
            object result = ((SolteTro.LR.Properties.Settings)a).loginstate;
            return result;
        }

        /// <summary>
        /// String == compares values ordinally: two nulls are equal, while null and a non-null
        /// string are not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b)
        {
            bool result = (string)a == (string)b;
            return result;
        }

        /// <summary>
        /// Reads a bool setting, which is never null, unlike the string settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetSavePwd(object a)
        {
            bool result = ((SolteTro.LR.Properties.Settings)a).save_pwd;
            return result;
        }
        /// <summary>
        /// Setting a different value raises CheckedChanged, so handlers attached to that event run
        /// during this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChecked(object a, bool b)
        {
            ((System.Windows.Forms.CheckBox)a).Checked = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetAutoLogin(object a)
        {
            bool result = ((SolteTro.LR.Properties.Settings)a).auto_login;
            return result;
        }
        /// <summary>
        /// Returns the stored string untyped; it can be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLoginName(object a)
        {
            object result = ((SolteTro.LR.Properties.Settings)a).loginname;
            return result;
        }

        /// <summary>
        /// Tag is never displayed; it holds any object for later lookup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTag(object a, object b)
        {
            ((System.Windows.Forms.Control)a).Tag = b;
        }

        /// <summary>
        /// Returns the stored websiteid; SetWebsiteId further down writes the same property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWebsiteId(object a)
        {
            object result = ((SolteTro.LR.Properties.Settings)a).websiteid;
            return result;
        }

        /// <summary>
        /// No null check: a null string throws NullReferenceException, so IsNullOrEmpty should be
        /// checked first where null is possible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLength(object a)
        {
            int result = ((string)a).Length;
            return result;
        }

        /// <summary>
        /// Reads the current state, so it reflects both user clicks and earlier SetChecked calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetChecked(object a)
        {
            bool result = ((System.Windows.Forms.CheckBox)a).Checked;
            return result;
        }

        /// <summary>
        /// Returns the stored login_code string untyped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLoginCode(object a)
        {
            object result = ((SolteTro.LR.Properties.Settings)a).login_code;
            return result;
        }
        /// <summary>
        /// True for null and for a zero-length string, but false for whitespace such as a single
        /// space.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object a)
        {
            bool result = string.IsNullOrEmpty((string)a);
            return result;
        }

        /// <summary>
        /// Returns the stored pwd string untyped; Decrypt below takes strings of this kind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPwd(object a)
        {
            object result = ((SolteTro.LR.Properties.Settings)a).pwd;
            return result;
        }

        /// <summary>
        /// Remove(start, count) drops count characters from start: "abcdef" with (1, 2) gives
        /// "adef", and start plus count beyond the length throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RemoveChars(object a, int b, int c)
        {
            object result = ((string)a).Remove(b, c);
            return result;
        }
        /// <summary>
        /// Passes both strings to jiami.Decrypt unchanged and in the same order; any exception it
        /// throws reaches the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Decrypt(object a, object b)
        {
            object result = SolteTro.Public.jiami.Decrypt((string)a, (string)b);
            return result;
        }
        /// <summary>
        /// string.Concat treats null as no text, so null and "x" give "x".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat2(object a, object b)
        {
            object result = string.Concat((string)a, (string)b);
            return result;
        }

        /// <summary>
        /// Hands the message to MyDeBug.debug; the caller builds the text first, for example with
        /// the Concat helpers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteDebug(object a)
        {
            MyDeBug.debug((string)a);
        }

        /// <summary>
        /// Returns the path of the given special folder for the current user, such as
        /// ApplicationData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFolderPath(System.Environment.SpecialFolder a)
        {
            object result = System.Environment.GetFolderPath(a);
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettingsText()
        {
            return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.tN6EVEavcNH();
        }
        /// <summary>
        /// Joins four strings in order, "a", "b", "c", "d" giving "abcd", with any null treated as
        /// no text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat4(object a, object b, object c, object d)
        {
            object result = string.Concat((string)a, (string)b, (string)c, (string)d);
            return result;
        }

        /// <summary>
        /// Returns false rather than throwing for a null or malformed path, or when the caller
        /// lacks permission to see it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object a)
        {
            bool result = System.IO.Directory.Exists((string)a);
            return result;
        }

        /// <summary>
        /// Creates every missing parent folder and does not throw if the folder already exists; the
        /// DirectoryInfo is returned boxed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object a)
        {
            object result = System.IO.Directory.CreateDirectory((string)a);
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeUtility(object a)
        {
            return dxV4C0GpVBLhBpsnrie.fhSn9ZGS5iZJuPeSGhN.KvoEvGeSOG4(a);
        }

        /// <summary>
        /// -= removes one subscription and does nothing if the delegate was never attached.
        /// Detaching first lets ClearItems and AddItem run without the handler reacting to each
        /// programmatic selection change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveSelectedIndexChangedHandler(object a, object b)
        {
            ((System.Windows.Forms.ComboBox)a).SelectedIndexChanged -= (System.EventHandler)b;
        }

        /// <summary>
        /// Returns the combo box's live ObjectCollection, which ClearItems and AddItem then cast
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItems(object a)
        {
            object result = ((System.Windows.Forms.ComboBox)a).Items;
            return result;
        }

        /// <summary>
        /// Clearing the items also resets the selection to none, SelectedIndex -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearItems(object a)
        {
            ((System.Windows.Forms.ComboBox.ObjectCollection)a).Clear();
        }

        /// <summary>
        /// The argument must be a List&lt;string&gt;; Clear removes all entries but keeps the
        /// list's capacity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearList(object a)
        {
            ((System.Collections.Generic.List<string>)a).Clear();
        }
        /// <summary>
        /// Takes the tail from index b: "abcdef" with 2 gives "cdef", and an index past the length
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Substring(object a, int b)
        {
            object result = ((string)a).Substring(b);
            return result;
        }
        /// <summary>
        /// Returns the zero-based index of the new item; with Sorted set it can land before
        /// existing items rather than last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddItem(object a, object b)
        {
            int result = ((System.Windows.Forms.ComboBox.ObjectCollection)a).Add(b);
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettingsEntry()
        {
            return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.bJqEtl6Z2Kc();
        }

        /// <summary>
        /// Replaces every occurrence: "ab-ab" with "ab" to "x" gives "x-x"; an empty search string
        /// throws ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Replace(object a, object b, object c)
        {
            object result = ((string)a).Replace((string)b, (string)c);
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeHelperAction(object a)
        {
            hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.GROEjHYcGql(a);
        }

        /// <summary>
        /// IsBusy stays true until the worker's completion callback has run on the UI thread's
        /// message loop, not just until DoWork returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsWorkerBusy(object a)
        {
            bool result = ((System.ComponentModel.BackgroundWorker)a).IsBusy;
            return result;
        }
        /// <summary>
        /// CancelAsync only sets CancellationPending for DoWork to observe, and throws
        /// InvalidOperationException when WorkerSupportsCancellation is false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CancelWorker(object a)
        {
            ((System.ComponentModel.BackgroundWorker)a).CancelAsync();
        }

        /// <summary>
        /// Pumps pending window messages right here, so other event handlers, including a second
        /// click on the same button, can run before this returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DoEvents()
        {
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Close raises FormClosing, whose handlers can cancel it; a form shown modelessly is
        /// disposed once it closes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseForm(object a)
        {
            ((System.Windows.Forms.Form)a).Close();
        }
        /// <summary>
        /// Returns the single shared PublicData object untyped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPublicData()
        {
            return PublicData.Instance;
        }

        /// <summary>
        /// Reads the control's Text as a string boxed to object, ready for Trim.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetText(object a)
        {
            object result = ((System.Windows.Forms.Control)a).Text;
            return result;
        }
        /// <summary>
        /// Removes leading and trailing whitespace only: "  bob " gives "bob", while inner spaces
        /// stay.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Trim(object a)
        {
            object result = ((string)a).Trim();
            return result;
        }
        /// <summary>
        /// Returns the platform's characters not allowed in file names, for use with IndexOfAny.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetInvalidFileNameChars()
        {
            return System.IO.Path.GetInvalidFileNameChars();
        }
        /// <summary>
        /// Returns the index of the first character found from the set, or -1 if none occurs: "abc"
        /// against the single character c gives 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfAny(object a, object b)
        {
            int result = ((string)a).IndexOfAny((char[])b);
            return result;
        }

        /// <summary>
        /// Returns the forwarded static call's result as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStaticValue()
        {
            return xQasy1QmNxf2YA9MVxH.qEtLyGQHhvkRY2t0Pfx.fNSEPY5qLOt();
        }
        /// <summary>
        /// Valid indexes run from 0 to Length minus 1; any other throws IndexOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static char CharAt(object a, int b)
        {
            char result = ((string)a)[b];
            return result;
        }
        /// <summary>
        /// Shows a modal box owned by the first argument, with only an OK button, so the result is
        /// OK once the user closes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessage(object a, object b)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)a, (string)b);
            return result;
        }
        /// <summary>
        /// Returns false when the control cannot take focus, for example when it is hidden or
        /// disabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool FocusControl(object a)
        {
            bool result = ((System.Windows.Forms.Control)a).Focus();
            return result;
        }

        /// <summary>
        /// The path set is smaller than the file name set, since characters such as the directory
        /// separator are valid in a path but not in a name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetInvalidPathChars()
        {
            return System.IO.Path.GetInvalidPathChars();
        }
        /// <summary>
        /// This overload compares with the current culture, returns -1 when not found, and throws
        /// ArgumentNullException for a null search string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOf(object a, object b)
        {
            int result = ((string)a).IndexOf((string)b);
            return result;
        }
        /// <summary>
        /// The five GetResourceString helpers each return a different static call's result as
        /// object for the caller to cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString1()
        {
            return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.gTLSIVckrU1();
        }

        /// <summary>
        /// Passes the string to CheckData.ChecKServerUrl and returns its result untyped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CheckServerUrl(object a)
        {
            object result = CheckData.ChecKServerUrl((string)a);
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString2()
        {
            return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.LssStM5xBAa();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString3()
        {
            return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.rTAStHtHeYv();
        }

        /// <summary>
        /// Returns the stored lng setting untyped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLng(object a)
        {
            object result = ((SolteTro.LR.Properties.Settings)a).lng;
            return result;
        }
        /// <summary>
        /// Exact negation of StringEquals, with the same null handling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object a, object b)
        {
            bool result = (string)a != (string)b;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString4()
        {
            return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.URwStjpIkmf();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString5()
        {
            return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.hQDSt0GgStl();
        }

        /// <summary>
        /// Writes the in-memory setting only; it persists once Save is called on the same Settings
        /// instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWebsiteId(object a, object b)
        {
            ((SolteTro.LR.Properties.Settings)a).websiteid = (string)b;
        }

        /// <summary>
        /// Calls the static PublicData.LoadSiteidUserSets with the string, independent of the
        /// PublicData.Instance returned above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadSiteUserSets(object a)
        {
            PublicData.LoadSiteidUserSets((string)a);
        }
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread; true starts it and false stops it, as
        /// Start and Stop do.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTimerEnabled(object a, bool b)
        {
            ((System.Windows.Forms.Timer)a).Enabled = b;
        }

        /// <summary>
        /// The value must lie between the bar's Minimum and Maximum, or ArgumentOutOfRangeException
        /// is thrown; with the default 0 to 100, a value of 50 fills half the bar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProgressValue(object a, int b)
        {
            ((System.Windows.Forms.ToolStripProgressBar)a).Value = b;
        }

        /// <summary>
        /// Hides or shows a tool strip item, which is not a Control and so needs this cast instead
        /// of SetVisible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemVisible(object a, bool b)
        {
            ((System.Windows.Forms.ToolStripItem)a).Visible = b;
        }

        /// <summary>
        /// Joins three strings in order, with any null treated as no text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat3(object a, object b, object c)
        {
            object result = string.Concat((string)a, (string)b, (string)c);
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeHelperFunc(object a)
        {
            object result = hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Th7EjIAJhvS(a);
            return result;
        }

        /// <summary>
        /// Joins all array elements, with null elements treated as no text; a null array throws
        /// ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object a)
        {
            object result = string.Concat((string[])a);
            return result;
        }

        /// <summary>
        /// Returns false rather than throwing for null, malformed or inaccessible paths, and for a
        /// path that names a directory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool FileExists(object a)
        {
            bool result = System.IO.File.Exists((string)a);
            return result;
        }
        /// <summary>
        /// With c true an existing destination is overwritten; with false it makes Copy throw
        /// IOException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CopyFile(object a, object b, bool c)
        {
            System.IO.File.Copy((string)a, (string)b, c);
        }

        /// <summary>
        /// Deleting a file that is not there does not throw, but a missing directory in the path
        /// throws DirectoryNotFoundException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object a)
        {
            System.IO.File.Delete((string)a);
        }
        /// <summary>
        /// UTC times are not shifted by daylight saving changes, so two readings compare
        /// consistently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetLastWriteTimeUtc(object a)
        {
            System.DateTime result = System.IO.File.GetLastWriteTimeUtc((string)a);
            return result;
        }
        /// <summary>
        /// Returns the forwarded call's bool result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckHelperState()
        {
            return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.X45EjtOB4XQ();
        }

        /// <summary>
        /// Pairs with GetProcessName and GetProcessesByName: looking up the current process's own
        /// name includes the current process, so a result longer than one means another process
        /// with that name is running.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcess()
        {
            return System.Diagnostics.Process.GetCurrentProcess();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProcessName(object a)
        {
            object result = ((System.Diagnostics.Process)a).ProcessName;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProcessesByName(object a)
        {
            return System.Diagnostics.Process.GetProcessesByName((string)a);
        }

        /// <summary>
        /// On .NET Framework this is the system's ANSI code page; on .NET Core and later it is
        /// UTF-8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDefaultEncoding()
        {
            return System.Text.Encoding.Default;
        }
        /// <summary>
        /// Encodes the string with the given encoding; characters it cannot represent become its
        /// replacement character.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBytes(object a, object b)
        {
            return ((System.Text.Encoding)a).GetBytes((string)b);
        }

        /// <summary>
        /// Widens the int to a pointer-sized value; negative numbers keep their sign.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.IntPtr ToIntPtr(int a)
        {
            System.IntPtr result = new System.IntPtr(a);
            return result;
        }
        /// <summary>
        /// Returns null when the form has no owner form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOwner(object a)
        {
            object result = ((System.Windows.Forms.Form)a).Owner;
            return result;
        }
        /// <summary>
        /// Setting Visible to false removes the tray icon before the process ends.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNotifyIconVisible(object a, bool b)
        {
            ((System.Windows.Forms.NotifyIcon)a).Visible = b;
        }
        /// <summary>
        /// Application.Exit asks every message loop to stop and closes the open forms, whose
        /// FormClosing handlers run, and then returns to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ExitApplication()
        {
            System.Windows.Forms.Application.Exit();
        }
        /// <summary>
        /// The upper bound is exclusive, so (1, 7) yields 1 to 6; a lower bound above the upper
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int NextRandom(object a, int b, int c)
        {
            int result = ((System.Random)a).Next(b, c);
            return result;
        }
    }
}
