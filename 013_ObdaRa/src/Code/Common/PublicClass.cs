/*
 * Writes strings as UTF-8 files in a per-site folder under the user's Personal folder, reads text
 * back, grants directory access rules and maps data rows onto objects by property name. Save and
 * Read build their paths from AsApplication.Config.SiteID, so that configuration must be loaded
 * before either is called. On failure, Save throws, Read returns what it has read so far, and
 * EmpowerTheUser logs the error and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ObdaRa.Code.Common;

namespace ObdaRa.Code.Common
{
	public class PublicClass
	{
		public static string chatAndMsgDbFileName;

		public static string clientsDbFileName;

		/// <summary>
		/// Runs once, before any member is first used, so both file names are set before other code
		/// reads them.
		/// </summary>
		static PublicClass()
		{
			PublicClass.chatAndMsgDbFileName = StringDecryptor.Instance.Decrypt(39374);
			PublicClass.clientsDbFileName = StringDecryptor.Instance.Decrypt(39406);
		}

		/// <summary>
		/// An existing file is deleted and recreated empty before writing starts at position zero,
		/// so no tail of a longer earlier file remains.
		/// </summary>
		public static void Save(string str, string name)
		{
			string text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format(StringDecryptor.Instance.Decrypt(39206), AsApplication.Config.SiteID);
			FileStream fileStream2 = null;
			try
			{
				if (!Directory.Exists(text))
				{
					Directory.CreateDirectory(text);
				}
				if (File.Exists(text + StringDecryptor.Instance.Decrypt(35882) + name))
				{
					File.Delete(text + StringDecryptor.Instance.Decrypt(35882) + name);
				}
				FileStream fileStream = File.Create(text + StringDecryptor.Instance.Decrypt(35882) + name);
				fileStream.Close();
				Encoding uTF = Encoding.UTF8;
				byte[] bytes = uTF.GetBytes(str);
				fileStream2 = File.OpenWrite(text + StringDecryptor.Instance.Decrypt(35882) + name);
				fileStream2.Position = 0L;
				fileStream2.Write(bytes, 0, bytes.Length);
			}
			finally
			{
				if (fileStream2 != null)
				{
					fileStream2.Close();
				}
			}
		}

		/// <summary>
		/// ReadLine strips line breaks and they are not added back, so lines "ab" and "cd" come
		/// back as "abcd".
		/// </summary>
		public static string Read(string filename)
		{
			string text = "";
			StreamReader streamReader = null;
			try
			{
				string str = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format(StringDecryptor.Instance.Decrypt(39240), AsApplication.Config.SiteID);
				streamReader = new StreamReader(str, Encoding.UTF8);
				for (;;)
				{
					string str2 = streamReader.ReadLine();
					if (str2 == null)
					{
						break;
					}
					text += str2.ToString();
				}
			}
			catch
			{
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Close();
				}
			}
			return text;
		}

		/// <summary>
		/// Adds two full-control allow rules, inherited by subfolders and files, to the directory's
		/// existing access list, then writes the list back.
		/// </summary>
		public static bool EmpowerTheUser(string path)
		{
			bool result;
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				DirectorySecurity accessControl = directoryInfo.GetAccessControl(AccessControlSections.All);
				InheritanceFlags inheritanceFlags = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
				FileSystemAccessRule rule = new FileSystemAccessRule(StringDecryptor.Instance.Decrypt(39296), FileSystemRights.FullControl, inheritanceFlags, PropagationFlags.None, AccessControlType.Allow);
				FileSystemAccessRule rule2 = new FileSystemAccessRule(StringDecryptor.Instance.Decrypt(39316), FileSystemRights.FullControl, inheritanceFlags, PropagationFlags.None, AccessControlType.Allow);
				bool flag;
				accessControl.ModifyAccessRule(AccessControlModification.Add, rule, out flag);
				accessControl.ModifyAccessRule(AccessControlModification.Add, rule2, out flag);
				directoryInfo.SetAccessControl(accessControl);
				result = true;
			}
			catch (Exception e)
			{
				ErrorLog.AddErrorLog(e, StringDecryptor.Instance.Decrypt(39330));
				result = false;
			}
			return result;
		}

		/// <summary>
		/// A null list gives null rather than an empty list; otherwise there is one item per row,
		/// in the same order.
		/// </summary>
		private static IList<T> ConvertTo<T>(IList<DataRow> rows)
		{
			IList<T> result = null;
			if (rows != null)
			{
				result = new List<T>();
				foreach (DataRow row in rows)
				{
					T item = PublicClass.CreateItem<T>(row);
					result.Add(item);
				}
			}
			return result;
		}

		/// <summary>
		/// A column with no matching property, or a value the property cannot take, is skipped by
		/// the empty catch.
		/// </summary>
		private static T CreateItem<T>(object row)
		{
			T result = default(T);
			if (row != null)
			{
				result = Activator.CreateInstance<T>();
				foreach (DataColumn dataColumn in ((DataRow)row).Table.Columns)
				{
					PropertyInfo property = result.GetType().GetProperty(dataColumn.ColumnName);
					try
					{
						object value = ((DataRow)row)[dataColumn.ColumnName];
						property.SetValue(result, value, null);
					}
					catch
					{
					}
				}
			}
			return result;
		}
	}
}
