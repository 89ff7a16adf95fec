using System.Windows.Forms;
using System.Net.Sockets;
using System.Web;
using Microsoft.Win32;
using System.Runtime.Serialization.Formatters.Soap;
using Net.Sf.Jazzlib;
using SolteTro.LR.Dialog;
using Meeting_lib.Network;
using Meeting_lib.Extend;
using C1.Win.C1FlexGrid;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Newtonsoft.Json;
namespace SolteTro.LR
{
    public partial class MainForm2 : System.Windows.Forms.Form
    {
    }
}
