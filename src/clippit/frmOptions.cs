/*
 * Edits four numeric settings that the main form's Configuration stores as strings. ShowOptions
 * copies the current values into text boxes, and each TextChanged handler shades its box salmon
 * while the text is not an integer from 1 to 256. On closing, all four boxes are parsed again, and
 * the first invalid one cancels the close with a message. Otherwise, changed values are written
 * back and the main form's UpdateOptions runs once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace clippit {
    public partial class frmOptions : Form {
        /// <summary>
        /// Assigned in ShowOptions; FormClosing writes settings through it, so ShowOptions must run
        /// before the form closes.
        /// </summary>
        private frmMain formMain;

        public frmOptions() {
            InitializeComponent();
        }

        private void frmOptions_Load(object sender,
                                     System.EventArgs e) {
            // Load fires during the first Show call inside ShowOptions, before formMain is
            // assigned, so this reset does not erase the parent set just after it.
            formMain = null;
        }

        public void ShowOptions(frmMain parent) {
            WindowState = FormWindowState.Normal;
            Show();

            // Replicate info in parent's dialog window
            formMain = parent;
            // Assigning Text raises TextChanged, so each box is validated and coloured as it is
            // filled.
            txtMaxClips.Text = parent.Configuration.Get("maxClips");
            txtMenuClips.Text = parent.Configuration.Get("menuClips");
            txtMenuLen.Text = parent.Configuration.Get("menuLen");
            txtWindowLen.Text = parent.Configuration.Get("windowLen");
        }

        // ========= txtMaxClips / maxClips =========
        private void txtMaxClips_TextChanged(object sender,
                                             EventArgs e) {
            int i;
            try {
                // Any parse failure, such as empty text, letters or a number too large for int,
                // becomes -666, which lies outside 1..256 and so marks the box invalid.
                i = int.Parse(txtMaxClips.Text);
            } catch (Exception) {
                i = -666;
            }

            // Inclusive range matching the check in FormClosing: "256" keeps the normal colour,
            // "257" or "0" turns salmon.
            if (i < 1 || i > 256) {
                txtMaxClips.BackColor = Color.Salmon;
            } else {
                txtMaxClips.BackColor = SystemColors.Window;
            }
        }

        // ========= txtWindowLen / windowLen =========
        private void txtWindowLen_TextChanged(object sender,
                                              EventArgs e) {
            int i;
            try {
                i = int.Parse(txtWindowLen.Text);
            } catch (Exception) {
                i = -666;
            }

            if (i < 1 || i > 256) {
                txtWindowLen.BackColor = Color.Salmon;
            } else {
                txtWindowLen.BackColor = SystemColors.Window;
            }
        }

        // ========= txtMenuLen / menuLen =========
        private void txtMenuLen_TextChanged(object sender,
                                            EventArgs e) {
            int i;
            try {
                i = int.Parse(txtMenuLen.Text);
            } catch (Exception) {
                i = -666;
            }

            if (i < 1 || i > 256) {
                txtMenuLen.BackColor = Color.Salmon;
            } else {
                txtMenuLen.BackColor = SystemColors.Window;
            }
        }

        // ========= txtMenuClips / menuClips =========
        private void txtMenuClips_TextChanged(object sender,
                                              EventArgs e) {
            int i;
            try {
                i = int.Parse(txtMenuClips.Text);
            } catch (Exception) {
                i = -666;
            }

            if (i < 1 || i > 256) {
                txtMenuClips.BackColor = Color.Salmon;
            } else {
                txtMenuClips.BackColor = SystemColors.Window;
            }
        }

        private void frmOptions_FormClosing(object sender,
                                            FormClosingEventArgs e) {
            int maxClips;
            int windowLen;
            int menuLen;
            int menuClips;

            // Same parse-or-sentinel scheme as the TextChanged handlers, so a box shown salmon is
            // also rejected here.
            try {
                maxClips = int.Parse(txtMaxClips.Text);
            } catch (Exception) {
                maxClips = -666;
            }

            try {
                windowLen = int.Parse(txtWindowLen.Text);
            } catch (Exception) {
                windowLen = -666;
            }

            try {
                menuLen = int.Parse(txtMenuLen.Text);
            } catch (Exception) {
                menuLen = -666;
            }

            try {
                menuClips = int.Parse(txtMenuClips.Text);
            } catch (Exception) {
                menuClips = -666;
            }

            // Checks run in this order and return at the first failure, so only one field is
            // reported per close attempt; e.Cancel keeps the dialog open.
            if (maxClips < 1 || maxClips > 256) {
                e.Cancel = true;
                MessageBox.Show("Maximum Clips must be a number from 1 to 256", "clippit Options - ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtMaxClips.Focus();
                txtMaxClips.SelectAll();
                return;
            }

            if (windowLen < 1 || windowLen > 256) {
                e.Cancel = true;
                MessageBox.Show("Maximum Window Text must be a number from 1 to 256", "clippit Options - ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtWindowLen.Focus();
                txtWindowLen.SelectAll();
                return;
            }

            if (menuLen < 1 || menuLen > 256) {
                e.Cancel = true;
                MessageBox.Show("Maximum Menu Text must be a number from 1 to 256", "clippit Options - ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtMenuLen.Focus();
                txtMenuLen.SelectAll();
                return;
            }

            if (menuClips < 1 || menuClips > 256) {
                e.Cancel = true;
                MessageBox.Show("Maximum Menu Clips must be a number from 1 to 256", "clippit Options - ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtMenuClips.Focus();
                txtMenuClips.SelectAll();
                return;
            }

            // OK, everything okay, Close dialog
            string value;
            // Values are compared as strings after a round trip through int, so typing "007" when
            // "7" is stored counts as no change.
            bool changed = false;

            value = maxClips.ToString();
            if (value != formMain.Configuration.Get("maxClips")) {
                formMain.Configuration.Set("maxClips", value);
                changed = true;
            }

            value = windowLen.ToString();
            if (value != formMain.Configuration.Get("windowLen")) {
                formMain.Configuration.Set("windowLen", value);
                changed = true;
            }

            value = menuLen.ToString();
            if (value != formMain.Configuration.Get("menuLen")) {
                formMain.Configuration.Set("menuLen", value);
                changed = true;
            }

            value = menuClips.ToString();
            if (value != formMain.Configuration.Get("menuClips")) {
                formMain.Configuration.Set("menuClips", value);
                changed = true;
            }

            // UpdateOptions runs at most once, however many of the four settings changed, and not
            // at all if none did.
            if (changed) {
                formMain.UpdateOptions();
            }
        }
    }
}
