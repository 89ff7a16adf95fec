// The city relocation page of the IP manager (IPManagerFrm's second tab), which no file holds, written from its callers:
// the site's city relocations (PublicData.DSCityRelocation, sent at sign-in) in a grid that LoadSetting fills and
// CanEdit opens for editing; OnLoadComplete tells the window the page is loaded.
using System;
using System.Windows.Forms;

namespace SolteTro.LR.ParametersSetting
{
    public class CityRelocation : UserControl
    {
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public event EventHandler OnLoadComplete;

        public CityRelocation() { Controls.Add(grid); }

        public bool LoadComplete { get; private set; }

        public bool CanEdit
        {
            get => !grid.ReadOnly;
            set { grid.ReadOnly = !value; grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = value; }
        }

        public void LoadSetting()
        {
            grid.DataSource = PublicData.Instance.DSCityRelocation.CityRelocation;
            LoadComplete = true;
            OnLoadComplete?.Invoke(this, EventArgs.Empty);
        }
    }
}
