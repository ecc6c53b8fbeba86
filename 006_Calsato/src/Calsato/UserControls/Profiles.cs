/*
 * A user control with a single button that adds a new default Profile to the shared Globals
 * instance; any failure is logged through LogController and shown in an error box.
 */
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

        /// <summary>
        /// Wired to button1's Click in InitializeComponent. The control keeps no state of its own.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Adds a new default Profile; a throw from AddProfile is caught here, logged and
                // shown.
                Globals.Instance.AddProfile(new Profile());
            }
            catch (Exception ex)
            {
                var msg = "Profilen kunde inte läggas till: " + ex.Message;
                LogController.Instance.ItemError(msg, ex);
                MessageBox.Show(msg, "Fel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
