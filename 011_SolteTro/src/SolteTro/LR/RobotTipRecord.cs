namespace SolteTro.LR
{
	/// <summary>
	/// Holds one robot tip together with the visitor question and the answer it was given for;
	/// every property is a plain field with no checks.
	/// </summary>
	public class RobotTipRecord
	{
		private long _pid;

		private System.DateTime _vtime;

		private string _tip;

		private string _question;

		private string _answer;

		public long pm5_pid
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _pid;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_pid = value;
			}
		}

		public System.DateTime pm5_vtime
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _vtime;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_vtime = value;
			}
		}

		public string Tip
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _tip;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_tip = value;
			}
		}

		public string pm5_question
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _question;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_question = value;
			}
		}

		public string pm5_answer
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _answer;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_answer = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RobotTipRecord()
		{
			// Runs before any field is assigned, so whatever it touches sees a record still at its
			// default values.
			ResetExternalState();
			pm5_pid = 0L;
			// DateTime.MinValue marks a record that has not been stamped with a time yet.
			pm5_vtime = System.DateTime.MinValue;
			// Tip starts as an empty string while question and answer start null, so readers must
			// check those two for null but not Tip.
			Tip = string.Empty;
			pm5_question = null;
			pm5_answer = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ResetExternalState()
		{
			Bootstrap.Bootstrapper.TQsyR6iz6waTR();
		}
	}
}
