using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Security.Principal;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Data.SqlClient;
using Microsoft.Win32;
using SolteTro.LR.Util;
using System.Drawing.Drawing2D;

namespace SolteTro.LR.Dialog
{
    public partial class Login : Form
    {
    }
}
