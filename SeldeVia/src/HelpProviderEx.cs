namespace SeldeVia
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime;
	using System.Windows.Forms;

	/// <summary>
	/// Extends the standard help provider (HelpProviderEx) by keeping its own
	/// per-control help strings, keywords, navigators and show flags, and by
	/// showing the help of the help namespace with a given navigator.
	/// </summary>
	public sealed class HelpProviderEx : HelpProvider
	{
		/// <summary>
		/// Kept in its own field; the getter and setter do not use the base property's storage.
		/// </summary>
		private string _helpNamespace;

		[Localizable(true)]
		[Editor("System.Windows.Forms.Design.HelpNamespaceEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue(null)]
		public override string HelpNamespace{
			[TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
			get
			{
				return _helpNamespace;
			}
			[TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
			set
			{
				_helpNamespace = value;
			}
		}
		/// <summary>
		/// Per-control settings keyed by the control instance; a control with no entry falls back
		/// to the defaults in the getters.
		/// </summary>
		readonly System.Collections.Hashtable _helpStrings = new System.Collections.Hashtable();
		readonly System.Collections.Hashtable _showHelp = new System.Collections.Hashtable();
		/// <summary>
		/// Records which controls already have the two handlers hooked, so repeated setter calls
		/// never subscribe twice.
		/// </summary>
		readonly System.Collections.Hashtable _boundControls = new System.Collections.Hashtable();
		readonly System.Collections.Hashtable _keywords = new System.Collections.Hashtable();
		readonly System.Collections.Hashtable _navigators = new System.Collections.Hashtable();

		#region Public methods
		// Overrides of the public functions.
		[DefaultValue(null), Localizable(true)]
		public override string GetHelpKeyword(System.Windows.Forms.Control ctl)
		{
			if(_keywords.Count==0) return string.Empty ;

			// A missing key yields null, which Convert.ToString turns into an empty string.
			return Convert.ToString(_keywords[ctl]);
		}
		
		[Localizable(true), DefaultValue(HelpNavigator.TopicId)]
		public override HelpNavigator GetHelpNavigator(Control ctl) {
			object o = (_navigators.Count > 0? _navigators[ctl]: null);
			if (!object.ReferenceEquals(o, null)) {
				return (HelpNavigator)o;
			}
			// Default when no navigator was set for the control.
			return HelpNavigator.TopicId;
		}

		[DefaultValue(null), Localizable(true)]
		public override string GetHelpString(System.Windows.Forms.Control ctl)
		{
			if(_helpStrings.Count==0) return string.Empty ;

			return Convert.ToString(_helpStrings[ctl]);
		}
		
		[Localizable(true)]
		public override bool GetShowHelp(Control ctl) {
			object o = (_showHelp.Count > 0? _showHelp[ctl]: null);
			// No entry means help is off for the control.
			return !object.ReferenceEquals(o, null) && Convert.ToBoolean(o);
		}
		
		public override void SetHelpString(System.Windows.Forms.Control ctl, string helpString)
		{
			// don't take action if design mode.
			if(!DesignMode)
			{
				_helpStrings[ctl]=helpString;

				// An empty string does not switch help off; the show flag keeps its earlier value.
				if (!string.IsNullOrEmpty(helpString)) {
					// mimic behaviour of .Net 2.0 HelpProvider: setting
					// help string means that we want to show help
					SetShowHelp(ctl, true);
				}

				// hook up or remove the event handler depending on the
				// the corresponding properties.
				UpdateEventBinding(ctl);
			}
		}
		
		public override void SetHelpKeyword(System.Windows.Forms.Control ctl, string keyword)
		{
			// don't take action if design mode.
			if(!DesignMode)
			{
				_keywords[ctl]=keyword;

				if (!string.IsNullOrEmpty(keyword)) {
					// mimic behaviour of .Net 2.0 HelpProvider: setting
					// help keyword means that we want to show help
					SetShowHelp(ctl, true);
				}

				// hook up or remove the event handler depending on the
				// the corresponding properties.
				UpdateEventBinding(ctl);
			}
		}
		
		public override void SetHelpNavigator(Control ctl, HelpNavigator navigator) {
			// don't take action if design mode.
			if(!DesignMode)
			{
				// Any navigator, including the default TopicId, switches help on.
				_navigators[ctl] = navigator;
				
				// mimic behaviour of .Net 2.0 HelpProvider: setting
				// help navigator means that we want to show help
				SetShowHelp(ctl, true);

				// hook up or remove the event handler depending on the
				// the corresponding properties.
				UpdateEventBinding(ctl);
			}
		}

		public override void SetShowHelp(Control ctl, bool value) {
			// don't take action if design mode.
			if(!DesignMode)
			{
				_showHelp[ctl] = value;

				// hook up or remove the event handler depending on the
				// the corresponding properties.
				UpdateEventBinding(ctl);
			}
		}
		
		public override void ResetShowHelp(Control ctl) {
			// don't take action if design mode.
			if(!DesignMode)
			{
				// Handlers stay hooked here; OnControlHelp then returns early because GetShowHelp
				// reads false.
				_showHelp.Remove(ctl);
			}
		}

		public override string ToString()
		{
			return base.ToString() + ", HelpNamespace: " + HelpNamespace;
		}

		public void ShowHelp(HelpNavigator nav)
		{
			Form form = new Form();
			Help.ShowHelp(form, HelpNamespace, nav);
		}

		public void SetTopicId(Control ctl, string keyword)
		{
			// Both calls turn help on, so the control is bound once with the keyword used as topic
			// id.
			this.SetHelpKeyword(ctl, keyword);
			this.SetHelpNavigator(ctl, HelpNavigator.TopicId);
		}
		#endregion

		#region Private event handlers
		/// <summary>
		/// Tries, in order: a popup when a mouse button is down and a help string exists, the
		/// namespace with keyword, the namespace with navigator only, then a popup with the help
		/// string.
		/// </summary>
		void OnControlHelp(object sender, HelpEventArgs hevent) {
			Control ctl = (Control)sender;
			string helpString = GetHelpString(ctl);
			string keyword = GetHelpKeyword(ctl);
			HelpNavigator navigator = GetHelpNavigator(ctl);
			bool show = GetShowHelp(ctl);
			if (!show) return;

			Form form = new Form();
			if (Control.MouseButtons != MouseButtons.None && !string.IsNullOrEmpty(helpString)) {
				Help.ShowPopup(form, helpString, hevent.MousePos);
				hevent.Handled = true;
			}
			if ((!hevent.Handled) && (_helpNamespace != null))
			{
				if (!string.IsNullOrEmpty(keyword))
				{
					Help.ShowHelp(form, _helpNamespace, navigator, keyword);
					hevent.Handled = true;
				}
				if (!hevent.Handled)
				{
					Help.ShowHelp(form, _helpNamespace, navigator);
					hevent.Handled = true;
				}
			}
			if (!hevent.Handled)
			{
				if (!string.IsNullOrEmpty(helpString))
				{
					Help.ShowPopup(form, helpString, hevent.MousePos);
					hevent.Handled = true;
				}
			}
			if (hevent.Handled) return;
			if(_helpNamespace != null) {
				Help.ShowHelp(form, _helpNamespace);
				hevent.Handled = true;
			}
		}
		
		void OnQueryAccessibilityHelp(object sender, QueryAccessibilityHelpEventArgs e) 
		{
			Control ctl = (Control)sender;
			if (ctl != null)
			{

				e.HelpString = GetHelpString(ctl);
				e.HelpKeyword = GetHelpKeyword(ctl);
				e.HelpNamespace = this.HelpNamespace;
			}
		}
			
		#endregion
		// toggles the eventhandler on the control; if showHelp==true,
		// then eventhandler added and hooked up, else removed.
		void UpdateEventBinding(System.Windows.Forms.Control ctl)
		{
			if(GetShowHelp(ctl))
			{
				if(!_boundControls.ContainsKey(ctl))
				{
					ctl.HelpRequested += new System.Windows.Forms.HelpEventHandler(OnControlHelp);
					ctl.QueryAccessibilityHelp += new QueryAccessibilityHelpEventHandler(OnQueryAccessibilityHelp);
					_boundControls[ctl] = ctl;
				}
			}else
			{
				if(_boundControls.ContainsKey(ctl))
				{
					// A new delegate over the same target and method compares equal, so this
					// removes the one added above.
					ctl.HelpRequested -= new System.Windows.Forms.HelpEventHandler(OnControlHelp);
					ctl.QueryAccessibilityHelp -= new QueryAccessibilityHelpEventHandler(OnQueryAccessibilityHelp);
					_boundControls.Remove(ctl);
				}
			}
		}
	}
}
