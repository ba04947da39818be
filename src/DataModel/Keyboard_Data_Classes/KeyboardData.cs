/*
 * Shows on-screen keyboard forms as modal dialogs and returns what the user entered as a
 * dictionary keyed by a bool flag. KeyboardNew and NumericKeyboard first read the ActiveKeyboard
 * setting through ReadWriteData and, when it is off, return a single false entry without showing
 * anything; NumericKeyboardSizes and NumericKeyboardDis show the numeric pad every time. An
 * exception from a form is shown in an error message box, and the method then returns whatever
 * dictionary it holds at that point.
 */
using DataModel.DialogBoxes_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using System;
using System.Collections.Generic;
using System.Windows;

namespace DataModel.Keyboard_Data_Classes
{
    public static class KeyboardData
    {
        /// <summary>
        /// With the keyboard off this returns { false: "" }. With it on, it returns { Send: SendText }
        /// as the form leaves them (empty if the form threw).
        /// </summary>
        public static Dictionary<bool, string> KeyboardNew(string text)
        {
            ReadWriteData readWriteData = new ReadWriteData();
            Dictionary<bool, string> dictionary = new Dictionary<bool, string>();


            if (readWriteData.ReadBool("ActiveKeyboard"))
            {
                try
                {
                    // Send and SendText are read inside the using block, after ShowDialog returns
                    // and before the form is disposed.
                    using (Form_Keyboard frmNew = new Form_Keyboard())
                    {
                        frmNew.KeyText = text;
                        frmNew.ShowDialog();
                        // A single Add into a fresh dictionary, so no duplicate-key exception can
                        // arise here.
                        dictionary.Add(frmNew.Send, frmNew.SendText);
                    }
                }
                catch (Exception ex)
                {
                    // After the message box the still empty dictionary is returned, so callers
                    // must not assume an entry exists.
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                return dictionary;
            }
            else
            {
                dictionary.Add(false, string.Empty);
                return dictionary;
            }


           
        }

        public static Dictionary<bool, double> NumericKeyboard(string text, System.Windows.Forms.Form _ParentForm)
        {
            ReadWriteData readWriteData = new ReadWriteData();
            Dictionary<bool, double> dictionary = new Dictionary<bool, double>();
            if (readWriteData.ReadBool("ActiveKeyboard"))
            {
                try
                {
                    using (Form_NoKeyboard frmNew = new Form_NoKeyboard())
                    {
                        frmNew.KeyText = text;
                        // Passing _ParentForm makes it the owner of the modal dialog.
                        frmNew.ShowDialog(_ParentForm);

                        // The local dictionary is replaced by the form's own _ReturnDit, so the
                        // caller receives that instance rather than the empty one made above; if
                        // ShowDialog throws, the empty one is returned.
                        dictionary = frmNew._ReturnDit;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                return dictionary;
            }
            else
            {
                // With the keyboard off the caller gets { false: 0.0 }.
                dictionary.Add(false, 0.0);
                return dictionary;
            }

        }
        public static Dictionary<bool, double> NumericKeyboardSizes(string text, System.Windows.Forms.Form _ParentForm)
        {
            ReadWriteData readWriteData = new ReadWriteData();
            Dictionary<bool, double> dictionary = new Dictionary<bool, double>();
                try
                {
                    // Unlike NumericKeyboard, no ActiveKeyboard check is made, so the pad is shown
                    // every time.
                    using (Form_NoKeyboard frmNew = new Form_NoKeyboard())
                    {
                        frmNew.KeyText = text;
                        frmNew.ShowDialog(_ParentForm);

                        dictionary = frmNew._ReturnDit;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                return dictionary;
        }
        public static Dictionary<bool, double> NumericKeyboardDis(string text, System.Windows.Forms.Form _ParentForm)
        {
            ReadWriteData readWriteData = new ReadWriteData();
            Dictionary<bool, double> dictionary = new Dictionary<bool, double>();
            try
            {
                using (Form_NoKeyboard frmNew = new Form_NoKeyboard())
                {
                    frmNew.KeyText = text;
                    frmNew.ShowDialog(_ParentForm);

                    dictionary = frmNew._ReturnDit;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return dictionary;
        }

    }
}
