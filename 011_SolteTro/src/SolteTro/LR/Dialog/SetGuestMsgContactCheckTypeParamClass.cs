/*
 * Holds four contact-channel flags for the guest-message notification setting.
 */
namespace SolteTro.LR.Dialog
{
    //留言通知設定
    public class SetGuestMsgContactCheckTypeParamClass
    {
        //留言通知_聯繫方式_電話
        public bool guestmsg_contact_check_phone;
        //留言通知_聯繫方式_郵件
        public bool guestmsg_contact_check_mail;
        //留言通知_聯繫方式_微信
        public bool guestmsg_contact_check_weixin;
        //留言通知_聯繫方式_QQ
        public bool guestmsg_contact_check_qq;
        //-----------------------
        public SetGuestMsgContactCheckTypeParamClass()
        {
            // Every flag starts false, so a new instance has no contact channel selected until the
            // caller sets one.
            this.guestmsg_contact_check_phone = false;
            this.guestmsg_contact_check_mail = false;
            this.guestmsg_contact_check_weixin = false;
            this.guestmsg_contact_check_qq = false;
        }
    }
}
