/*
 * Text-cleaning, row-lookup, date-check, marker-wrapping and combo drop-down sizing helpers. Most
 * of them catch every exception and return a default instead: empty text, false, null, true for
 * the date check, or no width change. The lookups read the operator table from the shared public
 * data object. The two sizing methods share one measuring loop and one width rule; the second also
 * adds padding to each item.
 */
namespace BrowserLaunch {
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using SolteTro.LR;

	internal partial class AppHelper {
		public static string CleanNodeName(object text) {
			string result = string.Empty;
			try {
				try {
					// Empty input keeps the empty result. Cleaning is applied only while the
					// node-name switch in the public data is on. If anything throws, the raw text
					// is used instead.
					if (!IsTextEmpty(text)) {
						result = (string)text;
						if (SolteTro.LR.PublicData.IsOpenCleanCNameSpecialCharInfoSwitch_WhenDealNodeName) {
							result = (string)CleanForFlexGrid(result);
						}
					}
				} catch {
					result = (string)text;
				}
			} finally {
				// The finally block makes sure callers never get null back.
				if (result == null) {
					result = string.Empty;
				}
			}
			return result;
		}

		/// <summary>
		/// Works the same way as CleanNodeName, but it is gated by the pool-message switch.
		/// </summary>
		public static string CleanPoolMessage(object text) {
			string result = string.Empty;
			try {
				try {
					if (!IsTextEmpty(text)) {
						result = (string)text;
						if (SolteTro.LR.PublicData.IsOpenCleanCNameSpecialCharInfoSwitch_WhenPoolMsg) {
							result = (string)CleanForFlexGrid(result);
						}
					}
				} catch {
					result = (string)text;
				}
			} finally {
				if (result == null) {
					result = string.Empty;
				}
			}
			return result;
		}

		public static bool HasDataRows(object key) {
			bool found = false;
			try {
				// A null key becomes an empty string before it is formatted into the filter
				// template.
				if (key == null) {
					key = string.Empty;
				}
				// The result is true when the formatted filter selects at least one row from the
				// operator table. Any exception leaves it false.
				DataRow[] rows = (DataRow[])SelectRows(GetOperatorTb(((SolteTro.LR.PublicData)GetPublicData()).ods), FormatText(ResolveString(368852), key));
				if (rows != null && rows.Length > 0) {
					found = true;
				}
			} catch {
			}
			return found;
		}

		/// <summary>
		/// Same as HasDataRows except for the filter template. It also returns true when rows are
		/// found.
		/// </summary>
		public static bool IsRowSetEmpty(object key) {
			bool found = false;
			try {
				if (key == null) {
					key = string.Empty;
				}
				DataRow[] rows = (DataRow[])SelectRows(GetOperatorTb(((SolteTro.LR.PublicData)GetPublicData()).ods), FormatText(ResolveString(368910), key));
				if (rows != null && rows.Length > 0) {
					found = true;
				}
			} catch {
			}
			return found;
		}

		public static bool TableHasRows(object value) {
			bool hasRows = false;
			try {
				// An empty value or a null table gives false. Otherwise the result is true only
				// when the table's row collection exists and its count is above zero.
				if (!IsTextEmpty(value)) {
					DataTable table = (DataTable)PassThroughValue(value);
					if (table != null && GetTableRows(table) != null && GetCollectionCount(GetTableRows(table)) > 0) {
						hasRows = true;
					}
				}
			} catch {
			}
			return hasRows;
		}

		public static System.Data.DataTable QueryDataTableWithRetry(object filter) {
			System.Data.DataTable table = null;
			try {
				// One first try plus up to three retries makes four attempts. If all four throw,
				// table stays null and null is returned.
				int retries = 0;
				while (true) {
					try {
						table = (DataTable)GetVisitorCacheCopy(FormatText(ResolveString(368968), filter), string.Empty);
						break;
					} catch {
						if (retries < 3) {
							retries++;
							continue;
						}
						break;
					}
				}
			} catch {
			}
			return table;
		}

		public static bool IsDateInRange(object row) {
			// The default is true. A null row or any conversion exception also yields true.
			bool inRange = true;
			try {
				if (row != null) {
					System.DateTime firstDate = ToDateTimeChecked(GetRowValue(row, ResolveString(369050)));
					System.DateTime secondDate = ToDateTimeChecked(GetRowValue(row, ResolveString(369080)));
					System.DateTime thirdDate = ToDateTimeChecked(GetRowValue(row, ResolveString(369110)));
					// False is returned only when all four checks hold. IsAfter must hold for
					// first against second and for third against second. Third must not be
					// DateTime.MaxValue, and IsBefore must hold for third against the current time
					// plus one day.
					if (IsAfter(firstDate, secondDate)
						&& IsAfter(thirdDate, secondDate)
						&& IsNotEqual(thirdDate, System.DateTime.MaxValue)
						&& IsBefore(thirdDate, GetNow().AddDays(1d))) {
						inRange = false;
					}
				}
			} catch {
				inRange = true;
			}
			return inRange;
		}

		public static string EncloseWithMarker(object text) {
			string result = string.Empty;
			try {
				try {
					if (!IsTextEmpty(text)) {
						result = (string)text;
						// The marker is added at the front and at the back only where it is
						// missing, so text that is already enclosed comes back unchanged.
						if (!StartsWithText(result, ResolveString(369152))) {
							result = (string)FormatTwoArgs(ResolveString(234724), ResolveString(369152), result);
						}
						if (!EndsWithText(result, ResolveString(369152))) {
							result = (string)FormatTwoArgs(ResolveString(234724), result, ResolveString(369152));
						}
					}
				} catch {
				}
			} finally {
				try {
					// If wrapping produced empty text from non-empty input, the original text is
					// returned instead.
					if (IsTextEmpty(result) && !IsTextEmpty(text)) {
						result = (string)text;
					}
				} catch {
				}
			}
			return result;
		}

		public static string ExtractDisplayText(object value) {
			string result = string.Empty;
			try {
				if (!IsTextEmpty(value)) {
					// Normalized input that matches either resolved string is replaced by the
					// provider instance or the provider collection. Any other input is returned as
					// given.
					if (AreStringsEqual(NormalizeText(value), ResolveString(75160))) {
						result = (string)GetProviderInstance();
					} else if (AreStringsEqual(NormalizeText(value), ResolveString(75252))) {
						result = (string)GetProviderCollection();
					} else {
						result = (string)value;
					}
				}
			} catch {
			}
			return result;
		}

		public static void AdjustColumnWidth(object comboBox, int maxWidth) {
			try {
				if (comboBox == null) {
					return;
				}
				if (GetComboItems(comboBox) == null || GetComboItemCount(GetComboItems(comboBox)) == 0) {
					return;
				}
				// A non-positive maxWidth means the control's own width is the cap.
				if (maxWidth <= 0) {
					maxWidth = GetControlWidth(comboBox);
				}
				int controlWidth = GetControlWidth(comboBox);
				int widest = 0;
				System.Drawing.Graphics graphics = (Graphics)CreateControlGraphics(comboBox);
				try {
					IEnumerator items = (IEnumerator)GetItemsEnumerator(GetComboItems(comboBox));
					try {
						while (MoveNextEnumerator(items)) {
							object item = GetEnumeratorCurrent(items);
							try {
								string itemText = (string)GetListItemText(comboBox, item);
								if (IsTextEmpty(itemText)) {
									continue;
								}
								// Each non-empty item is measured in the control's font and
								// rounded up. Items that throw while being measured are skipped.
								System.Drawing.SizeF size = MeasureTextSize(graphics, itemText, GetControlFont(comboBox));
								int width = (int)RoundUpValue(size.Width);
								if (width > widest) {
									widest = width;
								}
							} catch {
							}
						}
					} finally {
						// The enumerator is disposed when it supports IDisposable. The graphics
						// object is released in the outer finally.
						var disposable = items as System.IDisposable;
						if (disposable != null) DisposeObject(disposable);
					}
				} finally {
					if (graphics != null) DisposeObject(graphics);
				}
				// Example with control width 100 and max 300. Widest 350 is capped at 300. Widest
				// 150 with a 17-pixel scrollbar becomes 150+17+20=187. Widest 80 with no scrollbar
				// falls back to 100.
				int newWidth = widest;
				if (newWidth <= 0) {
					newWidth = controlWidth;
				} else if (newWidth > maxWidth && newWidth > controlWidth) {
					newWidth = maxWidth;
				} else {
					int scrollWidth = 0;
					// The scrollbar width is counted only when integral height is off and there
					// are more items than the maximum number of drop-down items.
					if (!GetComboIntegralHeight(comboBox)) {
						scrollWidth = GetComboItemCount(GetComboItems(comboBox)) > GetComboMaxDropDownItems(comboBox) ? GetVerticalScrollBarWidth() : 0;
					}
					if (scrollWidth < 0) {
						scrollWidth = 0;
					}
					if (newWidth + scrollWidth > controlWidth) {
						newWidth = newWidth + scrollWidth + 20;
					} else {
						newWidth = controlWidth;
					}
				}
				if (newWidth <= 0) {
					newWidth = controlWidth;
				}
				// The drop-down width is set only when it would grow past the control width, so it
				// is never narrowed here.
				if (newWidth > controlWidth) {
					SetComboDropDownWidth(comboBox, newWidth);
				}
			} catch {
			}
		}

		public static void AdjustColumnWidthWithPadding(object comboBox, int leftPadding, int rightPadding, int maxWidth) {
			try {
				if (comboBox == null) {
					return;
				}
				if (GetComboItems(comboBox) == null || GetComboItemCount(GetComboItems(comboBox)) == 0) {
					return;
				}
				if (maxWidth <= 0) {
					maxWidth = GetControlWidth(comboBox);
				}
				// A negative right padding becomes 5 and a negative left padding becomes 0. Both
				// are added to every measured item before the widest is chosen.
				if (rightPadding < 0) {
					rightPadding = 5;
				}
				if (leftPadding < 0) {
					leftPadding = 0;
				}
				int controlWidth = GetControlWidth(comboBox);
				int widest = 0;
				System.Drawing.Graphics graphics = (Graphics)CreateControlGraphics(comboBox);
				try {
					IEnumerator items = (IEnumerator)GetItemsEnumerator(GetComboItems(comboBox));
					try {
						while (MoveNextEnumerator(items)) {
							object item = GetEnumeratorCurrent(items);
							try {
								string itemText = (string)GetListItemText(comboBox, item);
								if (IsTextEmpty(itemText)) {
									continue;
								}
								System.Drawing.SizeF size = MeasureTextSize(graphics, itemText, GetControlFont(comboBox));
								int width = (int)RoundUpValue(size.Width) + leftPadding + rightPadding;
								if (width > widest) {
									widest = width;
								}
							} catch {
							}
						}
					} finally {
						var disposable = items as System.IDisposable;
						if (disposable != null) DisposeObject(disposable);
					}
				} finally {
					if (graphics != null) DisposeObject(graphics);
				}
				int newWidth = widest;
				if (newWidth <= 0) {
					newWidth = controlWidth;
				} else if (newWidth > maxWidth && newWidth > controlWidth) {
					newWidth = maxWidth;
				} else {
					int scrollWidth = 0;
					if (!GetComboIntegralHeight(comboBox)) {
						scrollWidth = GetComboItemCount(GetComboItems(comboBox)) > GetComboMaxDropDownItems(comboBox) ? GetVerticalScrollBarWidth() : 0;
					}
					if (scrollWidth < 0) {
						scrollWidth = 0;
					}
					if (newWidth + scrollWidth > controlWidth) {
						newWidth = newWidth + scrollWidth + 20;
					} else {
						newWidth = controlWidth;
					}
				}
				if (newWidth <= 0) {
					newWidth = controlWidth;
				}
				if (newWidth > controlWidth) {
					SetComboDropDownWidth(comboBox, newWidth);
				}
			} catch {
			}
		}
	}
}
