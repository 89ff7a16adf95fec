/*
 * Starts an external executable from the startup folder and then exits, and resolves a text value
 * from a data row by trying several columns in a fixed order. TryLoadRowValue and TryLoadSetting
 * find a row by key in the rows of the shared PublicData ods and pass it to the matching resolver.
 * Each resolver falls through its candidates until one survives its filter. Every lookup swallows
 * exceptions and reports failure as false.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Access
{
	internal partial class BrowserStartupHelper
	{
		/// <summary>
		/// When the executable is missing, the user may choose to start another process, but the
		/// method returns either way without exiting. An OS major version below 6 also returns
		/// early. A non-null argument must be a MainFrm, because it is cast to one. The Documents
		/// file holding the lowercased product version is written only if it does not already
		/// exist. Then the executable is started with two settings joined by a separator, and the
		/// application exits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RunShutdownSequence(object a)
		{
			string b = (string)ConcatStrings(GetStartupPath(), GetResourceString(383670));
			if (!FileExists(b))
			{
				if (ShowMessageBox(GetResourceString(383820), GetResourceString(383874), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					StartProcess(GetResourceString(383888));
				}
				return;
			}
			OperatingSystem c = (OperatingSystem)GetOSVersion();
			if (GetMajorVersion(GetVersionOf(c)) < 6)
			{
				ShowMessage(GetResourceString(383748));
				return;
			}
			if (a != null)
			{
				SetFormState(a, false);
				((SolteTro.LR.MainFrm)a).systemShutdown = true;
				((SolteTro.LR.PublicData)GetPublicDataInstance()).IsExitApp = true;
			}
			string d = (string)ToLowerText(GetProductVersion());
			string e = (string)ConcatFourStrings(GetSpecialFolderPath(Environment.SpecialFolder.MyDocuments), GetResourceString(37790), GetAppFolderName(), GetResourceString(383710));
			if (!FileExists(e))
			{
				WriteTextFile(e, ConcatStrings(d, GetResourceString(40770)));
			}
			StartProcessWithArguments(b, ConcatThreeStrings(GetPrimarySetting(GetSettingsDefault()), GetResourceString(62676), GetSecondarySetting(GetSettingsDefault())));
			ExitApplication();
		}

		/// <summary>
		/// b is cleared first, so every false return leaves it empty: an empty key, no matching
		/// row, or any exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryLoadRowValue(object a, ref string b)
		{
			bool c = false;
			b = string.Empty;
			try
			{
				if (!IsNullOrEmptyText(a))
				{
					DataRow d = (DataRow)FindRow(GetRows(((SolteTro.LR.PublicData)GetPublicDataInstance()).ods), a);
					if (d != null)
					{
						c = TryResolveFieldValue(d, ref b);
					}
				}
			}
			catch
			{
			}
			return c;
		}

		/// <summary>
		/// Tries, in order: column 16464 as-is, then column 16444 transformed, then column 16232
		/// split on spaces. For example, "a b c d e f g" yields "g", and if "g" is rejected, "b" is
		/// transformed. True means only that a non-null row was processed, because b may still be
		/// empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryResolveFieldValue(object a, ref string b)
		{
			bool c = false;
			b = string.Empty;
			try
			{
				if (a != null)
				{
					if (IsNullOrEmptyText(b))
					{
						if (!(GetRowValue(a, GetResourceString(16464)) == null || GetRowValue(a, GetResourceString(16464)) == (object)DBNull.Value))
						{
							b = (string)ConvertToText(GetRowValue(a, GetResourceString(16464)));
							if (!IsUsableValue(b))
							{
								b = string.Empty;
							}
						}
					}
					if (IsNullOrEmptyText(b))
					{
						if (!(GetRowValue(a, GetResourceString(16444)) == null || GetRowValue(a, GetResourceString(16444)) == (object)DBNull.Value))
						{
							string d = (string)ConvertToText(GetRowValue(a, GetResourceString(16444)));
							if (!IsNullOrEmptyText(d))
							{
								b = (string)TransformText(d);
								if (!IsUsableValue(b))
								{
									b = string.Empty;
								}
							}
						}
					}
					if (IsNullOrEmptyText(b))
					{
						if (!(GetRowValue(a, GetResourceString(16232)) == null || GetRowValue(a, GetResourceString(16232)) == (object)DBNull.Value))
						{
							string e = (string)ConvertToText(GetRowValue(a, GetResourceString(16232)));
							if (!IsNullOrEmptyText(e))
							{
								string[] g = (string[])SplitByChars(e, new char[] { ' ' });
								// With fewer than seven tokens, both fallbacks from this column
								// are skipped and b stays empty.
								if (g != null && g.Length >= 7)
								{
									b = (string)TrimText(g[6]);
									if (!IsUsableValue(b))
									{
										b = string.Empty;
									}
									if (IsNullOrEmptyText(b))
									{
										string d = (string)TrimText(g[1]);
										if (!IsNullOrEmptyText(d))
										{
											b = (string)TransformText(d);
											if (!IsUsableValue(b))
											{
												b = string.Empty;
											}
										}
									}
								}
							}
						}
					}
					c = true;
				}
			}
			catch
			{
			}
			return c;
		}

		/// <summary>
		/// Rejects empty text, two resource constants and the value from GetExcludedValue. Each
		/// candidate above is run through this test.
		/// </summary>
		private static bool IsUsableValue(string value)
		{
			if (IsNullOrEmptyText(value))
			{
				return false;
			}
			if (AreStringsEqual(value, GetResourceString(46596)))
			{
				return false;
			}
			if (AreStringsEqual(value, GetExcludedValue()))
			{
				return false;
			}
			return !AreStringsEqual(value, GetResourceString(193808));
		}

		/// <summary>
		/// Has the same lookup and failure rules as TryLoadRowValue, but resolves through
		/// TryResolveSettingValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryLoadSetting(object a, ref string b)
		{
			bool c = false;
			b = string.Empty;
			try
			{
				if (!IsNullOrEmptyText(a))
				{
					DataRow d = (DataRow)FindRow(GetRows(((SolteTro.LR.PublicData)GetPublicDataInstance()).ods), a);
					if (d != null)
					{
						c = TryResolveSettingValue(d, ref b);
					}
				}
			}
			catch
			{
			}
			return c;
		}

		/// <summary>
		/// Uses the first space-separated token of column 16232, or else the whole of column 17178.
		/// A value for which IsExcludedValue is true is cleared. Returns true for any non-null row
		/// processed without an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryResolveSettingValue(object a, ref string b)
		{
			bool c = false;
			b = string.Empty;
			try
			{
				if (a != null)
				{
					if (IsNullOrEmptyText(b))
					{
						if (!(GetRowValue(a, GetResourceString(16232)) == null || GetRowValue(a, GetResourceString(16232)) == (object)DBNull.Value))
						{
							string d = (string)ConvertToText(GetRowValue(a, GetResourceString(16232)));
							if (!IsNullOrEmptyText(d))
							{
								string[] e = (string[])SplitByChars(d, new char[] { ' ' });
								if (e != null && e.Length > 0)
								{
									b = (string)TrimText(e[0]);
									if (!IsNullOrEmptyText(b) && IsExcludedValue(b))
									{
										b = string.Empty;
									}
								}
							}
						}
					}
					if (IsNullOrEmptyText(b))
					{
						b = (string)ConvertToText(GetRowValue(a, GetResourceString(17178)));
						if (!IsNullOrEmptyText(b) && IsExcludedValue(b))
						{
							b = string.Empty;
						}
					}
					c = true;
				}
			}
			catch
			{
			}
			return c;
		}
	}
}
