/*
 * Handles a tab switch, formats grid cells, and sends a record update for this form. Cell
 * formatting compares each cell's value with strings looked up by numeric key and picks a style
 * according to which one matches. It also checks whether a value read from the grid under the
 * key-113122 string equals the key-117446 string. The chosen style is then applied through
 * h6P2NQf49I2vWw5IpxyC. updategongji resets and enables controls, then passes a nine-field string
 * array to us7RKMfndXG7NsMjwq40.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
	public partial class frmMaliciousVisitors : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			vYRB4Af7kvFDRoVTH17J();
			if (FsZbHgf7o6kMLBQRQnjQ())
			{
				// The cast throws InvalidCastException if the value from OrbSc6SPoLs is not a
				// TabPage.
				TabPage currentPage = (TabPage)bMpKXrf4gDCDJHIXCwrs(OrbSc6SPoLs);
				vkFA1xf42S7YP2kfGm7f(FnROPRf7yNHOfnXcvRrL(currentPage), OrbSc6SPoLs);
				VuB5KAf7AK7ay6DxAoV6(FnROPRf7yNHOfnXcvRrL(EtRPF4f4Z6Pj1EDpn19w(a4uSMzfIH1v)), OrbSc6SPoLs);
			}
			dNMSMunEFIQ();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// differs is worked out before the FsZbHgf7o6kMLBQRQnjQ check, and when that call
			// returns false no cell is styled.
			bool differs = !SpgESlfcGrQNJjQcorwt(FFJbKgfNcBNTdboUI3du(fnQUv2fNMrdr1nkNqt69(vhkaYtf7taqgntVeKZC3(HClSMpVIBWI), r8lkXZf4v6VlCUQKplni(e))), A7TxCFf7XbI0yLUMxVHW(25808));
			if (!FsZbHgf7o6kMLBQRQnjQ())
			{
				return;
			}
			if (differs)
			{
				// A second comparison, against key 24460, decides whether FormatFlagCell styles
				// the cell; a true differs makes it skip.
				differs = !SpgESlfcGrQNJjQcorwt(FFJbKgfNcBNTdboUI3du(fnQUv2fNMrdr1nkNqt69(vhkaYtf7taqgntVeKZC3(HClSMpVIBWI), r8lkXZf4v6VlCUQKplni(e))), A7TxCFf7XbI0yLUMxVHW(24460));
				FormatFlagCell(e, differs);
				return;
			}
			// A null or zero-length value keeps the default style.
			if (eZLU1uf4lNv65sJHY6Xd(e) == null || NBYdeLf4RKYJhNJ7RfkR(eZLU1uf4lNv65sJHY6Xd(e).ToString()) <= 0)
			{
				return;
			}
			if (SpgESlfcGrQNJjQcorwt(eZLU1uf4lNv65sJHY6Xd(e).ToString(), A7TxCFf7XbI0yLUMxVHW(16558)))
			{
				// The key-16558 value gets this style first, and the status-based override below
				// runs only when FsZbHgf7o6kMLBQRQnjQ returns false.
				h6P2NQf49I2vWw5IpxyC(e, J10rFqfnzWEX5uVvyjHF());
				if (FsZbHgf7o6kMLBQRQnjQ())
				{
					return;
				}
				// On a status match, the 16558, 65790 and 65796 branches all use the style from
				// fbsNB5f4sVZdQnrXhRku; they differ only in the style used when there is no match.
				if (!IsStatusMatch(sender, e))
				{
					h6P2NQf49I2vWw5IpxyC(e, LcCWB1f4LiZ15rEaa3JT());
				}
				else
				{
					h6P2NQf49I2vWw5IpxyC(e, fbsNB5f4sVZdQnrXhRku());
				}
				return;
			}
			if (SpgESlfcGrQNJjQcorwt(eZLU1uf4lNv65sJHY6Xd(e).ToString(), A7TxCFf7XbI0yLUMxVHW(65790)))
			{
				if (!IsStatusMatch(sender, e))
				{
					h6P2NQf49I2vWw5IpxyC(e, Q7Jdb5f4hXRU8hvK7wZ6());
				}
				else
				{
					h6P2NQf49I2vWw5IpxyC(e, fbsNB5f4sVZdQnrXhRku());
				}
				return;
			}
			if (SpgESlfcGrQNJjQcorwt(eZLU1uf4lNv65sJHY6Xd(e).ToString(), A7TxCFf7XbI0yLUMxVHW(65796)))
			{
				if (!IsStatusMatch(sender, e))
				{
					h6P2NQf49I2vWw5IpxyC(e, LcCWB1f4LiZ15rEaa3JT());
				}
				else
				{
					h6P2NQf49I2vWw5IpxyC(e, fbsNB5f4sVZdQnrXhRku());
				}
				return;
			}
			// differs becomes false when the value equals the key-117468 string; that value and
			// the key-117474 value share the non-match style from Q7Jdb5f4hXRU8hvK7wZ6.
			differs = !SpgESlfcGrQNJjQcorwt(eZLU1uf4lNv65sJHY6Xd(e).ToString(), A7TxCFf7XbI0yLUMxVHW(117468));
			FsZbHgf7o6kMLBQRQnjQ();
			if (vYRB4Af7kvFDRoVTH17J())
			{
				FormatFlagCell(e, differs);
				return;
			}
			if (!differs)
			{
				if (!IsStatusMatch(sender, e))
				{
					h6P2NQf49I2vWw5IpxyC(e, Q7Jdb5f4hXRU8hvK7wZ6());
				}
				else
				{
					h6P2NQf49I2vWw5IpxyC(e, fbsNB5f4sVZdQnrXhRku());
				}
				return;
			}
			if (SpgESlfcGrQNJjQcorwt(eZLU1uf4lNv65sJHY6Xd(e).ToString(), A7TxCFf7XbI0yLUMxVHW(117474)))
			{
				if (!IsStatusMatch(sender, e))
				{
					h6P2NQf49I2vWw5IpxyC(e, Q7Jdb5f4hXRU8hvK7wZ6());
				}
				else
				{
					h6P2NQf49I2vWw5IpxyC(e, fbsNB5f4sVZdQnrXhRku());
				}
			}
		}

		private bool IsStatusMatch(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Returns true only when the value read under key 113122 equals the key-117446 string,
			// the same string FormatFlagCell tests for.
			return WN5nWXf43jsOFYYPCuFb(CuE3fLf4S55O2dBXcVEO(y7lJE4fNn9ZxawNWxegN(jvvyZLfNNpBLqn3hmHtJ(zaLgRsfNOkNIagrvX5e9(sender as DataGridView), b4bxIuf40sPy3JECK0Tk(e))), A7TxCFf7XbI0yLUMxVHW(113122))).Equals(A7TxCFf7XbI0yLUMxVHW(117446));
		}

		/// <summary>
		/// If skip is true or the value is empty, the cell is left unchanged; only the key-117446
		/// value gets the style from O785k8f4wO87rEUJTdAD.
		/// </summary>
		private void FormatFlagCell(DataGridViewCellFormattingEventArgs e, bool skip)
		{
			if (skip)
			{
				return;
			}
			if (eZLU1uf4lNv65sJHY6Xd(e) == null || NBYdeLf4RKYJhNJ7RfkR(eZLU1uf4lNv65sJHY6Xd(e).ToString()) <= 0)
			{
				return;
			}
			if (SpgESlfcGrQNJjQcorwt(eZLU1uf4lNv65sJHY6Xd(e).ToString(), A7TxCFf7XbI0yLUMxVHW(117446)))
			{
				h6P2NQf49I2vWw5IpxyC(e, O785k8f4wO87rEUJTdAD());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void updategongji(string cid, string ip, string tishi, string url, string Kind, string id)
		{
			// MSfSMvqm8Mb is set with 0 before the conditional enabling below.
			JHss1sfn7uyr4HbNJgZQ(MSfSMvqm8Mb, 0);
			if (FsZbHgf7o6kMLBQRQnjQ())
			{
				gsso4IfcYR2dO2AnYjAk(MSfSMvqm8Mb, true);
				JrOu6afNUZ6D9M4ZxyPO(gvPScgleAUx, true);
				YuRiw2fNm6xiqo8vIjd7(UpFSMfy6wVY, qGjom9f4eLr2OMyy30Ic());
				dl5ScuVCVHU = (string)A7TxCFf7XbI0yLUMxVHW(114592);
				if (FsZbHgf7o6kMLBQRQnjQ())
				{
					vTsKAgfNo6Pt9AmlJfvB(this, true);
				}
			}
			// The array does not follow the parameter order: Kind comes before tishi, and the two
			// values taken from TUZ1PBfcLkdSg6fWRstD sit second and eighth.
			us7RKMfndXG7NsMjwq40(NCYSccpugSs, new string[9]
			{
				PublicData.siteid,
				(string)QlEQQjfcFhpJyOOsFE7r(TUZ1PBfcLkdSg6fWRstD()),
				cid,
				ip,
				Kind,
				tishi,
				url,
				(string)SYVjLBfcrSmtqunpd68p(TUZ1PBfcLkdSg6fWRstD()),
				id
			});
		}
	}
}
