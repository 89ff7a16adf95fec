using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.CustomMade;
using System.Data;

namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqliteFrm : Form
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildRecordReport(RENTEVAN_ViewDSSqlite dsMy, DateTime pStrt, DateTime pEnd, StringCollection boutonItems)
		{
			StringBuilder zstrHTMLCode = new StringBuilder();
			try
			{
				pStrt = ToChinaDateTime(pStrt);
				pEnd = ToChinaDateTime(pEnd);

				for (int i = 0; i < GetChatRowCount(GetChatAllView(dsMy)); i++)
				{
					try
					{
						DataRow tr = (DataRow)GetRowAt(GetDataTableRows(GetChatAllView(dsMy)), i);

						bool bolAlarm = (!IsEmptyText(CheckStringValue(GetDataRowField(tr, GetResourceString(44846))))
							|| !IsSameText(CheckStringValue(GetDataRowField(tr, GetResourceString(45558))), GetResourceString(101636)));

						string sNum = GetDataRowField(tr, GetResourceString(14698)).ToString();

						AppendLineText(zstrHTMLCode, GetResourceString(141780));
						AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
							(string)GetResourceString(141792),
							sNum,
							(string)GetResourceString(141924),
							sNum,
							(string)GetResourceString(141966),
							sNum,
							(string)GetResourceString(142066),
							(string)GetProductList(),
							(string)GetResourceString(142112),
							(string)GetBranchList(),
							(string)GetResourceString(142122),
							(string)GetBranchList(),
							(string)GetResourceString(53162) }));

						StringEnumerator enumerator = (StringEnumerator)GetStringEnumerator(boutonItems);
						try
						{
							while (MoveNextString(enumerator))
							{
								string sName = (string)GetCurrentString(enumerator);
								try
								{
									string inputDatas, resultDatas;

									inputDatas = resultDatas = GetDataRowField(tr, sName).ToString();
									if (sName == (string)GetResourceString(67026))
									{
										try
										{
											int totalSeconds = CheckIntValue(GetDataRowField(tr, sName));
											int seconds;
											int hours = Math.DivRem(totalSeconds, 3600, out seconds);
											int minutes = Math.DivRem(seconds, 60, out seconds);
											var arrayDatas = new object[] { hours, GetResourceString(101396), minutes, GetResourceString(101396), seconds };
											resultDatas = (string)ConcatObjects(arrayDatas);
										}
										catch { }
									}
									else if (sName == (string)GetResourceString(142156))
									{
										try
										{
											DateTime dtTime = ParseDateTimeValue(GetDataRowField(tr, sName));
											resultDatas = dtTime.ToString((string)GetResourceString(142180));
										}
										catch { }
									}
									else if (sName == (string)GetResourceString(16556))
									{
										try
										{
											resultDatas = (string)(IsEmptyText(inputDatas) ? GetResourceString(37784) : TrimChars(
											  ReplaceText(inputDatas, GetResourceString(40784), GetResourceString(40778)), new char[] { ',' }));
										}
										catch { }
									}
									else if (sName == (string)GetResourceString(45458))
									{
										try
										{
											resultDatas = (string)ChatKindToString(inputDatas);
										}
										catch { }
									}
									else if (sName == (string)GetResourceString(44828))
									{
										try
										{
											bool cancelTag = IsEmptyText(CheckStringValue(GetDataRowField(tr, GetResourceString(44846))));
											if (cancelTag)
											{
												if (AreStringsEqual(CheckStringValue(GetDataRowField(tr, GetResourceString(44862))), GetResourceString(10860)))
												{
													if (IsSoGouMatch(CheckStringValue(GetDataRowField(tr, GetResourceString(16222))),
														CheckStringValue(GetDataRowField(tr, GetResourceString(66418)))))
													{
														inputDatas = (string)GetSoGouValue(inputDatas);
													}
													inputDatas = (string)GetSoGouData(inputDatas);
												}
												else if (AreStringsEqual(CheckStringValue(GetDataRowField(tr, GetResourceString(44862))), GetResourceString(44890)))
												{
													inputDatas = (string)GetUcTgValue(inputDatas);
													inputDatas = (string)GetUcTgData(inputDatas);
												}
												else if (AreStringsEqual(CheckStringValue(GetDataRowField(tr, GetResourceString(44862))), GetResourceString(44896))
													|| AreStringsEqual(CheckStringValue(GetDataRowField(tr, GetResourceString(44862))), GetResourceString(44902)))
												{
													if (IsTxAdvertMatch(CheckStringValue(GetDataRowField(tr, GetResourceString(16222))),
														CheckStringValue(GetDataRowField(tr, GetResourceString(66418)))))
													{
														inputDatas = (string)GetTxAdvertValue(inputDatas);
													}
													inputDatas = (string)GetTxAdvertData(inputDatas);
												}
												else if (StartsWithText(CheckStringValue(GetDataRowField(tr, GetResourceString(16222))),
													GetResourceString(44908)))
												{
													inputDatas = (string)GetByteDanceValue(inputDatas);
													inputDatas = (string)GetByteDanceData(inputDatas);
												}
											}
											else
											{
												inputDatas = (string)ResolveXstValue(inputDatas);
												inputDatas = (string)ResolveXstKey(inputDatas);
											}
											resultDatas = (string)ReplaceText(inputDatas, GetResourceString(44948), GetResourceString(142206));
											resultDatas = (string)CleanHtml(resultDatas);
										}
										catch { }
									}
									else if (sName == (string)GetResourceString(45478))
									{
										try
										{
											resultDatas = (string)StartKindToString(inputDatas);
										}
										catch { }
									}
									else if (sName == (string)GetResourceString(45500))
									{
										try
										{
											resultDatas = (string)EndKindToString(inputDatas);
										}
										catch { }
									}
									else if (sName == (string)GetResourceString(16132))
									{
										try
										{
											DataRow statusRow = (DataRow)FindDataRow(GetDataTableRows(GetLngTb(GetPublicDataInstance())),
												inputDatas);
											if (statusRow != null)
											{
												resultDatas = GetDataRowField(statusRow, GetResourceString(29158)).ToString();
											}
										}
										catch { }
									}
									else if (sName == (string)GetResourceString(16938))
									{
										try
										{
											resultDatas = (string)ValidateChatKindText(GetPublicDataInstance(), inputDatas);
										}
										catch { }
									}
									else if (sName == (string)GetResourceString(67078))
									{
										try
										{
											int totalSeconds = CheckIntValue(GetDataRowField(tr, sName));
											int seconds;
											int hours = Math.DivRem(totalSeconds, 3600, out seconds);
											int minutes = Math.DivRem(seconds, 60, out seconds);
											var arrayDatas = new object[] { hours, GetResourceString(101396), minutes, GetResourceString(101396), seconds };
											resultDatas = (string)ConcatObjects(arrayDatas);
										}
										catch { }
									}

									string displayDatas = resultDatas;
									bool bolSelect = (!AreStringsEqual(sName, GetResourceString(67026)) && !AreStringsEqual(sName, GetResourceString(142156))
										&& !AreStringsEqual(sName, GetResourceString(45458)) && !AreStringsEqual(sName, GetResourceString(45478))
										&& !AreStringsEqual(sName, GetResourceString(45500)) && !AreStringsEqual(sName, GetResourceString(16132)));
									if (!bolSelect)
									{
										AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
											(string)GetResourceString(142220),
											resultDatas,
											(string)GetResourceString(45794),
											resultDatas,
											(string)GetResourceString(53162) }));
									}
									else if ((AreStringsEqual(sName, GetResourceString(46582)) || AreStringsEqual(sName, GetResourceString(67330))) && !IsEmptyText(inputDatas))
									{
										if (bolAlarm)
										{
											if (IsBaiduMsgCenterUrl(inputDatas))
											{
												AppendLineText(zstrHTMLCode, GetResourceString(142246));
											}
											else
											{
												AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
													(string)GetResourceString(142220),
													inputDatas,
													(string)GetResourceString(142344),
													inputDatas,
													(string)GetResourceString(142370),
													(string)GetCityList(),
													(string)GetResourceString(142406) }));
											}
										}
										else
										{
											AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
												(string)GetResourceString(142220),
												inputDatas,
												(string)GetResourceString(142344),
												inputDatas,
												(string)GetResourceString(142370),
												(string)GetCityList(),
												(string)GetResourceString(142406) }));
										}
									}
									else
									{
										if (GetStringLength(displayDatas) > 20)
										{
											displayDatas = (string)ConcatStrings(GetSubstring(displayDatas, 0, 20), GetResourceString(142428));
										}
										if (!(!bolAlarm || !IsSameText(sName, GetResourceString(67640))))
										{
											if (IsBaiduMsgCenterUrl(resultDatas))
											{
												displayDatas = string.Empty;
												resultDatas = string.Empty;
											}
										}

										AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
											(string)GetResourceString(142220),
											resultDatas,
											(string)GetResourceString(45794),
											displayDatas,
											(string)GetResourceString(53162) }));
									}
								}
								catch (Exception ex)
								{
									WriteDebugMessage(ConcatStrings(GetResourceString(142438), ex.ToString()));
								}
							}
						}
						finally
						{
							IDisposable disposable = enumerator as IDisposable;
							if (disposable != null)
							{
								disposable.Dispose();
							}
						}

						AppendLineText(zstrHTMLCode, GetResourceString(53176));
						AppendLineText(zstrHTMLCode, ConcatThreeStrings(GetResourceString(142470), sNum, GetResourceString(142494)));
						AppendLineText(zstrHTMLCode, GetResourceString(142544));
						AppendLineText(zstrHTMLCode, ConcatThreeStrings(GetResourceString(142582), GetCountryList(), GetResourceString(142762)));
						AppendLineText(zstrHTMLCode, GetRecordsBetween(GetDataRowField(tr, GetResourceString(16222)).ToString(), pStrt, pEnd));
						AppendLineText(zstrHTMLCode, GetResourceString(47206));
						AppendText(zstrHTMLCode, ConcatThreeStrings(GetResourceString(143028), GetMessageList(), GetResourceString(143210)));

						if (IsPermittedOperation((Access.BrowserStartupHelper.PageFlags)262144L))
						{
							string docUrl = (string)ConcatStringArray(new string[] {
								GetDataRowField(tr, GetResourceString(14682)).ToString(),
								(string)GetResourceString(40784),
								GetDataRowField(tr, GetResourceString(45518)).ToString(),
								(string)GetResourceString(40784),
								GetDataRowField(tr, GetResourceString(45526)).ToString(),
								(string)GetResourceString(40784),
								GetDataRowField(tr, GetResourceString(45534)).ToString(),
								(string)GetResourceString(40784),
								(string)DecodeUrlText(GetDataRowField(tr, GetResourceString(45542)).ToString()),
								(string)GetResourceString(40784),
								(string)DecodeUrlText(GetDataRowField(tr, GetResourceString(45550)).ToString()),
								(string)GetResourceString(40784) });

							docUrl = (string)BuildYKTInfoHtml(docUrl, false, CheckStringValue(
							GetDataRowField(tr, GetResourceString(16464))));

							AppendLineText(zstrHTMLCode, docUrl);
						}

						if (ColumnExists(GetTableColumns(GetRowTable(tr)), GetResourceString(45558)))
						{
							bool bolWarn = false;
							if (ColumnExists(GetTableColumns(GetRowTable(tr)), GetResourceString(44828)))
							{
								bolWarn = StringContains(CheckStringValue(GetDataRowField(tr, GetResourceString(44828))), GetResourceString(44930));
							}

							string strAlarmId = (string)CheckStringValue(GetDataRowField(tr, GetResourceString(45558)));
							if (!IsEmptyText(strAlarmId))
							{
								AppendLineText(zstrHTMLCode, ApplyXstFilter(strAlarmId, bolWarn));
							}
						}

						AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
							(string)GetResourceString(45814),
							(string)GetLocalUserList(),
							(string)GetResourceString(45884),
							GetDataRowField(tr, GetResourceString(16222)).ToString(),
							(string)GetLocalGroupList(),
							(string)GetResourceString(45652) }));

						if (!IsEmptyText(GetDataRowField(tr, GetResourceString(16186)).ToString()))
						{
							AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
								(string)GetResourceString(45814),
								(string)GetPhoneList(),
								(string)GetResourceString(45884),
								GetDataRowField(tr, GetResourceString(16186)).ToString(),
								(string)GetResourceString(45652) }));
						}

						if (!IsEmptyText(GetDataRowField(tr, GetResourceString(16516)).ToString()))
						{
							AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
								(string)GetResourceString(45814),
								(string)GetLocalTagList(),
								(string)GetResourceString(45884),
								GetDataRowField(tr, GetResourceString(16516)).ToString(),
								(string)GetResourceString(45652) }));
						}

						if (!IsEmptyText(GetDataRowField(tr, GetResourceString(16536)).ToString()))
						{
							AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
								(string)GetResourceString(45814),
								(string)GetLocalCodeList(),
								(string)GetResourceString(143474),
								(string)CheckUserData(GetDataRowField(tr, GetResourceString(16536)).ToString()),
								(string)GetResourceString(46110) }));
						}

						if (!IsEmptyText(GetDataRowField(tr, GetResourceString(16200)).ToString()))
						{
							AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
								(string)GetResourceString(45814),
								(string)GetRemoteSessionList(),
								(string)GetResourceString(45952),
								(string)ConvertToListItems(GetDataRowField(tr, GetResourceString(16200)).ToString()),
								(string)GetResourceString(46110) }));
						}

						if (!IsEmptyText(GetDataRowField(tr, GetResourceString(44828)).ToString()))
						{
							var iname = (string)CheckStringValue(GetDataRowField(tr, GetResourceString(44828)));

							try
							{
								if (IsEmptyText(CheckStringValue(GetDataRowField(tr, GetResourceString(44846)))))
								{
									if (AreStringsEqual(CheckStringValue(GetDataRowField(tr, GetResourceString(44862))), GetResourceString(10860)))
									{
										iname = (string)GetSoGouData(iname);
									}
									else if (AreStringsEqual(CheckStringValue(GetDataRowField(tr, GetResourceString(44862))), GetResourceString(44890)))
									{
										iname = (string)GetUcTgData(iname);
									}
									else if (AreStringsEqual(CheckStringValue(GetDataRowField(tr, GetResourceString(44862))), GetResourceString(44896))
										|| AreStringsEqual(CheckStringValue(GetDataRowField(tr, GetResourceString(44862))), GetResourceString(44902)))
									{
										iname = (string)GetTxAdvertData(iname);
									}
									else if (StartsWithText(CheckStringValue(GetDataRowField(tr, GetResourceString(16222))),
										GetResourceString(44908)))
									{
										iname = (string)GetByteDanceData(iname);
									}
								}
								else
								{
									iname = (string)ResolveXstKey(iname);
								}
								iname = (string)ConvertToListItems(iname);
								iname = (string)ReplaceText(iname, GetResourceString(44948), GetResourceString(44960));
							}
							catch { }
							AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
								(string)GetResourceString(45814),
								(string)GetDefaultGroupName(),
								(string)GetResourceString(143624),
								iname,
								(string)GetResourceString(46110) }));
						}

						if (!IsEmptyText(CheckStringValue(GetDataRowField(tr, GetResourceString(16428)))))
						{
							if (!IsEmptyText(CheckStringValue(GetDataRowField(tr, GetResourceString(16578)))))
							{
								AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
									(string)GetResourceString(45814),
									(string)GetSiteList(),
									(string)GetResourceString(143780),
									(string)CheckStringValue(GetDataRowField(tr, GetResourceString(16578))),
									(string)GetResourceString(45652) }));
							}
							else
							{
								if (CheckIntValue(GetDataRowField(tr, GetResourceString(16428))) > 0)
								{
									// 分级颜色
									if (((PublicData)GetPublicDataInstance()).colorkinds0 != null && ((PublicData)GetPublicDataInstance()).colorkinds0.Length > 0)
									{
										int indexColor = Array.IndexOf<string>(((PublicData)GetPublicDataInstance()).colorkinds0, (string)CheckStringValue(GetDataRowField(
											  tr, GetResourceString(16428))));
										if (indexColor > -1)
										{
											if (((PublicData)GetPublicDataInstance()).colorkinds1 != null && ((PublicData)GetPublicDataInstance()).colorkinds1.Length > 0)
											{
												string strValue = ((PublicData)GetPublicDataInstance()).colorkinds1[indexColor];
												if (!IsEmptyText(strValue))
												{
													AppendLineText(zstrHTMLCode, ConcatStringArray(new string[] {
														(string)GetResourceString(45814),
														(string)GetSiteList(),
														(string)GetResourceString(143780),
														(string)DecodeUrlText(strValue),
														(string)GetResourceString(45652) }));
												}
											}
										}
									}
								}
							}
						}

						AppendLineText(zstrHTMLCode, GetRangeByDate(GetDataRowField(tr, GetResourceString(16222)).ToString(), pStrt, pEnd));
						AppendLineText(zstrHTMLCode, GetResourceString(47206));

						AppendText(zstrHTMLCode, ConcatThreeStrings(GetResourceString(143850), GetHistoryList(), GetResourceString(142762)));

						var strPhone = (string)GetStatsBetween(GetDataRowField(tr, GetResourceString(16222)).ToString(), pStrt, pEnd);

						if (!IsEmptyText(strPhone))
						{
							AppendLineText(zstrHTMLCode, strPhone);
						}
						else
						{
							AppendLineText(zstrHTMLCode, GetResourceString(144034));
						}

						AppendLineText(zstrHTMLCode, GetResourceString(47206));
						AppendLineText(zstrHTMLCode, GetResourceString(53162));

						AppendLineText(zstrHTMLCode, GetResourceString(53176));
					}
					catch (Exception ex)
					{
						WriteDebugMessage(ConcatStrings("保存数据库对象时出错：", ex.ToString()));
					}
				}
			}
			catch (Exception ex)
			{
				WriteDebugMessage(ConcatStrings("测试数据读取出错：", ex.ToString()));
			}

			return zstrHTMLCode.ToString();
		}
	}
}
