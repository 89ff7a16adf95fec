using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
	public partial class MainFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds a visitor task for a UCTG row: the same session id goes in both the sid field and
		/// the JSON parameters, plus two more row fields. Any exception is logged, never rethrown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void QueueUctgVisitorTask(DataRow dr1)
		{
			try
			{
				if (!IsUctgVisitorRow(dr1))
				{
					return;
				}

				HttpRequestPM request = new HttpRequestPM();
				request.cmd = (string)LookupById(1080016);
				request.sid = (string)CheckStringValue(GetRowValue(dr1, LookupById(16096)));

				JObject parameter = new JObject();
				AddJsonProperty(parameter, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16372)))));
				AddJsonProperty(parameter, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16096)))));
				AddJsonProperty(parameter, LookupById(104212), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(18556)))));
				AddJsonProperty(parameter, LookupById(104228), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(18536)))));

				request.otherdata = parameter;

				// ArrayListContains decides what counts as a duplicate. A request equal to a
				// queued one is dropped, so calling this twice for the same row queues it once.
				if (!ArrayListContains(TaskList, request))
				{
					AddToArrayList(TaskList, request);
				}
			}
			catch (Exception e)
			{
				LogDebug(ConcatStrings(LookupById(1104852), GetExceptionMessage(e)));
			}
		}

		/// <summary>
		/// Queues an owner status task for a UCTG row only if three checks all pass: the row is a
		/// UCTG row, its owner field equals the current login name, and the state field matches the
		/// expected value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void QueueUctgOwnerStatusTask(DataRow dr1, string context)
		{
			try
			{
				if (!IsUctgVisitorRow(dr1))
				{
					return;
				}

				// Compares the row owner with the login name from the default settings. Rows owned
				// by another user are silently skipped.
				if (!StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(dr1, LookupById(16166)))))
				{
					return;
				}

				if (!StringEquals(CheckStringValue(GetRowValue(dr1, LookupById(17804))), LookupById(6962)))
				{
					return;
				}

				// A blank context is replaced by a fixed lookup value, so the last JSON property
				// is never empty.
				if (IsBlankText(context))
				{
					context = (string)LookupById(10860);
				}

				HttpRequestPM request = new HttpRequestPM();
				request.cmd = (string)LookupById(1080092);
				request.sid = (string)CheckStringValue(GetRowValue(dr1, LookupById(16096)));

				JObject parameter = new JObject();
				AddJsonProperty(parameter, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16372)))));
				AddJsonProperty(parameter, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16096)))));
				AddJsonProperty(parameter, LookupById(104212), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(18556)))));
				AddJsonProperty(parameter, LookupById(104228), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(18536)))));
				// The only difference from the UCTG visitor payload is this extra context
				// property, added last.
				AddJsonProperty(parameter, LookupById(541218), ParseJsonToken(context));

				request.otherdata = parameter;

				if (!ArrayListContains(TaskList, request))
				{
					AddToArrayList(TaskList, request);
				}
			}
			catch (Exception e)
			{
				LogDebug(ConcatStrings(LookupById(1104960), GetExceptionMessage(e)));
			}
		}

		/// <summary>
		/// Only the four listed context values queue a request. Any other context, including null
		/// or empty, returns without queuing or logging.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Queue360TgStatusTask(DataRow dr1, string context)
		{
			try
			{
				if (!Is360TgVisitorRow(dr1))
				{
					return;
				}

				// The || checks stop at the first match, so the order of these four comparisons
				// does not change the result.
				bool matched = StringEquals(context, LookupById(1081134))
					|| StringEquals(context, LookupById(1081176))
					|| StringEquals(context, LookupById(1091278))
					|| StringEquals(context, LookupById(1097176));

				if (!matched)
				{
					return;
				}

				HttpRequestPM request = new HttpRequestPM();
				request.cmd = (string)LookupById(1078976);
				request.sid = (string)CheckStringValue(GetRowValue(dr1, LookupById(16096)));

				JObject parameter = new JObject();
				AddJsonProperty(parameter, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16372)))));
				AddJsonProperty(parameter, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16096)))));
				AddJsonProperty(parameter, LookupById(540148), ParseJsonToken(context));

				request.otherdata = parameter;

				if (!ArrayListContains(TaskList, request))
				{
					AddToArrayList(TaskList, request);
				}
			}
			catch (Exception e)
			{
				LogDebug(ConcatStrings(LookupById(1105038), GetExceptionMessage(e)));
			}
		}

		/// <summary>
		/// Queues an update task for a 360 row, sending the row note and the caller's context.
		/// Unlike the owner status methods, a blank context is passed through unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Queue360TgUpdateTask(DataRow dr1, string context)
		{
			try
			{
				if (!Is360TgVisitorRow(dr1))
				{
					return;
				}

				// The note is read before the request is built. If the read throws, nothing is
				// queued and the error is logged.
				string note = (string)CheckStringValue(GetRowValue(dr1, LookupById(17178)));

				HttpRequestPM request = new HttpRequestPM();
				request.cmd = (string)LookupById(1079102);
				request.sid = (string)CheckStringValue(GetRowValue(dr1, LookupById(16096)));

				JObject parameter = new JObject();
				AddJsonProperty(parameter, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16372)))));
				AddJsonProperty(parameter, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16096)))));
				AddJsonProperty(parameter, LookupById(541074), ParseJsonToken(note));
				AddJsonProperty(parameter, LookupById(541094), ParseJsonToken(context));

				request.otherdata = parameter;

				if (!ArrayListContains(TaskList, request))
				{
					AddToArrayList(TaskList, request);
				}
			}
			catch (Exception e)
			{
				LogDebug(ConcatStrings(LookupById(1105106), GetExceptionMessage(e)));
			}
		}

		/// <summary>
		/// Sends the smallest payload of these methods: only the two fields that every request here
		/// carries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Queue360TgVisitorTask(DataRow dr1)
		{
			try
			{
				if (!Is360TgVisitorRow(dr1))
				{
					return;
				}

				HttpRequestPM request = new HttpRequestPM();
				request.cmd = (string)LookupById(1079024);
				request.sid = (string)CheckStringValue(GetRowValue(dr1, LookupById(16096)));

				JObject parameter = new JObject();
				AddJsonProperty(parameter, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16372)))));
				AddJsonProperty(parameter, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16096)))));

				request.otherdata = parameter;

				if (!ArrayListContains(TaskList, request))
				{
					AddToArrayList(TaskList, request);
				}
			}
			catch (Exception e)
			{
				LogDebug(ConcatStrings(LookupById(1105206), GetExceptionMessage(e)));
			}
		}

		/// <summary>
		/// Applies the same owner and state checks as QueueUctgOwnerStatusTask, but for 360 rows,
		/// with a different command and without the two extra row fields.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Queue360TgOwnerStatusTask(DataRow dr1, string context)
		{
			try
			{
				if (!Is360TgVisitorRow(dr1))
				{
					return;
				}

				if (!StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(dr1, LookupById(16166)))))
				{
					return;
				}

				if (!StringEquals(CheckStringValue(GetRowValue(dr1, LookupById(17804))), LookupById(6962)))
				{
					return;
				}

				// Uses the same blank-context default as the UCTG owner status method, so both
				// channels send the same fallback value.
				if (IsBlankText(context))
				{
					context = (string)LookupById(10860);
				}

				HttpRequestPM request = new HttpRequestPM();
				request.cmd = (string)LookupById(1079174);
				request.sid = (string)CheckStringValue(GetRowValue(dr1, LookupById(16096)));

				JObject parameter = new JObject();
				AddJsonProperty(parameter, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16372)))));
				AddJsonProperty(parameter, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(dr1, LookupById(16096)))));
				AddJsonProperty(parameter, LookupById(541218), ParseJsonToken(context));

				request.otherdata = parameter;

				if (!ArrayListContains(TaskList, request))
				{
					AddToArrayList(TaskList, request);
				}
			}
			catch (Exception e)
			{
				LogDebug(ConcatStrings(LookupById(1105316), GetExceptionMessage(e)));
			}
		}
	}
}
