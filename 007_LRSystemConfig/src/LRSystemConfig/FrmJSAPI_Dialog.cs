/*
 * Handles calls from a hosted page and returns a JSON string holding a callback method name and a
 * "data" field, which itself contains serialized JSON. Two methods read or write landing page
 * settings over HTTP against a configured base URL. Each maps the server's "code" to a local code
 * in which 0 means success. A third method shows a file picker on the form's UI thread and returns
 * the chosen image as a base64 data URL.
 */
using System;
using System.Web;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data.SQLite;
using System.Drawing.Imaging;
using System.Drawing;

namespace LRSystemConfig
{
	class FrmJSAPI_Dialog
	{
		/// <summary>
		/// Server code "1" with a data object returns that object as text with code 0. Code "1"
		/// with "{}", or code "0" with msg "No Data", returns empty data with code 0. Any other
		/// code "0" returns code 1 with no data. Other codes or a thrown exception leave ret
		/// without a code.
		/// </summary>
		public string GetLandingPageInfo(List<string> args)
		{
			JObject joOut = new JObject();
			JObject ret = new JObject();
			try
			{
				string SiteID = PeldaRio.SITEID;
				string GETURL = SystemPara.Landingpage_URL + "Repository/GetLandingPageInfo.ashx?LRID=" + SiteID;
				string Result = HttpUtil.SendHttpGet(GETURL, false);
				JObject jomain = (JObject)JsonConvert.DeserializeObject(Result);
				if (jomain["code"].ToString() == "1")   //有数据
				{
					if (jomain["data"].ToString() != "{}")
					{
						JObject t = (JObject)JsonConvert.DeserializeObject(jomain["data"].ToString());
						// Stored as a string, so the receiver has to parse it a second time.
						ret.Add("data", t.ToString());  //json不能输出{}
						ret.Add("code", 0);
					}
					else 
 {
						ret.Add("data", "");
						ret.Add("code", 0);
					}
				}
                else if (jomain["code"].ToString() == "0" && jomain["msg"].ToString() == "No Data")  //空
				{
					ret.Add("data", "");
					ret.Add("code", 0);
				}
                else if (jomain["code"].ToString() == "0")        //没有数据，但没有错误
                {
                    ret.Add("code", 1);
                }
            }
			catch (Exception e)
			{
				MyDeBug.debug("LRSystemConfig-SelfEditPass:" + e.ToString());
			}
			joOut.Add("method", "GelfEditPassCallBack");
			// ret is serialized separately, so "data" carries a JSON string rather than a nested
			// object.
			joOut.Add("data", JsonConvert.SerializeObject(ret));
			return JsonConvert.SerializeObject(joOut);
		}
		public string SetLandingPageInfo(List<string> args)
		{
			JObject joOut = new JObject();
			JObject ret = new JObject();
			try
			{
				// args[1] must hold a JSON object. It is compacted, URL-encoded and sent as the
				// entire POST body.
				JObject joParam = JObject.Parse(args[1]);
				string gethttp = (string)SystemPara.Landingpage_URL + "Repository/SetLandingPageInfo.ashx";
				string SiteID = PeldaRio.SITEID;
				string Result = HttpUtil.SendHttpPost(gethttp, System.Web.HttpUtility.UrlEncode(joParam.ToString(Newtonsoft.Json.Formatting.None)), false);
				JObject jomain = (JObject)JsonConvert.DeserializeObject(Result);
				// A code other than "1" or "0" leaves ret with no code.
				if (jomain["code"].ToString() == "1")
				{
					ret.Add("code", 0);//正常
				}
				else if (jomain["code"].ToString() == "0")
				{
					ret.Add("code", 1);//报错
					MyDeBug.debug("SettingsManage-SetLandingPageInfo:" + jomain["msg"].ToString() );
                }
			}
			catch (Exception e)
			{
				MyDeBug.debug("LRSystemConfig-SelfEditPass:" + e.ToString());
			}
			joOut.Add("method", "SelfEditPassCallBack");
			joOut.Add("data", JsonConvert.SerializeObject(ret));
			return JsonConvert.SerializeObject(joOut);
		}
		public string UpdPicture(List<string> args,frmMain fm)
		{
			JObject joOut = new JObject();
			JObject ret = new JObject();
			
			try
			{
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.Filter = "Images Files(*.Gif;*.Jpg;*.JPeG;*.Png)|*.Gif;*.Jpg;*.JPeG;*.Png";
				// Invoke runs the dialog on the form's UI thread and waits for it, so ret is
				// filled before the lines after the try read it. Cancelling adds no data.
				fm.Invoke(new Action(delegate {
					bool isOpened = ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK;
					if (!isOpened) { return; }
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(ofd.FileName);
					// Uses integer division in kilobytes: 2,097,151 bytes gives 2047 and passes,
					// while 2,097,152 gives 2048 and is rejected with empty data.
					bool isLimit = fileInfo.Length / 1024 < 2048;//判断文件大小限制在2M以内
					if (!isLimit)
					{
						ret.Add("data", "");
						return;
					}
					using (Image imgPhoto = Image.FromFile(ofd.FileName))
					using (MemoryStream ms = new MemoryStream())
					{
						// Re-encodes the image in the file's own format before base64 encoding.
						imgPhoto.Save(ms, imgPhoto.RawFormat);//保持原来的格式
						string picType = GetImageType(imgPhoto.RawFormat);
						string str = string.Format("data:image/{0};base64,", picType);
						byte[] arr = ms.ToArray();
						str = str + Convert.ToBase64String(arr);
						ret.Add("data", (JToken)str);
					}
				}));
			}
			catch (Exception e) {
				MyDeBug.debug("LRSystemConfig-UpdPicture:" + e.ToString());
			}
			// Runs after a cancel, a rejection or a caught exception as well.
			ret.Add("name", args[1]);
			joOut.Add("method", "UpdPictureCallBack");
			joOut.Add("data", JsonConvert.SerializeObject(ret));
			return JsonConvert.SerializeObject(joOut);
		}
		private string GetImageType(ImageFormat imageFormat)
		{
			// ImageFormat.ToString gives names such as "Png", so a PNG yields
			// "data:image/Png;base64,". Formats not listed keep the "Jpeg" default.
			string type = ImageFormat.Jpeg.ToString();
			try
			{
				if (imageFormat.Equals(ImageFormat.Bmp)) type = ImageFormat.Bmp.ToString();
				else if (imageFormat.Equals(ImageFormat.Gif)) type = ImageFormat.Gif.ToString();
				else if (imageFormat.Equals(ImageFormat.Icon)) type = ImageFormat.Icon.ToString();
				else if (imageFormat.Equals(ImageFormat.Png)) type = ImageFormat.Png.ToString();
				else if (imageFormat.Equals(ImageFormat.Exif)) type = ImageFormat.Exif.ToString();
				else if (imageFormat.Equals(ImageFormat.Emf)) type = ImageFormat.Emf.ToString();
			}
			catch (Exception e)
            {
                MyDeBug.debug("LRSystemConfig-GetImageType:" + e.ToString());
            }
            return type;
		}
	}
}
