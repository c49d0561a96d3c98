/*
 * Dialog for editing a calendar's read and write security levels and its cloud mapping flag. The
 * caller fills both dropdowns with SetSecurity, shows the form, then passes a calendar to
 * UpdateData to copy the choices into it. The properties read and write the controls directly, so
 * the form keeps no separate copy of the values.
 */
using System;
using RainbowData;
using System.Windows.Forms;

namespace SeldeVia
{			
    internal sealed partial class CalendarEditForm : Form
		{ 
			
			
			
		/// <summary>
		/// Category for the members below, which Browsable(false) also hides from the property
		/// browser.
		/// </summary>
		private const string PropertyCategory = "Misc" ;
		
		public CalendarEditForm()
		{
			InitializeComponent();
		}
		
		[System.ComponentModel.Category(PropertyCategory), System.ComponentModel.Browsable(false)]
		public void SetSecurity(string[] desc, int level)
		{
			// Read and Write dropdown contains the possible security levels
            Functions.SetSecurityLevels(desc, cbxReadSecLevel, level, Strings.NoChangeSecLevel);
            // Both dropdowns get the same list and the same starting level.
            Functions.SetSecurityLevels(desc, cbxWriteSecLevel, level, Strings.NoChangeSecLevel);
		}
		
		[System.ComponentModel.Browsable(false), System.ComponentModel.Category(PropertyCategory)]
		public int SecurityLevelRead
		{
			get
			{
				return Functions.GetSecurityLevel(cbxReadSecLevel);
			}
			set
			{
                Functions.SetSecurityLevel(value, cbxReadSecLevel);
			}
		}
		
		[System.ComponentModel.Browsable(false), System.ComponentModel.Category(PropertyCategory)]
		public int SecurityLevelWrite
		{
			get
			{
                return Functions.GetSecurityLevel(cbxWriteSecLevel);
			}
			set
			{
                Functions.SetSecurityLevel(value, cbxWriteSecLevel);
			}
		}		
		
		[System.ComponentModel.Browsable(false), System.ComponentModel.Category(PropertyCategory)]
		public bool MappingCloud
		{
			get
			{
				return chkCloud.Checked;
			}
			set
			{
				chkCloud.Checked = value;
			}
		}
		
		
		// copy the values chosen in the dialog into the given calendar
		[System.ComponentModel.Browsable(false), System.ComponentModel.Category(PropertyCategory)]
		public void UpdateData(CalendarData.Calendar cal)
		{				
			var level = SecurityLevelRead;
		    // A negative level is not written, so the calendar keeps its current read level.
		    if (level >= 0)
		    {
		        cal.SecurityLevelRead = level;
		    }
			level = SecurityLevelWrite;
            if (level >= 0)
            {
                cal.SecurityLevelWrite = level;
            }	
			// The cloud flag is copied every time.
			cal.MappingCloud = MappingCloud;
		}
		
		#region Event Handling Codes
		private void chkCloud_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void CalendarEditForm_Load(object sender, System.EventArgs e)
		{

		}
		#endregion
	}
}
