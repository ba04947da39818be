// Stand-in for the commercial DevExpress editors (not served here): the LookUpEdit drop-down the add-product dialog uses, on a WinForms ComboBox.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A drop-down list whose selected value is also reachable as EditValue, so it can be bound by
    /// that name.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemLookUpEdit(this);
        }

        public RepositoryItemLookUpEdit Properties { get; }

        [Bindable(true)]
        public object EditValue
        {
            get { return SelectedValue; }
            set { SelectedValue = value; }
        }

        public event EventHandler EditValueChanged;

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            base.OnSelectedValueChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The drop-down's settings, handed straight to the combo box.
    /// </summary>
    public class RepositoryItemLookUpEdit : ISupportInitialize
    {
        private readonly LookUpEdit owner;

        public RepositoryItemLookUpEdit(LookUpEdit owner)
        {
            this.owner = owner;
        }

        public object DataSource
        {
            get { return owner.DataSource; }
            set { owner.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return owner.DisplayMember; }
            set { owner.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return owner.ValueMember; }
            set { owner.ValueMember = value; }
        }

        /// <summary>
        /// The text shown while nothing is chosen; a drop-down list shows none, so it is only kept.
        /// </summary>
        public string NullText { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
