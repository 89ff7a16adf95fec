/*
 * A Windows Forms dialog that checks what the user enters, chooses which controls are visible and
 * starts a background load. Validating handlers trim a text box, write the trimmed text back and
 * accept it if empty. Otherwise they run a check, and on failure show an error box and cancel
 * validation. ValidateForm and UpdateControlStates gate the flow on the two list selections and
 * DisplayName, set StatusMessage, and start LoadWorker. Static helpers at the end cast their
 * object arguments to WinForms, registry or resource types and make one call each.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Web;
using Microsoft.Win32;

using SolteTro.LR.Model;

namespace SolteTro.LR.Dialog
{
	public partial class SetContactFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Does nothing until both OperatorList and TypeCombo have a selection. It then disables
		/// the whole form before choosing a path. New entries need non-empty NameText and
		/// DisplayName before UpdateControlStates runs. Existing entries get a status text chosen
		/// by IsEditing and start LoadWorker directly.
		/// </summary>
		private void ValidateForm()
		{
			// An index of -1 means no item is selected, so either list being empty of selection
			// stops here.
			if (GetListSelectedIndex(this.OperatorList) < 0 || GetListSelectedIndex(this.TypeCombo) < 0)
			{
				return;
			}
			SetControlEnabled(this, false);
			if (this.IsNew)
			{
				if (this.NameText == null || GetTextLength(this.NameText) <= 0 || this.DisplayName == null || GetTextLength(this.DisplayName) <= 0)
				{
					return;
				}
				this.UpdateControlStates();
				return;
			}
			if (!this.IsEditing)
			{
				this.StatusMessage = (string)GetResourceString(662752);
			}
			else
			{
				this.StatusMessage = (string)GetResourceString(662726);
			}
			StartWorker(this.LoadWorker);
		}

		/// <summary>
		/// Shows one of two opposite groups of controls. If DisplayName equals resource 663356,
		/// EditLink and InfoLabel are shown and E18cvKAGOTS, EmailBox and DeleteLink are hidden. In
		/// any other case the reverse holds. Both branches set a matching status text and start
		/// LoadWorker.
		/// </summary>
		private void UpdateControlStates()
		{
			GetListBoxSelectedItem(this.OperatorList).ToString();
			if (!StringEquals(this.DisplayName, GetResourceString(663356)))
			{
				SetControlVisible(this.EditLink, false);
				SetControlVisible(this.InfoLabel, false);
				SetControlVisible(this.E18cvKAGOTS, true);
				SetControlVisible(this.EmailBox, true);
				SetControlVisible(this.DeleteLink, true);
				this.StatusMessage = (string)GetResourceString(662702);
			}
			else
			{
				SetControlVisible(this.EditLink, true);
				SetControlVisible(this.InfoLabel, true);
				SetControlVisible(this.E18cvKAGOTS, false);
				SetControlVisible(this.EmailBox, false);
				SetControlVisible(this.DeleteLink, false);
				this.StatusMessage = (string)GetResourceString(662676);
			}
			StartWorker(this.LoadWorker);
		}

		/// <summary>
		/// Lets only backspace (char code 8) and digits through. For example, '7' reaches the box,
		/// while 'x' is marked handled and never appears.
		/// </summary>
		private void HandleNumericKeyPress(object sender, KeyPressEventArgs e)
		{
			if (GetPressedKeyChar(e) == 8 || IsDigitChar(GetPressedKeyChar(e)))
			{
				return;
			}
			SetKeyPressHandled(e, true);
		}

		/// <summary>
		/// Uses the same backspace-or-digit filter as HandleNumericKeyPress.
		/// </summary>
		private void HandleTextKeyPress(object sender, KeyPressEventArgs e)
		{
			if (GetPressedKeyChar(e) == 8 || IsDigitChar(GetPressedKeyChar(e)))
			{
				return;
			}
			SetKeyPressHandled(e, true);
		}

		/// <summary>
		/// Trims CompanyBox in place. A non-empty value must match the pattern held in resource
		/// 663546.
		/// </summary>
		private void ValidateNameBox(object sender, CancelEventArgs e)
		{
			SetControlText(this.CompanyBox, TrimText(GetControlText(this.CompanyBox)));
			if (GetTextLength(TrimText(GetControlText(this.CompanyBox))) <= 0)
			{
				return;
			}
			if (MatchesPattern(GetControlText(this.CompanyBox), GetResourceString(663546)))
			{
				return;
			}
			ShowMessageBox(GetResourceString(663668), GetResourceString(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
			// Cancelling the Validating event keeps focus in the box until the text is fixed or
			// cleared.
			SetCancel(e, true);
		}

		/// <summary>
		/// Same trim-then-check flow for TCacvUS0pkL, with CanParseNumber as the test.
		/// </summary>
		private void ValidateValueBox(object sender, CancelEventArgs e)
		{
			SetControlText(this.TCacvUS0pkL, TrimText(GetControlText(this.TCacvUS0pkL)));
			if (GetTextLength(GetControlText(this.TCacvUS0pkL)) <= 0)
			{
				return;
			}
			if (this.CanParseNumber((string)GetControlText(this.TCacvUS0pkL)))
			{
				return;
			}
			ShowMessageBox(GetResourceString(663688), GetResourceString(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
			SetCancel(e, true);
		}

		private void ValidateCodeBox(object sender, CancelEventArgs e)
		{
			SetControlText(this.CodeBox, TrimText(GetControlText(this.CodeBox)));
			if (GetTextLength(GetControlText(this.CodeBox)) <= 0)
			{
				return;
			}
			// Accepts lengths from 5 to 12 inclusive after trimming. "ABCD" (4) fails, "ABCDE" (5)
			// passes, and 13 characters fail.
			if (GetTextLength(GetControlText(this.CodeBox)) >= 5 && GetTextLength(GetControlText(this.CodeBox)) <= 12)
			{
				return;
			}
			ShowMessageBox(GetResourceString(663716), GetResourceString(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
			SetCancel(e, true);
		}

		/// <summary>
		/// Validates EmailBox2 with CanParseNumber and reports failure with resource 663738.
		/// </summary>
		private void ValidateQuantityBox(object sender, CancelEventArgs e)
		{
			SetControlText(this.EmailBox2, TrimText(GetControlText(this.EmailBox2)));
			if (GetTextLength(GetControlText(this.EmailBox2)) <= 0)
			{
				return;
			}
			if (this.CanParseNumber((string)GetControlText(this.EmailBox2)))
			{
				return;
			}
			ShowMessageBox(GetResourceString(663738), GetResourceString(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
			SetCancel(e, true);
		}

		private void ValidateRateBox(object sender, CancelEventArgs e)
		{
			SetControlText(this.RateBox, TrimText(GetControlText(this.RateBox)));
			if (GetTextLength(GetControlText(this.RateBox)) <= 0)
			{
				return;
			}
			if (this.CanParseNumber((string)GetControlText(this.RateBox)))
			{
				return;
			}
			ShowMessageBox(GetResourceString(663764), GetResourceString(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
			SetCancel(e, true);
		}

		/// <summary>
		/// Same check applied to EmailBox, with its own error text.
		/// </summary>
		private void ValidateEmailBox(object sender, CancelEventArgs e)
		{
			SetControlText(this.EmailBox, TrimText(GetControlText(this.EmailBox)));
			if (GetTextLength(GetControlText(this.EmailBox)) <= 0)
			{
				return;
			}
			if (this.CanParseNumber((string)GetControlText(this.EmailBox)))
			{
				return;
			}
			ShowMessageBox(GetResourceString(663790), GetResourceString(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
			SetCancel(e, true);
		}

		/// <summary>
		/// Returns true when CreateWebRequest(text) completes without throwing. Any exception of
		/// any type yields false.
		/// </summary>
		private bool CanParseNumber(string text)
		{
			bool result;
			try
			{
				CreateWebRequest(text);
				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Opens a read-only subkey of HKEY_LOCAL_MACHINE, with a path built from two resource
		/// strings around name. It returns true only when the value named by valueName has the
		/// String kind. A missing key gives false, and so does any exception from the open or the
		/// kind lookup.
		/// </summary>
		private bool HasRegistryStringEntry(string name)
		{
			bool result = false;
			try
			{
				RegistryKey key = (RegistryKey)OpenRegistrySubKey(Registry.LocalMachine, ConcatThreeStrings(GetResourceString(381436), name.ToString(), GetResourceString(381544)), false);
				try
				{
					if (key != null)
					{
						string valueName = string.Empty;
						RegistryValueKind kind = GetRegistryValueKind(key, valueName);
						if (kind == RegistryValueKind.String)
						{
							result = true;
						}
					}
				}
				finally
				{
					// Disposes the key on every path once it was opened, including when
					// GetRegistryValueKind throws.
					if (key != null)
					{
						DisposeObject(key);
					}
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Each helper from here on casts its object argument, so passing the wrong type throws
		/// InvalidCastException.
		/// </summary>
		internal static void DisposeObject(object target)
		{
			((IDisposable)target).Dispose();
		}

		internal static void DisposeForm(object form, bool disposing)
		{
			((SetContactFrm)form).Dispose(disposing);
		}

		internal static RuntimeTypeHandle GetTypeHandleByToken(int token)
		{
			return MetadataHandles.MetadataResolver.GetTypeHandle(token);
		}

		internal static Type ToType(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		internal static void BeginComponentInit(object component)
		{
			((ISupportInitialize)component).BeginInit();
		}

		internal static void SuspendContainerLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// Sets the interval of a System.Windows.Forms.Timer in milliseconds. A value of zero or
		/// less throws ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetTimerInterval(object timer, int interval)
		{
			((Timer)timer).Interval = interval;
		}

		internal static void AddTimerTickHandler(object timer, object handler)
		{
			((Timer)timer).Tick += (EventHandler)handler;
		}

		internal static object GetControls(object control)
		{
			return ((Control)control).Controls;
		}

		internal static void AddControl(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		internal static string GetResourceString(int id)
		{
			return (string)ResourceHost.ResourceLookup.GetString(id);
		}

		/// <summary>
		/// Copies the resource entries keyed by name onto the target's matching properties.
		/// </summary>
		internal static void ApplyResource(object resources, object target, object name)
		{
			((ComponentResourceManager)resources).ApplyResources(target, (string)name);
		}

		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}
	}
}
