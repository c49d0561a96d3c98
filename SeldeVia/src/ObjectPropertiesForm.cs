namespace SeldeVia
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using RainbowData;
    using RainbowData.Objects;
    using System.Globalization;

    /// <summary>
    /// The completed form for showing member properties of an object.
    /// </summary>
    internal partial class ObjectPropertiesForm : Form
    {
        /// <summary>
        /// The dialog's category.
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertiesForm"/> class.
        /// </summary>
        public ObjectPropertiesForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the (incomplete) member description.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public MemberDescription MemberTypeDescription { private get; set; }

        /// <summary>
        /// Gets or sets the member instance data for which the properties must be shown.
        /// </summary>
        [Category(PropertyCategory), Browsable(false)]
        public MemberInstanceData MemberInstanceData { private get; set; }

        /// <summary>
        /// Both MemberTypeDescription and MemberInstanceData must be set before the form is shown;
        /// neither is checked for null here.
        /// </summary>
        private void ObjectPropertiesDialog_Load(object sender, EventArgs e)
        {
            // The designer title is "Properties of {0}", so the member name fills the placeholder.
            this.Text = string.Format(this.Text, this.MemberTypeDescription.Name);

            // Pads to at least four hex digits, e.g. member ID 26 gives "0x001A".
            this.tbMemId.Text = string.Format("0x{0:X04}", this.MemberInstanceData.ObjectId.MemberId);

            // CovType indexes this four-item list; a value outside 0 to 3 throws.
            this.tbCovType.Text = "Value,Force,No,Value2".Split(',')[(int)this.MemberTypeDescription.CovType];
            // Only the low byte of DataType picks the name, so 0x0105 selects entry 5.
            this.tbType.Text = Strings.ListTypes.Split(',')[(int)(MDT_DATATYPES)(this.MemberTypeDescription.DataType & 0xFF)];

            var data = this.MemberInstanceData;
            object value = data.Value;
            if (value != null)
            {
                var dimension = data.EnumText;
                string valueString;
                if (MemberInstanceData.GetEnumType(data.EnumType) == EnumType.LookUpTable)
                {
                    // A bool is mapped to 1 or 0 before the lookup.
                    var intValue = Convert.ToInt32(value is bool ? value.Equals(true) ? 1 : 0 : value);
                    valueString = Functions.GetEnumItem(dimension, intValue);
                    // EnumText served as the lookup table here, not as a unit, so no dimension is
                    // shown.
                    dimension = string.Empty;
                }
                else
                {
                    valueString = value.ToString();
                }

                this.tbValue.Text = valueString;
                this.tbDim.Text = dimension;
            }

            // Invariant culture keeps the limit format independent of the user's locale.
            this.tbLow.Text = data.LowLimit.ToString(CultureInfo.InvariantCulture);
            this.tbHigh.Text = data.HighLimit.ToString(CultureInfo.InvariantCulture);
            this.tbValueText.Text = data.PropertyText();

            this.tbValue.SelectAll();
            this.ActiveControl = this.tbValue;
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
