/*
 * Handlers on the SendEmail form keep a saved list of sender addresses in step across two stores:
 * the items of cmbSendMail and the keyed collection uQmEUbF8BmO, which holds one seven-field
 * record per address. AddEmail_LinkClicked and DeleteEmail_LinkClicked change both stores and then
 * call SaveFromEmail, which rebuilds the string collection returned by Nc8iqorvKYwf4Lm673ZT.
 * LoadSelectedEmail splits a stored record and copies its fields back into the text boxes and the
 * two state controls. Three combo validation handlers share one body. The static members at the
 * end cast an object argument to a WinForms or HtmlEdit2 type and set one property, attach one
 * handler or forward one call.
 */
using SolteTro.LR;
using System;
using System.Collections.Specialized;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using HtmlEditorSystem;

using LiveReception.Modules;

using static SolteTro.CA.PubFunction;
using static SolteTro.CA.UICommon;
using static SolteTro.CA.BasePb;
using static SolteTro.CA.ComboBoxHelp;
using static SolteTro.CA.Interface.ITrans;
using static SolteTro.LR.PubF;
using static SolteTro.CA.BasePb.GridHelp;
namespace SolteTro.LR.Dialog
{
    public partial class SendEmail : System.Windows.Forms.Form
    {
        #region private
        /// <summary>
        /// Validation handler for the first combo. The combo comes from an `as` cast, so a
        /// non-ComboBox sender reaches the helpers as null. The handler never sets e.Cancel, so
        /// focus always moves on. Its body matches EmailCombo2_Validating and
        /// EmailCombo3_Validating, so a change here should be copied to both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EmailCombo_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.ComboBox combo = sender as System.Windows.Forms.ComboBox;
            // The text is first replaced by the result of VHZZXlrRDja79PE7sV8B on its current
            // value. Both tests below read this rewritten value, not the raw one the user typed.
            SkHCLTrviSVLtnO6Z5xN(combo, VHZZXlrRDja79PE7sV8B(V10cwQrvMbK7Gv3RHvTV(combo)));
            // The handler leaves early when JqsPQCrRjttp6VdyKccS over QgBEU2AMUsC and the value
            // returns true, or when bHPQqhrls0GeFYHvSLPh of the value against "" returns true. In
            // either case the two follow-up calls are skipped.
            if (JqsPQCrRjttp6VdyKccS(QgBEU2AMUsC, V10cwQrvMbK7Gv3RHvTV(combo)) || bHPQqhrls0GeFYHvSLPh(V10cwQrvMbK7Gv3RHvTV(combo), ""))
            {
                return;
            }
            // This step is reached only when both tests fail. The result of Q43pnfrRc7J6ykYeZldc
            // goes to juiyfLrvF4D8eHmwVhPv before QvyB5crvBwW9678Tbo7h receives the combo.
            juiyfLrvF4D8eHmwVhPv(Q43pnfrRc7J6ykYeZldc());
            QvyB5crvBwW9678Tbo7h(combo);
        }

        /// <summary>
        /// Same steps as EmailCombo_Validating, applied to the second combo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EmailCombo2_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.ComboBox combo = sender as System.Windows.Forms.ComboBox;
            SkHCLTrviSVLtnO6Z5xN(combo, VHZZXlrRDja79PE7sV8B(V10cwQrvMbK7Gv3RHvTV(combo)));
            if (JqsPQCrRjttp6VdyKccS(QgBEU2AMUsC, V10cwQrvMbK7Gv3RHvTV(combo)) || bHPQqhrls0GeFYHvSLPh(V10cwQrvMbK7Gv3RHvTV(combo), ""))
            {
                return;
            }
            juiyfLrvF4D8eHmwVhPv(Q43pnfrRc7J6ykYeZldc());
            QvyB5crvBwW9678Tbo7h(combo);
        }

        /// <summary>
        /// Adds the current address to the combo list and stores its record, then persists
        /// everything through SaveFromEmail. Any exception is reported and not rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddEmail_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // This guard runs only when TwbpanrlzaGgMlupBGKT finds no matching item and the
                // text passes the empty-string test. A duplicate or empty entry skips both the
                // insert and the record, but still reaches the clear and save steps.
                if (!TwbpanrlzaGgMlupBGKT(a7A0SNrvlTBTehNchviY(cmbSendMail), V10cwQrvMbK7Gv3RHvTV(cmbSendMail))
                    && !bHPQqhrls0GeFYHvSLPh(V10cwQrvMbK7Gv3RHvTV(cmbSendMail), ""))
                {
                    // The new address is inserted at index 0, so the newest entry is listed first.
                    Kub2YFrRwswsxGaw06t5(a7A0SNrvlTBTehNchviY(cmbSendMail), 0, V10cwQrvMbK7Gv3RHvTV(cmbSendMail));
                    // A record is added only if the key is not already present, so an existing
                    // record for the same address is kept rather than overwritten.
                    if (!e4OHRXrRNjPyxVwLQIIy(uQmEUbF8BmO, V10cwQrvMbK7Gv3RHvTV(cmbSendMail)))
                    {
                        // The record layout is cmbSendMail, textBox6, textBox1, textBox2,
                        // textBox4, textBox7 and the QUYEUFudUdi state, with GetString(123994)
                        // between each pair. textBox4 is written only when
                        // MyaHXgrljGK2KKfd3SaN(mVbEUHU0IJB) is true, and then via
                        // A28WslrRnsxEm1OqDWmc; otherwise the field is "". The last field is a
                        // bool's ToString, "True" or "False". Example with separator s and the
                        // state off: "a"+s+"b"+s+"c"+s+"d"+s+""+s+"e"+s+"False".
                        lWcHUWrvv4jXAg4fqFAr(uQmEUbF8BmO, V10cwQrvMbK7Gv3RHvTV(cmbSendMail), Pk5BkirlSKreYOjVE8QS(new string[] {
                            (string)V10cwQrvMbK7Gv3RHvTV(cmbSendMail), (string)GetString(123994),
                            (string)V10cwQrvMbK7Gv3RHvTV(textBox6), (string)GetString(123994),
                            (string)V10cwQrvMbK7Gv3RHvTV(textBox1), (string)GetString(123994),
                            (string)V10cwQrvMbK7Gv3RHvTV(textBox2), (string)GetString(123994),
                            (string)(MyaHXgrljGK2KKfd3SaN(mVbEUHU0IJB) ? A28WslrRnsxEm1OqDWmc(V10cwQrvMbK7Gv3RHvTV(textBox4), hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.u6qEjwQ81f2) : ""), (string)GetString(123994),
                            (string)V10cwQrvMbK7Gv3RHvTV(textBox7), (string)GetString(123994),
                            MyaHXgrljGK2KKfd3SaN(QUYEUFudUdi).ToString() }));
                    }
                }
                // The combo text is cleared only when the list has at least one item after the
                // insert.
                if (FEQZEcrv6c79B34LqKJb(a7A0SNrvlTBTehNchviY(cmbSendMail)) > 0)
                {
                    SkHCLTrviSVLtnO6Z5xN(cmbSendMail, "");
                }
                // Persistence runs on every click, including when nothing was added.
                SaveFromEmail();
            }
            catch (System.Exception ex)
            {
                // The report is built from cV5ararveWusWvSnLw0o(ex), GetString(26488) and
                // vXMXLWrvXOvYNQGVpP4X(ex) and passed to F0Qiborv8oRSikVBHxtm. The form stays
                // open.
                F0Qiborv8oRSikVBHxtm(TWyIb2rvddu3qZeY3T6N(cV5ararveWusWvSnLw0o(ex), GetString(26488), vXMXLWrvXOvYNQGVpP4X(ex)));
            }
        }

        /// <summary>
        /// Fills the form fields from the stored record whose key is the sender combo's text.
        /// Unknown keys and a record flagged by the first-field test leave the fields unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadSelectedEmail(System.Object sender, System.EventArgs e)
        {
            try
            {
                string key = (string)V10cwQrvMbK7Gv3RHvTV(sender as ComboBox);
                // A key with no stored record returns silently, leaving the current field values
                // in place.
                if (!e4OHRXrRNjPyxVwLQIIy(uQmEUbF8BmO, key))
                {
                    return;
                }
                string value = UYFA1drR4OKfQuMThb49(uQmEUbF8BmO, key).ToString();
                // The record is split on ';' and read as seven fields, indexes 0 to 6. A record
                // with fewer parts throws IndexOutOfRangeException, which the catch below reports.
                // Fields already copied before the failure stay changed.
                string[] fields = (string[])oFNsPjrv20g9rn8CbF5T(value, new char[] { ';' });
                if (fields == null)
                {
                    return;
                }
                // When fcl0DBrvZJkfR7Knv44y on the first field returns true, no control is
                // touched.
                if (fcl0DBrvZJkfR7Knv44y(fields[0]))
                {
                    return;
                }
                SkHCLTrviSVLtnO6Z5xN(textBox6, fields[1]);
                SkHCLTrviSVLtnO6Z5xN(textBox1, fields[2]);
                SkHCLTrviSVLtnO6Z5xN(textBox2, fields[3]);
                // fields[4] passes through n7L2irrv9MdShMAQ5ytC with the same hul4eVQ6XcE1Hgiqx58
                // member that A28WslrRnsxEm1OqDWmc received when the record was written.
                SkHCLTrviSVLtnO6Z5xN(textBox4, n7L2irrv9MdShMAQ5ytC(fields[4], hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.u6qEjwQ81f2));
                // The mVbEUHU0IJB state is derived from the restored textBox4 text, as the negated
                // lG1vuFrv0h7pgAegETMW test against string.Empty. No stored flag is read, so the
                // state follows whatever value came back.
                LPUAYPrvST60kg610BUq(mVbEUHU0IJB, !lG1vuFrv0h7pgAegETMW(V10cwQrvMbK7Gv3RHvTV(textBox4), string.Empty));
                SkHCLTrviSVLtnO6Z5xN(textBox7, fields[5]);
                // The seventh field, written as "True" or "False", is turned back into the
                // QUYEUFudUdi state by dpPdh5rv3rLSM0f8dQZs.
                LPUAYPrvST60kg610BUq(QUYEUFudUdi, dpPdh5rv3rLSM0f8dQZs(fields[6]));
            }
            catch (System.Exception ex)
            {
                F0Qiborv8oRSikVBHxtm(TWyIb2rvddu3qZeY3T6N(cV5ararveWusWvSnLw0o(ex), GetString(26488), vXMXLWrvXOvYNQGVpP4X(ex)));
            }
        }

        /// <summary>
        /// Same steps as EmailCombo_Validating, applied to the third combo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EmailCombo3_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.ComboBox combo = sender as System.Windows.Forms.ComboBox;
            SkHCLTrviSVLtnO6Z5xN(combo, VHZZXlrRDja79PE7sV8B(V10cwQrvMbK7Gv3RHvTV(combo)));
            if (JqsPQCrRjttp6VdyKccS(QgBEU2AMUsC, V10cwQrvMbK7Gv3RHvTV(combo)) || bHPQqhrls0GeFYHvSLPh(V10cwQrvMbK7Gv3RHvTV(combo), ""))
            {
                return;
            }
            juiyfLrvF4D8eHmwVhPv(Q43pnfrRc7J6ykYeZldc());
            QvyB5crvBwW9678Tbo7h(combo);
        }

        /// <summary>
        /// Rebuilds the persisted list from scratch. The add and delete handlers call it after
        /// changing the combo and uQmEUbF8BmO, so it writes whatever those two hold at that moment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveFromEmail()
        {
            try
            {
                // A new empty StringCollection replaces the old one, so any entry not written
                // below is dropped.
                aOxm1prREp5PmIS6FxBS(fATFbVrvYdDxV8eXbbhW(), new System.Collections.Specialized.StringCollection());
                // The first entry always comes from the live form fields, using the same
                // seven-field layout and separator as AddEmail_LinkClicked, built here with
                // OVTx2WrRY8nRon6Qcge0 over an object array.
                g6BxBFrRbikbrqlMCHw8(Nc8iqorvKYwf4Lm673ZT(fATFbVrvYdDxV8eXbbhW()), OVTx2WrRY8nRon6Qcge0(new object[] {
                    V10cwQrvMbK7Gv3RHvTV(cmbSendMail), GetString(123994),
                    V10cwQrvMbK7Gv3RHvTV(textBox6), GetString(123994),
                    V10cwQrvMbK7Gv3RHvTV(textBox1), GetString(123994),
                    V10cwQrvMbK7Gv3RHvTV(textBox2), GetString(123994),
                    MyaHXgrljGK2KKfd3SaN(mVbEUHU0IJB) ? A28WslrRnsxEm1OqDWmc(V10cwQrvMbK7Gv3RHvTV(textBox4), hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.u6qEjwQ81f2) : "", GetString(123994),
                    V10cwQrvMbK7Gv3RHvTV(textBox7), GetString(123994),
                    (object)MyaHXgrljGK2KKfd3SaN(QUYEUFudUdi) }));
                // Every stored record then follows in enumeration order, except one whose key
                // matches the current combo text under bHPQqhrls0GeFYHvSLPh. This keeps the
                // current address from being written twice. Example: keys x and y with the combo
                // on x give [form record for x, stored y].
                IDictionaryEnumerator enumerator = (IDictionaryEnumerator)Q0tAMsrRKbCFpocQ9rLZ(uQmEUbF8BmO);
                try
                {
                    while (qCUaxkrlOo1vnGE4rH0Z(enumerator))
                    {
                        DictionaryEntry entry = (DictionaryEntry)bK9FsTrlxdtP5wPN4MjI(enumerator);
                        if (!bHPQqhrls0GeFYHvSLPh(entry.Key.ToString(), V10cwQrvMbK7Gv3RHvTV(cmbSendMail)))
                        {
                            g6BxBFrRbikbrqlMCHw8(Nc8iqorvKYwf4Lm673ZT(fATFbVrvYdDxV8eXbbhW()), entry.Value.ToString());
                        }
                    }
                }
                finally
                {
                    // The enumerator is disposed in finally only when it implements IDisposable,
                    // so the cast inside DisposeObject cannot fail here.
                    System.IDisposable disposable = enumerator as System.IDisposable;
                    if (disposable != null) DisposeObject(disposable);
                }
            }
            catch (System.Exception ex)
            {
                F0Qiborv8oRSikVBHxtm(TWyIb2rvddu3qZeY3T6N(cV5ararveWusWvSnLw0o(ex), GetString(26488), vXMXLWrvXOvYNQGVpP4X(ex)));
            }
        }

        /// <summary>
        /// Removes the current address from both stores, reselects, then persists. This handler has
        /// no try/catch, so exceptions reach the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteEmail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The record is removed only if the key is present, so deleting an unknown address is
            // a no-op here.
            if (e4OHRXrRNjPyxVwLQIIy(uQmEUbF8BmO, V10cwQrvMbK7Gv3RHvTV(cmbSendMail)))
            {
                AwlXL7rRofTAfOBjtkZd(uQmEUbF8BmO, V10cwQrvMbK7Gv3RHvTV(cmbSendMail));
            }
            // The matching combo item is removed only if TwbpanrlzaGgMlupBGKT finds it.
            if (TwbpanrlzaGgMlupBGKT(a7A0SNrvlTBTehNchviY(cmbSendMail), V10cwQrvMbK7Gv3RHvTV(cmbSendMail)))
            {
                sY9D0JrRsiOByD2mFfYd(a7A0SNrvlTBTehNchviY(cmbSendMail), V10cwQrvMbK7Gv3RHvTV(cmbSendMail));
            }
            // With items left, index 0 is selected. With none, the text is cleared. A count cannot
            // be negative, so the two branches cover every case.
            if (FEQZEcrv6c79B34LqKJb(a7A0SNrvlTBTehNchviY(cmbSendMail)) > 0)
            {
                o92ydorvViageDO5omHI(cmbSendMail, 0);
            }
            else if (FEQZEcrv6c79B34LqKJb(a7A0SNrvlTBTehNchviY(cmbSendMail)) == 0)
            {
                SkHCLTrviSVLtnO6Z5xN(cmbSendMail, "");
            }
            // The first saved record is built from the combo and fields as they stand after the
            // reselect. The deleted key is already gone from uQmEUbF8BmO, so the loop cannot write
            // it back.
            SaveFromEmail();
        }
        #endregion

        /// <summary>
        /// The direct cast throws InvalidCastException for a target that is not IDisposable. The
        /// only shown caller checks first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(System.Object target) => ((System.IDisposable)target).Dispose();
        /// <summary>
        /// The cast throws unless the argument is a SendEmail, then calls the protected
        /// Dispose(bool) with the given flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeForm(System.Object form, System.Boolean disposing) => ((SendEmail)form).Dispose(disposing);
        /// <summary>
        /// Passes the integer token to YXBmUoWJTsErI and returns the handle it produces, which
        /// GetTypeFromHandle can turn into a Type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle ResolveTypeHandle(global::System.Int32 token) { return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token); }
        /// <summary>
        /// Passes the handle straight to Type.GetTypeFromHandle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle) { return (System.Type.GetTypeFromHandle(handle)); }
        /// <summary>
        /// SuspendControlLayout and SuspendContainerLayout have the same body. Either one needs a
        /// matching ResumeLayout to lay the control out again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(System.Object control) => ((System.Windows.Forms.Control)control).SuspendLayout();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendContainerLayout(System.Object control) => ((System.Windows.Forms.Control)control).SuspendLayout();
        /// <summary>
        /// The result is typed object. Callers either cast it to string, as in the record builder,
        /// or pass it on as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetString(global::System.Int32 id) { return (TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id)); }
        /// <summary>
        /// The name argument is cast to string, so a non-string name throws before any resource is
        /// applied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyResources(System.Object resources, System.Object target, System.Object name) => ((System.ComponentModel.ComponentResourceManager)resources).ApplyResources(target, (global::System.String)name);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(System.Object control, System.Object name) => ((System.Windows.Forms.Control)control).Name = ((global::System.String)name);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetControls(System.Object control) => ((System.Windows.Forms.Control)control).Controls;
        /// <summary>
        /// The collection argument must come from GetControls or another ControlCollection, or the
        /// cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(System.Object controls, System.Object control) => ((System.Windows.Forms.Control.ControlCollection)controls).Add(((System.Windows.Forms.Control)control));
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAcceptsReturn(System.Object textBox, System.Boolean value) => ((System.Windows.Forms.TextBox)textBox).AcceptsReturn = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAcceptsTab(System.Object textBox, System.Boolean value) => ((System.Windows.Forms.TextBoxBase)textBox).AcceptsTab = value;
        /// <summary>
        /// This setter and the others down to SetShowZDY each cast to HtmlEdit2 and assign one
        /// property, so a different editor type throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCanCapture(System.Object editor, global::System.Boolean value) => ((global::HtmlEditorSystem.HtmlEdit2)editor).CanCapture = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCanInsertPic(System.Object editor, global::System.Boolean value) => ((global::HtmlEditorSystem.HtmlEdit2)editor).CanInsertPic = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCannSend(System.Object editor, global::System.Boolean value) => ((global::HtmlEditorSystem.HtmlEdit2)editor).CannSend = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCannSendFile(System.Object editor, global::System.Boolean value) => ((global::HtmlEditorSystem.HtmlEdit2)editor).CannSendFile = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCanPushFileImage(System.Object editor, global::System.Boolean value) => ((global::HtmlEditorSystem.HtmlEdit2)editor).CanPushFileImage = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCanTranslate(System.Object editor, global::System.Boolean value) => ((global::HtmlEditorSystem.HtmlEdit2)editor).CanTranslate = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChatEditKind(System.Object editor, global::System.Int32 value) => ((global::HtmlEditorSystem.HtmlEdit2)editor).ChatEditKind = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowZDY(System.Object editor, global::System.Boolean value) => ((global::HtmlEditorSystem.HtmlEdit2)editor).ShowZDY = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetToolStripItems(System.Object toolStrip) => ((System.Windows.Forms.ToolStrip)toolStrip).Items;
        /// <summary>
        /// The range must be a ToolStripItem array, as AddRange takes. An array of another element
        /// type fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(System.Object items, System.Object range) => ((System.Windows.Forms.ToolStripItemCollection)items).AddRange((System.Windows.Forms.ToolStripItem[])range);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(System.Object item, System.Object name) => ((System.Windows.Forms.ToolStripItem)item).Name = ((global::System.String)name);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSpring(System.Object label, global::System.Boolean value) => ((System.Windows.Forms.ToolStripStatusLabel)label).Spring = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelTabStop(System.Object label, global::System.Boolean value) => ((System.Windows.Forms.Label)label).TabStop = value;
        /// <summary>
        /// The handler must already be a LinkLabelLinkClickedEventHandler. AddValidating, AddLeave
        /// and AddKeyUp follow the same pattern with their own delegate types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLinkClicked(System.Object linkLabel, System.Object handler) => ((System.Windows.Forms.LinkLabel)linkLabel).LinkClicked += ((System.Windows.Forms.LinkLabelLinkClickedEventHandler)handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(System.Object listControl, System.Boolean value) => ((System.Windows.Forms.ListControl)listControl).FormattingEnabled = value;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddValidating(System.Object control, System.Object handler) => ((System.Windows.Forms.Control)control).Validating += ((System.ComponentModel.CancelEventHandler)handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLeave(System.Object control, System.Object handler) => ((System.Windows.Forms.Control)control).Leave += ((System.EventHandler)handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddKeyUp(System.Object control, System.Object handler) => ((System.Windows.Forms.Control)control).KeyUp += ((System.Windows.Forms.KeyEventHandler)handler);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(System.Object groupBox, System.Boolean value) => ((System.Windows.Forms.GroupBox)groupBox).TabStop = value;
        /// <summary>
        /// Returns the fixed Color.Blue, which SetForeColor can apply to any Control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlue() { return (System.Drawing.Color.Blue); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetForeColor(System.Object control, System.Drawing.Color color) => ((System.Windows.Forms.Control)control).ForeColor = color;
        /// <summary>
        /// The cast targets ButtonBase, so it accepts buttons, check boxes and radio buttons alike.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(System.Object button, System.Boolean value) => ((System.Windows.Forms.ButtonBase)button).UseVisualStyleBackColor = value;
    }
}
