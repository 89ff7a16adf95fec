/*
 * Holds a shared Config that the static constructor creates once. It caps the thread pool at
 * startup. On shutdown it stops common tasks and clears the net cache, then closes the Windows
 * Forms application.
 */
using System;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using ObdaRa.Code.Common;

namespace ObdaRa.Code;

public static class AsApplication
{
	public static Config Config { get; private set; }

	public static bool Init()
	{
		bool flag = false;
		try
		{
			ThreadPool.SetMaxThreads(50, 50);
			flag = true;
		}
		catch (Exception ex)
		{
			ErrorLog.AddErrorLog(ex, "");
		}
		return flag;
	}

	public static void Exit()
	{
		try
		{
			CommonTask.IsStart = false;
			NetCache.Clear();
		}
		catch
		{
		}
		// Kept in its own try so the application still exits even if the cleanup above throws.
		try
		{
			Application.Exit();
		}
		catch
		{
		}
	}

	static AsApplication()
	{
		Config = new Config();
	}
}
