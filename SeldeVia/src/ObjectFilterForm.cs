namespace SeldeVia
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The searchbox form.
    /// </summary>
    public partial class ObjectFilterForm : Form
    {
        /// <summary>
        /// The dialog's category.
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectFilterForm"/> class.
        /// </summary>
        public ObjectFilterForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the pattern.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public string Pattern
        {
            // Trimmed on read, so whitespace-only input gives an empty pattern; the setter stores
            // the text unchanged.
            get { return this.tbPattern.Text.Trim(); }
            set { this.tbPattern.Text = value; }
        }

        /// <summary>
        /// Gets or sets the reference control.
        /// </summary>
        public Control ReferenceControl
        {
            private get;
            set;
        }

        /// <summary>
        /// Handles the <see cref="Form.Load"/> event.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event args.</param>
        private void ObjectFilterForm_Load(object sender, EventArgs e)
        {
            // With no reference control the form keeps the caller's Location, since StartPosition
            // is Manual.
            var control = this.ReferenceControl;
            if (control != null)
            {
                var location = control.PointToScreen(Point.Empty);
                // Puts the form's bottom edge on the control's top, e.g. control at screen Y 400
                // and form height 100 give Y 300.
                var newLocationY = location.Y - this.Height;
                // Without enough room above, the form is pinned to screen Y 0 and overlaps the
                // control.
                if (newLocationY < 0)
                {
                    newLocationY = 0;
                }

                this.Location = new Point(location.X, newLocationY);
            }
        }

        /// <summary>
        /// Disposes unmanaged resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> if disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
