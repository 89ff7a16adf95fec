/*
 * Event handlers for a settings dialog: closing it, choosing a list colour style from numbered
 * picture boxes, editing two hotkeys through a FormHotkey dialog, passing a checkbox to
 * SetAutoStartRegistry, toggling a path field, showing or hiding advanced controls, and validating
 * integer text boxes. Settings are read and written through accessor helpers on the object from
 * GetAppSettings, and the owner form, cast to MainFrm, is refreshed or updated after some changes.
 * UpdateAdvancedControls discards its exceptions; every other handler passes them to
 * WriteDebugMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class UserSettingFrm : System.Windows.Forms.Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)] private void OnCloseClick(object  x, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				WriteDebugMessage("실행오류-" + ex.ToString());
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)] private void UpdateOptionPictures(object a, System.EventArgs b)
		{
            try{
				
				PictureBox selected = a as PictureBox;
				foreach (Control control in this.optionsGroup.Controls)
				{
					// Only picture boxes in the group take part, and other controls are skipped.
					if (control.GetType() != typeof(PictureBox))
						continue;
					PictureBox pictureBox = control as PictureBox;
					int index;
					// The index is what remains of the control's name after a fixed prefix is
					// removed; a box whose remainder is not an integer is ignored.
					if (!int.TryParse(pictureBox.Name.Replace(LoadSettingByIndex(440938), ""), out index))
						continue;
					// Every numbered box is reset to its resource image, keyed by a prefix plus
					// its index, before the selection is checked.
					pictureBox.Image = (Bitmap)GetResourceObject(GetEmbeddedResource(), string.Concat(LoadSettingByIndex(440946), index));
					// Only the box whose name matches the sender gets a border and writes
					// settings, and the others lose their border.
					if (pictureBox.Name != selected.Name)
					{
						pictureBox.BorderStyle = BorderStyle.None;
						continue;
					}
					pictureBox.BorderStyle = BorderStyle.FixedSingle;
					// The index is stored first and then read back, so the switch works on the
					// stored value; anything outside 1 to 6 takes the default colour.
					SetListColorStyle(GetAppSettings(), index);
					string styleColor;
					switch (GetListColorStyle(GetAppSettings()))
					{
						case 1:
							styleColor = LoadSettingByIndex(443456);
							break;
						case 2:
							styleColor = LoadSettingByIndex(443474);
							break;
						case 3:
							styleColor = LoadSettingByIndex(443492);
							break;
						case 4:
							styleColor = LoadSettingByIndex(443510);
							break;
						case 5:
							styleColor = LoadSettingByIndex(443528);
							break;
						case 6:
							styleColor = LoadSettingByIndex(443546);
							break;
						default:
							styleColor = LoadSettingByIndex(443418);
							break;
					}
					// The chosen colour goes to both BackA and ForeB, while BackB and ForeA get
					// fixed values.
					SetListColorBackA(GetAppSettings(), styleColor);
					SetListColorBackB(GetAppSettings(), LoadSettingByIndex(443428));
					SetListColorForeA(GetAppSettings(), LoadSettingByIndex(443442));
					SetListColorForeB(GetAppSettings(), styleColor);
				}
				// The owner's list style is refreshed once after the loop; Owner is cast with as,
				// so an owner that is not a MainFrm gives null.
				RefreshListStyle(this.Owner as MainFrm);
				
            }catch(Exception ex){WriteDebugMessage("실행오류-" + ex.ToString());}
        }
		[MethodImpl(MethodImplOptions.NoInlining)] private void EditPrimaryHotkey(object a, System.EventArgs b)
		{
			try
			{
				// The dialog is seeded with the current modifiers and key, formatted as text.
				FormHotkey frmhotKEy = new FormHotkey((string)FormatHotKey(GetMouseCaptureM(GetAppSettings()), GetMouseCaptureK(GetAppSettings())));
				var mf = (MainFrm)this.Owner;
				// The call with true comes before the dialog opens, and the call with false only
				// follows when the dialog returns OK.
				ApplyMouseCaptureHotkey(mf, true);
				if (frmhotKEy.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					SetMouseCaptureM(GetAppSettings(), (int)frmhotKEy.m_Modifiers);
					SetMouseCaptureK(GetAppSettings(), (int)frmhotKEy.key);
					ApplyMouseCaptureHotkey(mf, false);
					// The text box is refilled from the stored values, not read directly from the
					// dialog.
					this.hotkeyTextBox.Text = (string)FormatHotKey(GetMouseCaptureM(GetAppSettings()), GetMouseCaptureK(GetAppSettings()));
				}
			}
			catch (Exception ex)
			{
				WriteDebugMessage("실행오류-" + ex.ToString());
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)] private void EditSecondaryHotkey(object a, System.EventArgs b)
		{
            try
			{
				FormHotkey frmhotKEy = new FormHotkey((string)FormatHotKey(GetMouseFChatM(GetAppSettings()), GetMouseFChatK(GetAppSettings())));
				if (frmhotKEy.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					SetMouseFChatM(GetAppSettings(), (int)frmhotKEy.m_Modifiers);
					SetMouseFChatK(GetAppSettings(), (int)frmhotKEy.key);
					this.altHotkeyTextBox.Text = (string)FormatHotKey(GetMouseFChatM(GetAppSettings()), GetMouseFChatK(GetAppSettings()));
					// This hotkey takes effect through RestartHook, which runs only after both new
					// values are saved.
					RestartHook();
				}
            }catch(Exception ex){WriteDebugMessage("실행오류-" + ex.ToString());}
        }
		[MethodImpl(MethodImplOptions.NoInlining)] private void OnHotkeyEnabledChanged(object a, System.EventArgs b)
		{
            try{
				
				SetAutoStartRegistry(this.hotkeyEnabledBox.Checked);
				
            }catch(Exception ex){WriteDebugMessage("실행오류-" + ex.ToString());}
        }
		[MethodImpl(MethodImplOptions.NoInlining)] private void OnUseCustomPathChanged(object a, System.EventArgs b)
		{
			try
			{
				pathTextBox.Enabled =  useCustomPathBox.Checked;
				// Checking the box fills a preset path, and unchecking it clears the field.
				if ( useCustomPathBox.Checked )
					pathTextBox.Text = LoadSettingByIndex(267698);
				else
					pathTextBox.Text = "";
			}
			catch(Exception ex){WriteDebugMessage("실행오류-" + ex.ToString());}
		}
		[MethodImpl(MethodImplOptions.NoInlining)] private void UpdateAdvancedControls(object a, System.EventArgs b)
		{
			try{
				// The advanced text box and label are visible only while the checkbox is
				// unchecked.
				this.advancedTextBox.Visible = !this.advancedOptionsBox.Checked;
				this.advancedLabel.Visible = !this.advancedOptionsBox.Checked;
			}catch{}
		}
		[MethodImpl(MethodImplOptions.NoInlining)] private void ValidateNumericInput(object a, System.ComponentModel.CancelEventArgs  b)
		{
            try{
				System.Windows.Forms.TextBox txtb = a as System.Windows.Forms.TextBox;		
				int nn;
				// As a Validating handler, setting Cancel keeps focus in the box until its text
				// parses as an int.
				if (!int.TryParse(txtb.Text, out nn))
				{
					ShowMessageBox(GetProvidedValue());
					b.Cancel = true;
				}

            }catch(Exception ex){WriteDebugMessage("실행오류-" + ex.ToString());}
        }
		[MethodImpl(MethodImplOptions.NoInlining)] private void ValidateNonNegativeInput(object a, System.ComponentModel.CancelEventArgs b)
		{
            try{
				
				System.Windows.Forms.TextBox txtb = a as System.Windows.Forms.TextBox;
				int nn;
				if(int.TryParse(txtb.Text , out nn)==false){
					ShowMessageBox(GetProvidedValue());
					b.Cancel = true;
				}else if(nn<0){
					ShowMessageBox(GetAlternateValue());
					b.Cancel = true;
				}
				
            }catch(Exception ex){WriteDebugMessage("실행오류-" + ex.ToString());}
        }
	}
}
