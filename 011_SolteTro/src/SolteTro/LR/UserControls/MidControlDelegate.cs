using System.Windows.Forms;

namespace SolteTro.LR.UserControls
{
	/// <summary>
	///     点击通道列表项代理
	/// </summary>
	/// <param name="status">状态</param>
	public delegate void ClickImage(object sender, System.EventArgs e, string status);

	/// <summary>
	///     当前选项卡的代理
	/// </summary>
	public delegate void TabSelected(int index);

	/// <summary>
	/// Handlers get the LinkLabel and Label to update directly.
	/// </summary>
	public delegate void RenovateQRCode(LinkLabel lbtn, Label lbl);
}
