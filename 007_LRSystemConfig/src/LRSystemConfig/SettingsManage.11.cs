/*
 * Turns a JSON request string into a JSON reply object that carries a numeric code and a short
 * msg. Each public method parses the request, copies its acttype into a new reply, and passes the
 * raw request to a worker method that returns JSON text. SetResult then reads that text for a
 * success flag and an optional data payload. The codes are 0 ok, 1 empty worker reply, 2 reply not
 * parseable, 3 success false, 4 exception (logged) and 5 paramerr.
 */
using System;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
	public partial class SettingsManage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JObject Para_BaiduXYLCommonConfigData(string paramData)
		{
			JObject jObject = new JObject();
			try
			{
				// The request is parsed before anything else. Text that is not a JSON object, or
				// an object with no acttype key, throws here or on the next line and ends in the
				// outer catch with code 4.
				JObject jobject = JObject.Parse(paramData);
				jObject["acttype"] = jobject["acttype"].ToString();
				if (string.IsNullOrEmpty(paramData))
				{
					jObject["code"] = 5;
					jObject["msg"] = "paramerr";
				}
				else
				{
					// The worker gets the whole raw request string, not the parsed object, so it
					// does its own parsing of the fields it needs.
					string text = GetBaiduXYLCommonConfigData(paramData);
					if (string.IsNullOrEmpty(text))
					{
						jObject["code"] = 1;
						jObject["msg"] = "nodataerr";
					}
					else
					{
						JObject jobject3 = new JObject();
						// This inner try keeps a bad worker reply apart from request failures, so
						// the caller gets code 2 and no log line instead of code 4.
						try
						{
							jobject3 = JObject.Parse(text);
							// From here SetResult decides between code 0 and code 3. An exception
							// it throws is still caught just below as code 2.
							SetResult(jObject, jobject3);
						}
						catch
						{
							jObject["code"] = 2;
							jObject["msg"] = "changedataerr";
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Codes and messages set earlier are overwritten here. Only this path writes a log
				// entry, prefixed with a label for the failing method.
				jObject["code"] = 4;
				jObject["msg"] = "error";
				WriteLog(string.Concat("SettingsManage-BaiduXYLSecurityData_Set:", ex.ToString()));
			}
			return jObject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JObject Para_OffLineDomainDZData(string paramData)
		{
			JObject jObject = new JObject();
			try
			{
				JObject jobject = JObject.Parse(paramData);
				jObject["acttype"] = jobject["acttype"].ToString();
				if (string.IsNullOrEmpty(paramData))
				{
					jObject["code"] = 5;
					jObject["msg"] = "paramerr";
				}
				else
				{
					// Same flow as the method above, with a different worker and log label.
					string text = GetOffLineDomainDZData(paramData);
					if (string.IsNullOrEmpty(text))
					{
						jObject["code"] = 1;
						jObject["msg"] = "nodataerr";
					}
					else
					{
						JObject jobject3 = new JObject();
						try
						{
							jobject3 = JObject.Parse(text);
							SetResult(jObject, jobject3);
						}
						catch
						{
							jObject["code"] = 2;
							jObject["msg"] = "changedataerr";
						}
					}
				}
			}
			catch (Exception ex)
			{
				jObject["code"] = 4;
				jObject["msg"] = "error";
				WriteLog(string.Concat("SettingsManage-Para_OffLineDomainDZData:", ex.ToString()));
			}
			return jObject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JObject Para_AddOffLineDomainDZData(string paramData)
		{
			JObject jObject = new JObject();
			try
			{
				JObject jobject = JObject.Parse(paramData);
				jObject["acttype"] = jobject["acttype"].ToString();
				if (string.IsNullOrEmpty(paramData))
				{
					jObject["code"] = 5;
					jObject["msg"] = "paramerr";
				}
				else
				{
					// Same flow again, here with the add worker.
					string text = AddOffLineDomainDZData(paramData);
					if (string.IsNullOrEmpty(text))
					{
						jObject["code"] = 1;
						jObject["msg"] = "nodataerr";
					}
					else
					{
						JObject jobject3 = new JObject();
						try
						{
							jobject3 = JObject.Parse(text);
							SetResult(jObject, jobject3);
						}
						catch
						{
							jObject["code"] = 2;
							jObject["msg"] = "changedataerr";
						}
					}
				}
			}
			catch (Exception ex)
			{
				jObject["code"] = 4;
				jObject["msg"] = "error";
				WriteLog(string.Concat("SettingsManage-Para_AddOffLineDomainDZData:", ex.ToString()));
			}
			return jObject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JObject Para_ChangeOffLineDomainDZData(string paramData)
		{
			JObject jObject = new JObject();
			try
			{
				JObject jobject = JObject.Parse(paramData);
				jObject["acttype"] = jobject["acttype"].ToString();
				if (string.IsNullOrEmpty(paramData))
				{
					jObject["code"] = 5;
					jObject["msg"] = "paramerr";
				}
				else
				{
					// Same flow again, here with the change worker.
					string text = ChangeOffLineDomainDZData(paramData);
					if (string.IsNullOrEmpty(text))
					{
						jObject["code"] = 1;
						jObject["msg"] = "nodataerr";
					}
					else
					{
						JObject jobject3 = new JObject();
						try
						{
							jobject3 = JObject.Parse(text);
							SetResult(jObject, jobject3);
						}
						catch
						{
							jObject["code"] = 2;
							jObject["msg"] = "changedataerr";
						}
					}
				}
			}
			catch (Exception ex)
			{
				jObject["code"] = 4;
				jObject["msg"] = "error";
				WriteLog(string.Concat("SettingsManage-Para_ChangeOffLineDomainDZData:", ex.ToString()));
			}
			return jObject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JObject Para_DeleteOffLineDomainDZData(string paramData)
		{
			JObject jObject = new JObject();
			try
			{
				JObject jobject = JObject.Parse(paramData);
				jObject["acttype"] = jobject["acttype"].ToString();
				if (string.IsNullOrEmpty(paramData))
				{
					jObject["code"] = 5;
					jObject["msg"] = "paramerr";
				}
				// The delete worker also receives the raw request text, and its reply goes through
				// the same code 1, 2 and 3 mapping.
				string text = DeleteOffLineDomainDZData(paramData);
				if (string.IsNullOrEmpty(text))
				{
					jObject["code"] = 1;
					jObject["msg"] = "nodataerr";
				}
				else
				{
					JObject jobject3 = new JObject();
					try
					{
						jobject3 = JObject.Parse(text);
						SetResult(jObject, jobject3);
					}
					catch
					{
						jObject["code"] = 2;
						jObject["msg"] = "changedataerr";
					}
				}
			}
			catch (Exception ex)
			{
				jObject["code"] = 4;
				jObject["msg"] = "error";
				WriteLog(string.Concat("SettingsManage-Para_ AddOffLineDomainDZData:", ex.ToString()));
			}
			return jObject;
		}

		/// <summary>
		/// Writes code, msg and possibly data into the reply object in place, and returns nothing.
		/// </summary>
		private static void SetResult(JObject jObject, JObject jobject3)
		{
			// Success needs a success key whose value casts to true. A missing key or null reply
			// gives code 3. A value that cannot be cast to bool throws, and callers turn that into
			// code 2.
			bool success = jobject3 != null && jobject3["success"] != null && (bool)jobject3["success"];
			if (success)
			{
				jObject["code"] = 0;
				jObject["msg"] = "ok";
				// For a reply of {"success":true,"data":[1,2]}, this gives code 0, msg ok and data
				// [1,2], with the data token copied across unchanged.
				jObject["data"] = jobject3["data"];
			}
			else
			{
				// For {"success":false}, the data is dropped and the caller sees code 3 with msg
				// setdataerr.
				jObject["code"] = 3;
				jObject["msg"] = "setdataerr";
			}
		}
	}
}
