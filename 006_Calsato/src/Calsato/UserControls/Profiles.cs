using BELNOLIO.Logging;
using Calsato.DataTypes;
using System;
using System.Windows.Forms;

namespace Calsato.UserControls
{
    public partial class Profiles : UserControl
    {
        public Profiles()
        {
            InitializeComponent();
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Adds a new default Profile; a throw from AddProfile is caught here and nothing
                // is shown or logged.
                Globals.Instance.AddProfile(new Profile());
            }
            catch (Exception)
            {
            }
        }

    }
}
