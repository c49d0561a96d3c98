/*
 * Lets the user edit a scheduler week's read and write security levels and its cloud mapping flag.
 * The two security combo boxes and the checkbox are reached only through the SetSecurity method
 * and the level and MappingCloud properties. A caller fills the combos with SetSecurity, may
 * preset the properties, shows the dialog, and then calls UpdateData to copy the choices into a
 * Week object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RainbowData;

namespace SeldeVia
{
    internal partial class SchedulerEditForm : Form
    {
        private const string PropertyCategory = "Misc";

        public SchedulerEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both combos get the same descriptions and starting level, so read and write begin equal.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public void SetSecurity(string[] desc, int level)
        {
            Functions.SetSecurityLevels(desc, this.cbxReadSecLevel, level, Strings.NoChangeSecLevel);
            Functions.SetSecurityLevels(desc, this.cbxWriteSecLevel, level, Strings.NoChangeSecLevel);
        }

        [Category(PropertyCategory), Browsable(false)]
        public int SecurityLevelRead
        {
            get { return Functions.GetSecurityLevel(this.cbxReadSecLevel); }
            set { Functions.SetSecurityLevel(value, this.cbxReadSecLevel); }
        }

        [Category(PropertyCategory), Browsable(false)]
        public int SecurityLevelWrite
        {
            get { return Functions.GetSecurityLevel(this.cbxWriteSecLevel); }
            set { Functions.SetSecurityLevel(value, this.cbxWriteSecLevel); }
        }

        [Category(PropertyCategory), Browsable(false)]
        public bool MappingCloud
        {
            get { return this.chkCloud.Checked; }
            set { this.chkCloud.Checked = value; }
        }

        /// <summary>
        /// A negative read or write level is skipped and leaves that value in sched unchanged,
        /// while MappingCloud is always overwritten.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public void UpdateData(RainbowData.Scheduler.Week sched)
        {
            int sec = this.SecurityLevelRead;
            if (sec >= 0)
                sched.SecurityLevelRead = sec;

            sec = this.SecurityLevelWrite;
            if (sec >= 0)
                sched.SecurityLevelWrite = sec;

            sched.MappingCloud = this.MappingCloud;
        }

        private void chkCloud_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void SchedulerEditForm_Load(object sender, EventArgs e)
        {

        }
    }
}
