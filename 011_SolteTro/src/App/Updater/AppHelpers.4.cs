/*
 * Helpers for an updater's file transfers and display text. DownloadToFile resumes a partial
 * download by appending to the existing file and asking the server for the bytes from that length
 * onward. UploadFile sends a file through an HttpHandler and, for type 1, keeps a local copy.
 * BuildRequestString and GetDefaultSavePath compose a folder path and create it if it is missing.
 * ParseFileInfo, FormatFileSize and FormatDateTime build display strings.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Web;
using System.Data.SQLite;
using System.Net;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace App.Updater
{
	internal partial class AppHelpers
	{
		/// <summary>
		/// Returns true only after the whole response body has been written. Any exception inside
		/// the try closes the file and returns false. Failures while opening the file happen before
		/// the try, so they reach the caller.
		/// </summary>
		public static bool DownloadToFile(object filePath, object url)
		{
			bool result = false;
			long position = 0L;
			FileStream fileStream;
			if (!File.Exists((string)filePath))
			{
				fileStream = new FileStream((string)filePath, FileMode.Create);
				position = 0L;
			}
			else
			{
				// An existing file is treated as a partial download. Seeking by its length from
				// offset 0 puts the stream at the end, so new bytes are appended. For example, a
				// 3000-byte file resumes at byte 3000.
				fileStream = File.OpenWrite((string)filePath);
				position = fileStream.Length;
				fileStream.Seek(position, SeekOrigin.Current);
			}
			try
			{
				bool useGlobalProxy = SolteTro.LR.PublicData.IsUseGlobalProxyValue;
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create((string)url);
				// The Range header asks only for the bytes the file does not already hold, which
				// keeps the append consistent.
				if (position > 0L)
					request.AddRange((int)position);
				// When the global proxy setting is off, a null Proxy sends the request directly,
				// skipping any default proxy.
				if (!useGlobalProxy)
					request.Proxy = null;
				Stream responseStream = request.GetResponse().GetResponseStream();
				byte[] buffer = new byte[512];
				// Copies in 512-byte chunks until Read returns 0, which marks the end of the
				// response stream.
				int read = responseStream.Read(buffer, 0, 512);
				while (read > 0)
				{
					fileStream.Write(buffer, 0, read);
					read = responseStream.Read(buffer, 0, 512);
				}
				fileStream.Close();
				responseStream.Close();
				result = true;
			}
			catch (Exception)
			{
				fileStream.Close();
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Input without a '|' comes back unchanged. Otherwise the text after the first '|' is
		/// split on '&amp;', and its last two fields are read. So that text needs at least two
		/// '&amp;'-separated fields, or the index throws.
		/// </summary>
		public static string ParseFileInfo(object source)
		{
			StringBuilder builder = new StringBuilder();
			string text = (string)source;
			string[] parts = (string[])SplitString(text, new char[] { '|' });
			if (parts.Length <= 1)
				return text;
			string[] fields = (string[])SplitString(parts[1], new char[] { '&' });
			string value = parts[1];
			string lastField = (string)ReplaceText(fields[fields.Length - 1], GetLocalizedString(856278), "");
			string nameField = (string)ReplaceText(fields[fields.Length - 2], GetLocalizedString(856300), "");
			// Chooses between building a multi-part message from the name field and the raw second
			// part, or a single formatted message.
			if (!StringEquals(lastField, GetLocalizedString(16864)))
			{
				builder.Append((string)GetLocalizedString(383398));
				builder.AppendFormat((string)GetLocalizedString(856492), nameField, value);
				builder.AppendFormat((string)GetLocalizedString(383526), nameField);
				text = builder.ToString();
			}
			else
			{
				text = (string)FormatMessage(GetLocalizedString(856322), value);
			}
			return text;
		}

		/// <summary>
		/// Returns a two-element array. Both elements stay null if the file is missing or anything
		/// throws. Otherwise element 0 holds the server response and element 1 holds the file
		/// system name.
		/// </summary>
		public static string[] UploadFile(int fileType, object filePath, object tag)
		{
			string[] result = new string[2];
			string response = "";
			string uploadRoot = (string)GetUploadRoot(GetUploadSource());
			string uploadFolder = (string)GetUploadFolder(GetUploadSource());
			try
			{
				if (!File.Exists((string)filePath))
					return result;
				FileInfo fileInfo = new FileInfo((string)filePath);
				Zoos_Http.HttpHandler handler = new Zoos_Http.HttpHandler();
				SetHandlerType(handler, 2);
				SetHandlerFlag(handler, true);
				AddHandlerFile(handler, GetLocalizedString(856562), filePath);
				response = (string)FetchUrl(handler, ConcatText(((SolteTro.LR.PublicData)GetPublicData()).SWT_NEWFILESERVER_HOST, string.Format((string)GetLocalizedString(856576), new object[] { uploadRoot, fileInfo.Length, GetFileSystemName(fileInfo), fileType, uploadFolder, GetFileSystemName(fileInfo) })));
				if (HandlerHasError(handler))
					throw new Exception((string)GetHandlerErrorMessage(handler));
				// A response containing the server host counts as success. Any other response is
				// logged, yet it is still returned in the result.
				if (StringContains(response, ((SolteTro.LR.PublicData)GetPublicData()).SWT_NEWFILESERVER_HOST))
				{
					if (fileType == 1)
					{
						// For type 1, a copy goes into the local upload folder only if no file
						// with that name is already there.
						if (!File.Exists((string)ConcatText(ForwardCall(uploadRoot, uploadFolder), GetFileSystemName(fileInfo))))
							CopyFile(filePath, ConcatText(ForwardCall(uploadRoot, uploadFolder), GetFileSystemName(fileInfo)), true);
					}
				}
				else
				{
					WriteLog(ConcatText(GetLocalizedString(856874), response));
				}
				result[0] = response;
				result[1] = (string)GetFileSystemName(fileInfo);
			}
			catch (Exception ex)
			{
				WriteLog(ConcatObjects(GetLocalizedString(856918), ex));
			}
			return result;
		}

		/// <summary>
		/// Joins five parts into a path and creates the directory. Exceptions are swallowed, so an
		/// empty string comes back if the failure occurs before the path is assigned.
		/// </summary>
		public static string BuildRequestString(object folder, object subFolder)
		{
			string path = "";
			try
			{
				string[] parts = new string[5];
				parts[0] = (string)ForwardDefault();
				parts[1] = (string)folder;
				parts[2] = (string)GetLocalizedString(856988);
				parts[3] = (string)subFolder;
				parts[4] = (string)GetLocalizedString(37628);
				path = (string)ConcatStrings(parts);
				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);
			}
			catch
			{
			}
			return path;
		}

		public static string GetDefaultSavePath()
		{
			string path = (string)ConcatText(Environment.GetFolderPath(Environment.SpecialFolder.Personal), GetLocalizedString(857006));
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// Divides by 1024 until the value drops below it, moving up one unit each time. For
		/// example, 1536 becomes 1.5 with units[1]. Values of 1024^6 or more push the index past
		/// the six units.
		/// </summary>
		public static string FormatFileSize(double size)
		{
			string[] units = new string[6];
			units[0] = (string)GetLocalizedString(252418);
			units[1] = (string)GetLocalizedString(151788);
			units[2] = (string)GetLocalizedString(151780);
			units[3] = (string)GetLocalizedString(857028);
			units[4] = (string)GetLocalizedString(857036);
			units[5] = (string)GetLocalizedString(857044);
			double step = 1024d;
			int index = 0;
			while (size >= step)
			{
				size /= step;
				index++;
			}
			return (string)ConcatObjects(RoundValue(size), units[index]);
		}

		public static string FormatDateTime(DateTime value, SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat format)
		{
			// Values not listed in the switch keep this default pattern, which is the same one the
			// DateTime case picks.
			string pattern = (string)GetLocalizedString(46094);
			switch (format)
			{
				case SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat.Date:
					pattern = (string)GetLocalizedString(244646);
					break;
				case SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat.DateTimeXie:
					pattern = (string)GetLocalizedString(857076);
					break;
				case SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat.MonthAndDayAndTime:
					pattern = (string)GetLocalizedString(857118);
					break;
				case SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat.Time:
					pattern = (string)GetLocalizedString(550482);
					break;
				case SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat.ShortTime:
					pattern = (string)GetLocalizedString(857150);
					break;
				case SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat.MonthAndDayAndTimeNoSecond:
					pattern = (string)GetLocalizedString(288298);
					break;
				case SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat.DateXie:
					pattern = (string)GetLocalizedString(857052);
					break;
				case SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat.DateTime:
					pattern = (string)GetLocalizedString(46094);
					break;
				case SolteTro.LR.CommonEnum.CommonEnum.EnumDateTimeFormat.ShortDate:
					pattern = (string)GetLocalizedString(857164);
					break;
			}
			return value.ToString(pattern, (IFormatProvider)GetInvariantFormat());
		}
	}
}
