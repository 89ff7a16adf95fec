/*
 * Provides one process-wide lock object, created in the static constructor. Callers take it with
 * LockFlagEnter and must release it with LockFlagExit on the same thread.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;

namespace ObdaNor
{
	/// <summary>
	/// 数据库访问锁
	/// </summary>
	public class LockHistoryClass
	{
		//线程量
        static private Object Sql_o;

		static LockHistoryClass()
		{
			Sql_o = new Object();
		}

		//加锁
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void LockFlagEnter()
		{
			Monitor.Enter( Sql_o );
		}

		//解锁
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void LockFlagExit()
		{
			Monitor.Exit( Sql_o );
		}

		//尝试加锁
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static bool LockFlagTryEnter()
		{
            bool result=false; //加锁结果
            bool lockflag = false;

			// A timeout of -1 waits without limit, so this call blocks until the lock is free and
			// then releases it at once.
			lockflag = Monitor.TryEnter( Sql_o , -1 );
			result = lockflag;

			// 解锁
			if ( true == lockflag )
				LockFlagExit();

			return result;
		}
	}
}
