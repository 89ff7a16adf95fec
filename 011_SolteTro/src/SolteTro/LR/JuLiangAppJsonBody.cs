/*
 * Holds one deserialized JSON body that pairs a user record with a received message, exposed
 * through plain get/set properties.
 */
namespace SolteTro.LR
{
	public class JuLiangAppJsonBody
	{
		public JuLiangAppUserInfo user
		{
			get
			{
				return this.juliangappUser;
			}
			set
			{
				this.juliangappUser = value;
			}
		}

		public JuLiangAppReceivedMessage msg
		{
			get
			{
				return this.juliangappMsg;
			}
			set
			{
				this.juliangappMsg = value;
			}
		}

		private JuLiangAppUserInfo juliangappUser;

		private JuLiangAppReceivedMessage juliangappMsg;
	}
}
