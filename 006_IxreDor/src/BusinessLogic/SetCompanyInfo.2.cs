/*
 * Turns a JSON string of company settings into a list of numbered setting entries and sends it,
 * with an auth value taken from SingleMenuModel, through InterfaceHelp.SetCompanyDetailInfo.
 * Image-type fields that are not already http addresses go through UploadImg, and the paths it
 * returns are stored in place of the input values. Department entries are packed into delimited
 * strings, and fixed marker values then override the upload results. The out flag reports only how
 * the header image upload went. Failures inside the main block are logged and give a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using Net.HtmlUI.ChromiumCore;
using IxreDor.Model;

namespace IxreDor.BusinessLogic
{
    public partial class SetCompanyInfo : JSObject
    {
        /// <summary>
        /// Returns the result of InterfaceHelp.SetCompanyDetailInfo, or null when an exception is
        /// thrown after deserialization. The deserialization itself sits outside the try block, so
        /// malformed JSON in param reaches the caller unlogged. An empty or null param skips
        /// deserialization and leaves a default-constructed input object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TalleRel.Model.Jsons.SetParameter.SetParaResultModel SetCompanyDetailInfoServer(string param, out bool setHeaderImgResult)
		{
			IxreDor.Model.Jsons.SetCompanyInfo_json_input jsoninput = new IxreDor.Model.Jsons.SetCompanyInfo_json_input();
			if (!string.IsNullOrEmpty(param))
			{
				jsoninput = Newtonsoft.Json.JsonConvert.DeserializeObject<IxreDor.Model.Jsons.SetCompanyInfo_json_input>(param);
			}
			// The flag is assigned before the try block, so the out parameter is set on the
			// null-return path too; it becomes false only when the header upload reports failure.
			setHeaderImgResult = true;
			try
			{
				// Each string below collects an upload result or a pass-through URL, and each flag
				// records whether that value's upload succeeded; all flags start true, so a
				// skipped field counts as successful.
				string serverpath = string.Empty;
				string text2 = string.Empty;
				string departmentName = string.Empty;
				string text = string.Empty;
				string companyImg = string.Empty;
				string companyImg2 = string.Empty;
				string companyImg3 = string.Empty;
				string companyImg4 = string.Empty;
				string portrait = string.Empty;
				bool flag3 = true;
				bool flag4 = true;
				bool flag5 = true;
				bool flag6 = true;
				bool flag7 = true;
				bool flag8 = true;
				bool flag9 = true;
				// The marker value "StyleTemplate" skips the upload here and is turned into an
				// empty path further down.
				if (!string.IsNullOrEmpty(jsoninput.Img) && jsoninput.Img != "StyleTemplate")
				{
					// Input values carry a prefix before the first "|", and the text after it is
					// the local file path. For "x|C:\a.png" IndexOf returns 1 and the path is
					// "C:\a.png". Without a pipe IndexOf returns -1, so Substring(0) uses the
					// whole string.
					int num8 = jsoninput.Img.IndexOf("|");
					string localpath2 = jsoninput.Img.Substring(num8 + 1);
					setHeaderImgResult = UploadImg(localpath2, jsoninput.Img, out serverpath);
				}
				if (!string.IsNullOrEmpty(jsoninput.CompanyImg))
				{
					// A value starting with "http" is taken as already uploaded and is used
					// unchanged.
					if (jsoninput.CompanyImg.Substring(0, 4) == "http")
					{
						companyImg = jsoninput.CompanyImg;
						// text is rebuilt by every later image slot, so the last filled slot sets
						// its length. Empty earlier slots keep their position: with only slots 1
						// and 3 filled, text is "a||c".
						text = companyImg;
					}
					else
					{
						if (!string.IsNullOrEmpty(jsoninput.CompanyImg))
						{
							int num9 = jsoninput.CompanyImg.IndexOf("|");
							string localpath3 = jsoninput.CompanyImg.Substring(num9 + 1);
							flag3 = UploadImg(localpath3, jsoninput.CompanyImg, out companyImg);
							text = companyImg;
						}
					}
				}
				if (!string.IsNullOrEmpty(jsoninput.CompanyImg2))
				{
					if (jsoninput.CompanyImg2.Substring(0, 4) == "http")
					{
						companyImg2 = jsoninput.CompanyImg2;
						text = companyImg + "|" + companyImg2;
					}
					else
					{
						if (!string.IsNullOrEmpty(jsoninput.CompanyImg2))
						{
							int num10 = jsoninput.CompanyImg2.IndexOf("|");
							string localpath4 = jsoninput.CompanyImg2.Substring(num10 + 1);
							flag4 = UploadImg(localpath4, jsoninput.CompanyImg2, out companyImg2);
							text = companyImg + "|" + companyImg2;
						}
					}
				}
				if (!string.IsNullOrEmpty(jsoninput.CompanyImg3))
				{
					if (jsoninput.CompanyImg3.Substring(0, 4) == "http")
					{
						companyImg3 = jsoninput.CompanyImg3;
						text = companyImg + "|" + companyImg2 + "|" + companyImg3;
					}
					else
					{
						if (!string.IsNullOrEmpty(jsoninput.CompanyImg3))
						{
							int num11 = jsoninput.CompanyImg3.IndexOf("|");
							string localpath5 = jsoninput.CompanyImg3.Substring(num11 + 1);
							flag5 = UploadImg(localpath5, jsoninput.CompanyImg3, out companyImg3);
							text = companyImg + "|" + companyImg2 + "|" + companyImg3;
						}
					}
				}
				if (!string.IsNullOrEmpty(jsoninput.CompanyImg4))
				{
					if (jsoninput.CompanyImg4.Substring(0, 4) == "http")
					{
						companyImg4 = jsoninput.CompanyImg4;
						text = companyImg + "|" + companyImg2 + "|" + companyImg3 + "|" + companyImg4;
					}
					else
					{
						if (!string.IsNullOrEmpty(jsoninput.CompanyImg4))
						{
							int num12 = jsoninput.CompanyImg4.IndexOf("|");
							string localpath6 = jsoninput.CompanyImg4.Substring(num12 + 1);
							flag6 = UploadImg(localpath6, jsoninput.CompanyImg4, out companyImg4);
							text = companyImg + "|" + companyImg2 + "|" + companyImg3 + "|" + companyImg4;
						}
					}
				}
				// CompanyServiceSupport is handled as a fifth slot of the same pipe-joined image
				// string, stored in portrait.
				if (!string.IsNullOrEmpty(jsoninput.CompanyServiceSupport))
				{
					if (jsoninput.CompanyServiceSupport.Substring(0, 4) == "http")
					{
						portrait = jsoninput.CompanyServiceSupport;
						text = companyImg + "|" + companyImg2 + "|" + companyImg3 + "|" + companyImg4 + "|" + portrait;
					}
					else
					{
						if (!string.IsNullOrEmpty(jsoninput.CompanyServiceSupport))
						{
							int num13 = jsoninput.CompanyServiceSupport.IndexOf("|");
							string localpath7 = jsoninput.CompanyServiceSupport.Substring(num13 + 1);
							flag7 = UploadImg(localpath7, jsoninput.CompanyServiceSupport, out portrait);
							text = companyImg + "|" + companyImg2 + "|" + companyImg3 + "|" + companyImg4 + "|" + portrait;
						}
					}
				}
				// EzCode and GroupingMode get an upload here before the marker checks below, so an
				// upload may run even though its result is later discarded.
				if (!string.IsNullOrEmpty(jsoninput.EzCode) && jsoninput.EzCode != "StyleTemplate")
				{
					int num15 = jsoninput.EzCode.IndexOf("|");
					string localpath9 = jsoninput.EzCode.Substring(num15 + 1);
					flag9 = UploadImg(localpath9, jsoninput.EzCode, out text2);
				}
				if (!string.IsNullOrEmpty(jsoninput.GroupingMode) && jsoninput.GroupingMode != "StyleTemplate")
				{
					int num14 = jsoninput.GroupingMode.IndexOf("|");
					string localpath8 = jsoninput.GroupingMode.Substring(num14 + 1);
					flag8 = UploadImg(localpath8, jsoninput.GroupingMode, out departmentName);
				}
				StringBuilder stringBuilder3 = new StringBuilder();
				StringBuilder stringBuilder4 = new StringBuilder();
				// Each department adds its OrderIndex to one builder and a braced record to the
				// other. For OrderIndex 3 and name Sales the format gives {3,-1,"Sales"}| because
				// doubled braces print literally. The index builder gets "3,".
				if (jsoninput.DepartmentList.Count<IxreDor.Model.Jsons.SetCompanyInfo.DepartmentModel>() > 0)
				{
					foreach (IxreDor.Model.Jsons.SetCompanyInfo.DepartmentModel departmentModel in jsoninput.DepartmentList)
					{
						stringBuilder4.Append(departmentModel.OrderIndex.ToString() + ",");
						stringBuilder3.AppendFormat("{{{0},-1,\"{1}\"}}|", departmentModel.OrderIndex, departmentModel.DepartmentName);
					}
				}
				// These marker values replace any uploaded path with an empty string and mark
				// success, so the setting below is still sent, with an empty value.
				if (jsoninput.EzCode == "CONTOSO" || jsoninput.EzCode == "StyleTemplate")
				{
					text2 = "";
					flag9 = true;
				}
				if (jsoninput.GroupingMode == "Fabrikam" || jsoninput.GroupingMode == "StyleTemplate")
				{
					departmentName = "";
					flag8 = true;
				}
				// The header marker clears the path and resets the out flag to true, so setting 4
				// is sent empty.
				if (jsoninput.Img == "StyleTemplate")
				{
					serverpath = "";
					setHeaderImgResult = true;
				}
				// The first four entries (7, 621, 601 and 38) are added whatever the input holds.
				// Every other entry is added only when its input field is non-empty.
				List<IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue> list2 = new List<IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue>();
				list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
				{
					infoType = 7,
					value = stringBuilder3.ToString().TrimEnd(new char[]
					{
						'|'
					})
				});
				list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
				{
					infoType = 621,
					value = stringBuilder4.ToString().TrimEnd(new char[]
					{
						'|'
					})
				});
				list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
				{
					infoType = 601,
					value = text
				});
				// The non-short-circuit & evaluates both bool operands but gives the same result
				// as &&. A field whose upload failed is left out rather than sent empty.
				if (!string.IsNullOrEmpty(jsoninput.EzCode) & flag9)
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 576,
						value = text2
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.GroupingMode) & flag8)
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 612,
						value = departmentName
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.Img) & setHeaderImgResult)
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 4,
						value = serverpath
					});
				}
				// PortalUrl is added without a null or empty check, so its value goes out as
				// deserialized.
				list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
				{
					infoType = 38,
					value = jsoninput.PortalUrl
				});
				// From here on, each plain text field is copied unchanged under its own infoType
				// code when it is non-empty.
				if (!string.IsNullOrEmpty(jsoninput.Copyright))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 39,
						value = jsoninput.Copyright
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.SystemName))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 40,
						value = jsoninput.SystemName
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.SwitchNo))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 112,
						value = jsoninput.SwitchNo
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.OriginalSystemName))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 113,
						value = jsoninput.OriginalSystemName
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.SystemNo))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 116,
						value = jsoninput.SystemNo
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.FaceFilter))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 258,
						value = jsoninput.FaceFilter
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.IsEzIn))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 123,
						value = jsoninput.IsEzIn
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.IsOpenCameraSafe))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 132,
						value = jsoninput.IsOpenCameraSafe
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.ScreenWidth))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 167,
						value = jsoninput.ScreenWidth
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.FaceRate))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 192,
						value = jsoninput.FaceRate
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.HoliWeekAddWork))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 211,
						value = jsoninput.HoliWeekAddWork
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.HoliWeekAddRest))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 212,
						value = jsoninput.HoliWeekAddRest
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.LateGraceLimit))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 251,
						value = jsoninput.LateGraceLimit
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.LeaEarlyGraceLimit))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 275,
						value = jsoninput.LeaEarlyGraceLimit
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.AbsColorMark))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 310,
						value = jsoninput.AbsColorMark
					});
				}
				if (!string.IsNullOrEmpty(jsoninput.HurColorMark))
				{
					list2.Add(new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterInfoTypeAndValue
					{
						infoType = 252,
						value = jsoninput.HurColorMark
					});
				}
				// The auth value is read when the request is built, so the SingleMenuModel
				// instance must already hold it at this point.
				IxreDor.Model.Jsons.SetCompanyInfo.SetParameterRquestModel payload = new IxreDor.Model.Jsons.SetCompanyInfo.SetParameterRquestModel
				{
					auth = SingleMenuModel.GetSingleMenuModel().QingQaCode,
					settings = list2
				};
				return InterfaceHelp.SetCompanyDetailInfo(payload);
			}
			catch (Exception ex)
			{
				// The exception is logged under a fixed label, and control falls through to the
				// null return.
				Logger.WriteLogEntry("WebHttpApi_SetCompanyDetailInfoServer", ex);
			}
			return null;
		}
	}
}
