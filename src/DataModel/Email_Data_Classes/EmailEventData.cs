/*
 * Connects the email list view and the add/edit view to EmailData. Each constructor stores its
 * argument and subscribes only to that view's events: the list view's delete uses _id, and the add
 * view's insert and update use _Email. Each handler creates a fresh EmailData and shows any
 * SqlException in a message box.
 */
using Common.EmailClasses;
using IRepository.EmailRepisotoryClasses;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DataModel.Email_Data_Classes
{
    public class EmailEventData
    {
        IRepisotoryEmailList _view;
        IRepisotoryAddEmail _viewAdd;

        IRepisotoryEmail _EmailRep;

        /// <summary>
        /// Read when the delete event fires, so the caller must set it to the selected row's ID
        /// beforehand.
        /// </summary>
        public Int32 _id { get; set; }
        public EmailClass _Email { get; set; }
        public EmailEventData(IRepisotoryEmailList view,Int32 _id)
        {
            _view = view;
            this._id = _id;
            WireUpViewEvents();
        }

        public EmailEventData(IRepisotoryAddEmail _viewAdd, EmailClass _Email)
        {
            this._viewAdd = _viewAdd;
            this._Email = _Email;
            WireUpViewAddEvents();
        }

        private void WireUpViewEvents()
        {
            _view.DeleteEmailEvent += _view_DeleteEmail;
        }

        private void WireUpViewAddEvents()
        {
            _viewAdd.InsertEmail += _view_InsertEmail;
            _viewAdd.UpdateEmail += _view_UpdateEmail;
        }

        /// <summary>
        /// Only SqlException is caught and shown here.
        /// </summary>
        private async void _view_DeleteEmail(object sender, EventArgs e)
        {
            try
            {
                _EmailRep = new EmailData();
                await _EmailRep.Delete(_id);
            }
            catch(SqlException sqe)
            {
                 MessageBox.Show(sqe.Message,"Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Whether insert or update runs is decided by which event the add view raises, not by the
        /// value of _Email.ID.
        /// </summary>
        private async void _view_InsertEmail(object sender, EventArgs e)
        {
            try
            {
                _EmailRep = new EmailData();
                await _EmailRep.Insert(_Email);
            }
            catch(SqlException sqe)
            {
                MessageBox.Show(sqe.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async void _view_UpdateEmail(object sender, EventArgs e)
        {
            try
            {
                _EmailRep = new EmailData();
                await _EmailRep.Update(_Email);
            }
            catch (SqlException sqe)
            {
                MessageBox.Show(sqe.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
