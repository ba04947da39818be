/*
 * Records a customer payment when the view raises Save, provided CustomerPaid.IsValid holds. The
 * handler loads the customer by ID. For payment ID 3 it converts the customer's points into a
 * money amount capped at the paid sum, stopping early if no customer is found, points are inactive
 * or the balance is not positive. It then copies the payment ID into the SplitPayment, passes
 * everything to OrderData.CustomerCredit and sets Send. Any exception ends the handler without a
 * message.
 */
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using Common.CustomerClasses;
using Common.OrderClasses;
using Common.SettingClasses;
using DataModel.Order_Data_Classes;
using DataModel.PrintingModel_Classes;
using IRepository.CustomerRepisotoryClasses;
using IRepository.OrderRepisotoryClasses;
using IRepository.SettingsRepistoryClasses.PrintRepisotoryClasses;
using IRepository.SettingsRepistoryClasses.SQLRepisotoryClasses;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using System;
using System.Collections.Generic;

namespace DataModel.Customer_Data_Classes
{
    public class CustomerPaidEvent
    {
        private readonly IRepisotoryCustomerPaid _view;
        private IRepisotoryOrder _RepOrder;
        private IRepisotoryCustomer _RepCustomer;
        private IReadWriteRepisotory _TextFiles;
        public CustomerPaid _CustomerPaid { get; set; }
        public SplitPayment _SplitPay { get; set; }
        public List<Customer> _Customer { get; set; }
        public int UserID { get; set; }
        public bool Send { get; set; }
        public CustomerPaidEvent(IRepisotoryCustomerPaid view, CustomerPaid _CustomerPaid, SplitPayment _SplitPay)
        {
            _view = view;
            this._CustomerPaid = _CustomerPaid;
            this._SplitPay = _SplitPay;
            WireUpViewEvents();

        }
        private void WireUpViewEvents()
        {

            _view.Save += _view_Save;
     

        }

        public void RemoveEvents()
        {

            _view.Save -= _view_Save;
          

        }
        /// <summary>
        /// Money value of the customer's points; assigned only on the payment ID 3 path.
        /// </summary>
        public double conPoints { get; set; }

        private async void _view_Save(object sender, EventArgs e)
        {
            try
            {

                if (_CustomerPaid.IsValid)
                {
                    _TextFiles = new ReadWriteData();
                    _RepCustomer = new CustomerData();
                    // Returned as a list, and its first element is treated as the customer.
                    _Customer = await _RepCustomer.GetAllCustomerbyID(_CustomerPaid.CustomerID);

                    if (_CustomerPaid.PaymentID == 3)
                    {


                        if (_Customer.Count > 0)
                        {
                            if (!_Customer[0].ActivePoints)
                                return;
                            if (_Customer[0].Points <= 0)
                                return;
                            // For example, 500 points with a stored PoundInPoints of 100 gives
                            // 5.0, and a Paid of 3 caps it at 3.
                            conPoints = _Customer[0].Points / _TextFiles.ReadDouble("PoundInPoints");
                            {
                                if (conPoints >= _CustomerPaid.Paid)
                                    conPoints = _CustomerPaid.Paid;
                            }
                        }
                        else
                        {
                            return;
                        }

                    }

                    _RepOrder = new OrderData();

                    // Keeps the split payment's ID in step with the payment being saved.
                    _SplitPay.PaymentID = _CustomerPaid.PaymentID;
                    await _RepOrder.CustomerCredit(_CustomerPaid, _SplitPay, conPoints,_Customer[0]);
                    // Set only after CustomerCredit completes without throwing.
                    Send = true;


                }
            }
            catch { }

        }



    }
}
