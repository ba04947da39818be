// Stand-in for the commercial DevExpress editors (not served here): the CheckEdit toggle the point-of-sale dialogs use, on a WinForms CheckBox.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A check box whose value is also reachable as EditValue, so it can be bound by that name.
    /// </summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }

        [Bindable(true)]
        public object EditValue
        {
            get { return Checked; }
            set { Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        }

        public event EventHandler EditValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>
    /// The editor's settings; they reach the check box when initialisation ends.
    /// </summary>
    public class RepositoryItemCheckEdit : ISupportInitialize
    {
        private readonly CheckEdit owner;

        public RepositoryItemCheckEdit(CheckEdit owner)
        {
            this.owner = owner;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public CheckEditImageOptions ImageOptions { get; } = new CheckEditImageOptions();
        public HorzAlignment GlyphAlignment { get; set; }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (Appearance.Options.UseFont && Appearance.Font != null)
            {
                owner.Font = Appearance.Font;
            }
        }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }

    public class CheckEditImageOptions
    {
        public SvgImage SvgImageChecked { get; set; }
        public SvgImage SvgImageUnchecked { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum CheckBoxStyle
    {
        Default,
        SvgToggle1
    }
}

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// An SVG glyph; the stand-in draws none, so the type only has to exist for the designer's casts.
    /// </summary>
    public class SvgImage
    {
    }
}
