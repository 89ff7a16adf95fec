/*
 * Builds a summary text for the task filter from the current form controls and stores it in
 * ResultText. It starts from a base option string and appends one clause per filled-in control,
 * putting the option-193876 separator before each clause. Administrators get optional category and
 * type clauses and also a separate BuiltText; other users get a clause built from their user ID
 * instead. Keyword, code and name values are first gathered into their own condition string, which
 * is appended as one wrapped clause. An owner-specific suffix comes last, then LastRemark is given
 * a default if it is empty.
 */
using System;
using System.Windows.Forms;

namespace CRM.Manage.UC
{
    public partial class UCTaskConfigManage : UCEditBase
    {
		private void BuildTaskSummary()
		{
			// Every piece of fixed text comes from GetOptionByIndex, so the clause wording lives
			// in the options and not in this method.
			string text = (string)GetOptionByIndex(528160);
			string separator = (string)GetOptionByIndex(193876);
			// The condition group has its own separator, which starts empty so that its first
			// fragment gets no leading separator.
			string condition = string.Empty;
			string conditionSeparator = string.Empty;

			// Non-administrators skip the category and type filters, and their clause is built
			// around GetUserId().
			if (!IsAdministrator())
			{
				text = (string)ConcatStringArray(new string[]
				{
					text,
					(string)GetOptionByIndex(528304),
					separator,
					(string)GetOptionByIndex(528196),
					(string)GetUserId(),
					(string)GetOptionByIndex(199720)
				});
			}
			else
			{
				// BuiltText is set only in this branch, from the base text plus a user-ID clause.
				// It never receives the category, type or later clauses, which go into text.
				BuiltText = text;
				BuiltText = (string)ConcatStringArray(new string[]
				{
					BuiltText,
					separator,
					(string)GetOptionByIndex(528196),
					(string)GetUserId(),
					(string)GetOptionByIndex(528226)
				});

				// A category equal to the option-183040 value is skipped, as is an empty one. The
				// type filter below uses the same test.
				string category = GetListSelectedValue(CategoryComboBox).ToString();
				if (!IsNullOrEmptyString(category) && IsNotEqual(category, GetOptionByIndex(183040)))
				{
					text = (string)ConcatStringArray(new string[]
					{
						text,
						separator,
						(string)GetOptionByIndex(528262),
						GetListSelectedValue(CategoryComboBox).ToString(),
						(string)GetOptionByIndex(199720)
					});
				}

				string type = GetListSelectedValue(TypeComboBox).ToString();
				if (!IsNullOrEmptyString(type) && IsNotEqual(type, GetOptionByIndex(183040)))
				{
					text = (string)ConcatStringArray(new string[]
					{
						text,
						separator,
						(string)GetOptionByIndex(528196),
						GetListSelectedValue(TypeComboBox).ToString(),
						(string)GetOptionByIndex(199720)
					});
				}
			}

			// The amount is trimmed before the check, so a box holding only whitespace adds no
			// clause.
			if (!IsNullOrEmptyString(TrimString(GetControlText(AmountTextBox))))
			{
				text = (string)ConcatStringArray(new string[]
				{
					text,
					separator,
					(string)GetOptionByIndex(268318),
					(string)TrimString(GetControlText(AmountTextBox)),
					(string)GetOptionByIndex(11612)
				});
				separator = (string)GetOptionByIndex(193876);
			}

			if (!IsNullOrEmptyString(GetListSelectedValue(StatusComboBox).ToString()))
			{
				text = (string)ConcatStringArray(new string[]
				{
					text,
					separator,
					(string)GetOptionByIndex(195510),
					GetListSelectedValue(StatusComboBox).ToString(),
					(string)GetOptionByIndex(64904)
				});
				separator = (string)GetOptionByIndex(193876);
			}

			// StatusText is appended as it is, with no surrounding text.
			if (!IsNullOrEmptyString(StatusText))
			{
				text = (string)ConcatThreeStrings(text, separator, StatusText);
				separator = (string)GetOptionByIndex(193876);
			}

			// The date range is added only when EnabledCheckBox is ticked. Both dates use the same
			// format string.
			if (IsChecked(EnabledCheckBox))
			{
				DateTime startTime = GetPickerValue(StartDatePicker);
				DateTime endTime = GetPickerValue(EndDatePicker);
				text = (string)ConcatStringArray(new string[]
				{
					text,
					separator,
					(string)GetOptionByIndex(268362),
					startTime.ToString((string)GetOptionByIndex(44612)),
					(string)GetOptionByIndex(185658),
					endTime.ToString((string)GetOptionByIndex(44612)),
					(string)GetOptionByIndex(268412)
				});
				separator = (string)GetOptionByIndex(193876);
			}

			// With keyword and name filled but code empty, condition becomes keyword fragment,
			// separator, name fragment.
			if (!IsNullOrEmptyString(TrimString(GetControlText(KeywordTextBox))))
			{
				condition = (string)ConcatStringArray(new string[]
				{
					condition,
					conditionSeparator,
					(string)GetOptionByIndex(268472),
					(string)TrimString(GetControlText(KeywordTextBox)),
					(string)GetOptionByIndex(11612)
				});
				conditionSeparator = (string)GetOptionByIndex(193876);
			}

			if (!IsNullOrEmptyString(TrimString(GetControlText(CodeTextBox))))
			{
				condition = (string)ConcatStringArray(new string[]
				{
					condition,
					conditionSeparator,
					(string)GetOptionByIndex(268514),
					(string)TrimString(GetControlText(CodeTextBox)),
					(string)GetOptionByIndex(11612)
				});
				conditionSeparator = (string)GetOptionByIndex(193876);
			}

			if (!IsNullOrEmptyString(TrimString(GetControlText(NameTextBox))))
			{
				condition = (string)ConcatStringArray(new string[]
				{
					condition,
					conditionSeparator,
					(string)GetOptionByIndex(268542),
					(string)TrimString(GetControlText(NameTextBox)),
					(string)GetOptionByIndex(11612)
				});
				conditionSeparator = (string)GetOptionByIndex(193876);
			}

			// The group is added only if at least one of the three boxes had text, wrapped between
			// the option-268572 and option-11560 strings.
			if (!IsNullOrEmptyString(condition))
			{
				text = (string)ConcatStringArray(new string[]
				{
					text,
					separator,
					(string)GetOptionByIndex(268572),
					condition,
					(string)GetOptionByIndex(11560)
				});
				separator = (string)GetOptionByIndex(193876);
			}

			// The owner value is compared with the option strings in order, and only the first
			// match adds a suffix. A value that matches none adds nothing.
			string owner = GetComboSelectedItem(OwnerComboBox).ToString();
			if (owner != null)
			{
				if (owner == (string)GetOptionByIndex(183040))
				{
					text = (string)ConcatStrings(text, GetOptionByIndex(528348));
				}
				else if (owner == (string)GetOptionByIndex(528340))
				{
					// This branch and the next insert DateTime.MinValue twice through
					// ConcatObjects, so the date's own string form appears in the text.
					text = (string)ConcatObjects(new object[]
					{
						text,
						GetOptionByIndex(528384),
						DateTime.MinValue,
						GetOptionByIndex(528760),
						DateTime.MinValue,
						GetOptionByIndex(528960)
					});
				}
				else if (owner == (string)GetOptionByIndex(186234))
				{
					text = (string)ConcatObjects(new object[]
					{
						text,
						GetOptionByIndex(528972),
						DateTime.MinValue,
						GetOptionByIndex(529350),
						DateTime.MinValue,
						GetOptionByIndex(528960)
					});
				}
				else if (owner == (string)GetOptionByIndex(413026))
				{
					text = (string)ConcatStrings(text, GetOptionByIndex(529552));
				}
				else if (owner == (string)GetOptionByIndex(186226))
				{
					text = (string)ConcatStrings(text, GetOptionByIndex(529892));
				}
				else if (owner == (string)GetOptionByIndex(190842))
				{
					text = (string)ConcatStrings(text, GetOptionByIndex(530056));
				}
				else if (owner == (string)GetOptionByIndex(190850))
				{
					text = (string)ConcatStrings(text, GetOptionByIndex(530090));
				}
			}

			// LastRemark is replaced by the option-530124 default only when it is null or empty,
			// so an existing remark is kept.
			ResultText = text;
			if (IsNullOrEmptyString(LastRemark))
			{
				LastRemark = (string)GetOptionByIndex(530124);
			}
		}
	}
}
