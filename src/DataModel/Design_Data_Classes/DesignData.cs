/*
 * Applies fixed visual settings to a DataGridView passed in by the caller. Each method is a preset
 * for one kind of grid and changes only the grid it is given. All presets share the selection
 * colours, white background and custom header colours. They differ in selection mode, row and
 * header heights, and whether row headers show. No state is kept between calls, so a preset can be
 * reapplied or swapped for another at any time.
 */
using Common.ThemesClasses;
using IRepository.DesignRepisotoryClasses;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataModel.Design_Data_Classes
{
    public class DesignData: IRepisotoryTheames
    {
        /// <summary>
        /// General preset: full-row selection, 35-pixel rows, 30-pixel headers, and row headers
        /// shown.
        /// </summary>
        public void SetGridDesign(DataGridView _dgv)
        {
            _dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;

            _dgv.DefaultCellStyle.SelectionBackColor = Color.RoyalBlue;
            _dgv.DefaultCellStyle.SelectionForeColor = Color.White;
            _dgv.BackgroundColor = Color.White;

            _dgv.RowHeadersVisible = true;
            _dgv.AllowUserToResizeRows = false;

            // Visual styles must be off for the header BackColor and ForeColor below to take
            // effect; while they are on, the system theme draws the headers.
            _dgv.EnableHeadersVisualStyles = false;
            _dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            _dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(24, 65, 95);
            _dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            _dgv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            // With FullRowSelect, a click highlights the whole row in the RoyalBlue selection
            // colour set above.
            _dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            // RowTemplate shapes only rows created afterwards, so rows already in the grid keep
            // their height; call this before filling the grid.
            _dgv.RowTemplate.Height = 35;
            _dgv.ColumnHeadersHeight = 30;
            // DisableResizing stops the user from dragging the header away from the 30-pixel
            // height just set.
            _dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _dgv.AllowUserToOrderColumns = true;
        }

        /// <summary>
        /// Same as SetGridDesign except that single cells are selected instead of whole rows.
        /// </summary>
        public void SetGridDesignStock(DataGridView _dgv)
        {
            _dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            _dgv.DefaultCellStyle.SelectionBackColor = Color.RoyalBlue;
            _dgv.DefaultCellStyle.SelectionForeColor = Color.White;
            _dgv.BackgroundColor = Color.White;

            _dgv.RowHeadersVisible = true;
            _dgv.AllowUserToResizeRows = false;

            _dgv.EnableHeadersVisualStyles = false;
            _dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            _dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(24, 65, 95);
            _dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            _dgv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            _dgv.SelectionMode = DataGridViewSelectionMode.CellSelect;
            _dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            _dgv.RowTemplate.Height = 35;
            _dgv.ColumnHeadersHeight = 30;
            _dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _dgv.AllowUserToOrderColumns = true;
        }

        /// <summary>
        /// Identical to SetGridDesignStock setting for setting, so a change meant for both must be
        /// made in each.
        /// </summary>
        public void SetGridDesignDiscount(DataGridView _dgv)
        {
            _dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            _dgv.DefaultCellStyle.SelectionBackColor = Color.RoyalBlue;
            _dgv.DefaultCellStyle.SelectionForeColor = Color.White;
            _dgv.BackgroundColor =Color.White;

            _dgv.RowHeadersVisible = true;
            _dgv.AllowUserToResizeRows = false;

            _dgv.EnableHeadersVisualStyles = false;
            _dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            _dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(24, 65, 95);
            _dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            _dgv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            _dgv.SelectionMode = DataGridViewSelectionMode.CellSelect;
            _dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            _dgv.RowTemplate.Height = 35;
            _dgv.ColumnHeadersHeight = 30;
            _dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _dgv.AllowUserToOrderColumns = true;
        }

        /// <summary>
        /// The cart preset hides row headers and header borders and uses 40-pixel rows and headers.
        /// It leaves AllowUserToResizeRows and AllowUserToOrderColumns at whatever the grid already
        /// had, because it does not set them.
        /// </summary>
        public void SetGridDesignCart(DataGridView _dgv)
        {
            _dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            _dgv.DefaultCellStyle.SelectionBackColor = Color.RoyalBlue;
            _dgv.DefaultCellStyle.SelectionForeColor = Color.White;
            _dgv.BackgroundColor = Color.White;

            _dgv.RowHeadersVisible = false;
            _dgv.EnableHeadersVisualStyles = false;
            _dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

            _dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(24, 65, 95);
            _dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            _dgv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

            _dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            _dgv.RowTemplate.Height = 40;
            _dgv.ColumnHeadersHeight = 40;
            _dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        /// <summary>
        /// Matches SetGridDesign except for the taller 50-pixel rows and headers.
        /// </summary>
        public void SetGridDesignForMember(DataGridView _dgv)
        {
            _dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;

            _dgv.DefaultCellStyle.SelectionBackColor = Color.RoyalBlue;
            _dgv.DefaultCellStyle.SelectionForeColor = Color.White;
            _dgv.BackgroundColor = Color.White;

            _dgv.RowHeadersVisible = true;
            _dgv.AllowUserToResizeRows = false;

            _dgv.EnableHeadersVisualStyles = false;
            _dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;                

            _dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(24, 65, 95);
            _dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            _dgv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            _dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            _dgv.RowTemplate.Height = 50;
            _dgv.ColumnHeadersHeight = 50;
            _dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _dgv.AllowUserToOrderColumns = true;
        }
    }
}
