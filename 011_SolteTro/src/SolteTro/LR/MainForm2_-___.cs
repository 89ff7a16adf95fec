using System.Web;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using AxWMPLib;
using WMPLib;

using mshtml;

using Customs;
using Entities;
using LiveReeption.Voips;
using Devices;
using Microsoft.Reporting.WinForms;
using LiveReeption.UCS;
using System.Data.SQLite;
using LiveReeption.communications;
using Line = LiveReeption.communications.Line;
using LiveReeption.communications.controls;
using LiveReeption.communications.helpers;
using LiveReeption.communications.models;
using OWNVRCLibrary.communications.helpers;

namespace SolteTro.LR 
{
    public partial class MainForm2 : Form
    {
    }
}
