/*
 * Two main-form event handlers act on the chat row of the current session, which each finds by the
 * session id in the shared public data. SubmitFansInfo takes one of three paths. Other-channel
 * visitors get a name and note dialog. When WxMode is not 1, a WeiXin client editor opens.
 * Otherwise a fans-info dialog is prefilled from a '|'-separated field. Edits are sent by adding a
 * request object to TaskList, skipped if ArrayListContains already finds it there.
 * SendTaskRequests queues one request for the session. Both log exceptions instead of rethrowing.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
namespace SolteTro.LR
{	
	public partial class MainFrm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubmitFansInfo(object a, EventArgs b)
		{		
			 try{
				RowHolder holder=new RowHolder();
				// A null row means no chat for the current session, so the handler does nothing.
				holder.dr=(DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods),((PublicData)GetPublicData()).currentsessionid);
				if(holder.dr==null)
					return;
				
				// True when the value later read as keyValue is empty on a non-WeiXin session, or
				// when any channel check matches; only false rows reach the WeiXin paths below.
				bool isOtherVisitor=(IsEmptyString(CheckStringValue(GetRowValue(holder.dr,LookupById(16918))))
						&&!IsWeiXinSessionId(((PublicData)GetPublicData()).currentsessionid))
					||IsWeiboVisitor(holder.dr)
					||IsXstVisitor2(holder.dr)
					||IsByteDanceTgVisitorRow(holder.dr)
					||IsSoGouTgVisitorRow(holder.dr)
					||IsUctgVisitorRow(holder.dr)
					||IsTxAdvertVisitorRow(holder.dr)
					||Is360TgVisitorRow(holder.dr);
				
				if(isOtherVisitor)
				{
					RequestContext context=new RequestContext();
					context.mw=holder;
					context.cname=(string)CheckStringValue(GetRowValue(holder.dr,LookupById(16186)));
					string note=(string)CheckStringValue(GetRowValue(holder.dr,LookupById(16200)));
					string userId=(string)CheckUserIdValid(CheckStringValue(GetRowValue(holder.dr,LookupById(16536))));
					string cid=(string)CheckStringValue(GetRowValue(holder.dr,LookupById(16372)));
					
					ChangeCname ecn=new ChangeCname();
					SetEditCustomerVisitorName(ecn,context.cname);
					SetEditCustomerVisitorNote(ecn,note);
					ecn.Id1=userId;
					ecn.Cid=cid;
					// Cancelling leaves the row and the queue untouched.
					if(ShowDialogWithOwner(ecn,this)!=DialogResult.OK)
						return;
					
					context.cname=(string)GetEditCustomerVisitorName(ecn);
					// The name is compared with a fresh read from the row; when both name and note
					// are unchanged, nothing is queued.
					if(StringEquals(GetEditCustomerVisitorName(ecn),CheckStringValue(GetRowValue(holder.dr,LookupById(16186))))
						&&StringEquals(GetEditCustomerVisitorNote(ecn),note))
						return;
					
					HttpRequestPM pm=new HttpRequestPM();
					pm.cmd=(string)LookupById(416572);
					pm.sid=((PublicData)GetPublicData()).currentsessionid;
					// Weibo rows send six items (name, note, cid, key, one more row field and a
					// looked-up constant); all others send only the first three.
					if(IsWeiboVisitor(holder.dr))
					{
						pm.otherdata=new string[]{
													context.cname,
													(string)GetEditCustomerVisitorNote(ecn),
													(string)CheckStringValue(GetRowValue(holder.dr,LookupById(16372))),
													(string)CheckStringValue(GetRowValue(holder.dr,LookupById(16918))),
													(string)CheckStringValue(GetRowValue(holder.dr,LookupById(17228))),
													(string)LookupById(10860)
												};
					}else
					{
						pm.otherdata=new string[]{
													context.cname,
													(string)GetEditCustomerVisitorNote(ecn),
													(string)CheckStringValue(GetRowValue(holder.dr,LookupById(16372)))
												};
					}
					if(!ArrayListContains(TaskList,pm))
						AddToArrayList(TaskList,pm);
					
					// The request is already queued here, so this check only decides whether the
					// background thread starts: the field must be non-null, non-DBNull and
					// non-empty.
					if(GetRowValue(holder.dr,LookupById(17998))==null
						||GetRowValue(holder.dr,LookupById(17998)).Equals(DBNull.Value)
						||IsEmptyString(CheckStringValue(GetRowValue(holder.dr,LookupById(17998)))))
						return;
					
					// The thread gets the context holding the row holder and the edited name.
					Thread notifThread=new Thread(new ThreadStart(context.mx));
					SetThreadIsBackground(notifThread,true);		// 指定这个线程为后台线程
					StartThread(notifThread);
					return;
				}
				
				string cidValue=(string)CheckStringValue(GetRowValue(holder.dr,LookupById(16372)));
				string keyValue=(string)CheckStringValue(GetRowValue(holder.dr,LookupById(16918)));
				
				// Any WxMode other than 1 opens the client editor with key and cid, and this
				// handler queues nothing for it.
				if(GetWxMode(GetPublicData())!=1)
				{
					WeiXin.Config.WeiXinClientInFoEdit edit=new WeiXin.Config.WeiXinClientInFoEdit(keyValue,cidValue);
					ShowDialogWithOwner(edit,this);
					return;
				}
				
				UpdateFansInfoFrm lz=new UpdateFansInfoFrm();
				// Prefill needs at least seven parts, for example "n|r|m|w|k|a|h" fills nickname,
				// remark name, mobile, WeiXin code, remark, age and head image; six or fewer
				// leaves the dialog blank.
				string[] yhInfos=(string[])SplitByChars(CheckStringValue(GetRowValue(holder.dr,LookupById(17106))),new char[]{'|'});
				if(yhInfos!=null&&yhInfos.Length>6)
				{
					SetUpdateFansHeadImg(lz,UrlDecodeText(yhInfos[6]));
					SetUpdateFansNickName(lz,UrlDecodeText(yhInfos[0]));
					SetUpdateFansRemarkName(lz,UrlDecodeText(yhInfos[1]));
					SetUpdateFansMobile(lz,UrlDecodeText(yhInfos[2]));
					SetUpdateFansWXCode(lz,UrlDecodeText(yhInfos[3]));
					SetUpdateFansRemark(lz,UrlDecodeText(yhInfos[4]));
					// Age is the only part passed without URL decoding.
					SetUpdateFansAge(lz,IsEmptyString(yhInfos[5])?"":yhInfos[5]);
				}
				
				if(ShowDialogWithOwner(lz,this)!=DialogResult.OK)
					return;
				
				HttpRequestPM fansPm=new HttpRequestPM();
				fansPm.cmd=(string)LookupById(1081144);
				fansPm.sid=((PublicData)GetPublicData()).currentsessionid;
				// Key and cid come first, followed by the dialog values in an order that differs
				// from the split order above.
				fansPm.otherdata=new string[] { 
												keyValue,
												cidValue,
												(string)GetUpdateFansRemarkName(lz),
												(string)GetUpdateFansMobile(lz),
												(string)GetUpdateFansWXCode(lz),
												(string)GetUpdateFansRemark(lz),
												(string)GetUpdateFansAge(lz),
												(string)GetUpdateFansHeadImg(lz),
												(string)GetUpdateFansNickName(lz)
											};
				if(!ArrayListContains(TaskList,fansPm))
					AddToArrayList(TaskList,fansPm);
				}
				catch(Exception ex)
				{
					// The exception is logged after a looked-up prefix and then swallowed.
					LogDebug(ConcatStrings(LookupById(1083444),ex.ToString()));
				}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendTaskRequests(object a, EventArgs b)
		{
			try{
				// With no current session nothing is built or queued.
				if(((PublicData)GetPublicData()).currentsessionid==null)
					return;
				
				HttpRequestPM pm=new HttpRequestPM();
				pm.cmd=(string)LookupById(1081192);
				pm.sid=((PublicData)GetPublicData()).currentsessionid;
				// The request is queued only if a chat row exists for the session.
				DataRow dr=(DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods),((PublicData)GetPublicData()).currentsessionid);
				if(dr==null)
					return;
				
				if(!ArrayListContains(TaskList,pm))
					AddToArrayList(TaskList,pm);
				}
				catch(Exception ex)
				{
					LogDebug(ConcatStrings(LookupById(1083526),ex.ToString()));
				}
		}
	}
}
