/*
 * Loads the saved grid options when the dialog is built, falls back to fixed defaults if none come
 * back, and copies them into the column check boxes and the vehicle radio buttons. Saving builds a
 * new options object from the controls and stores it. Closing compares the controls with that
 * object and offers to save when they differ and nothing has been saved yet.
 */
using System;
using System.Windows.Forms;
using ZentaNor.App_Code;

namespace ZentaNor
{
	public partial class Form_VehicleGridOptions : Form
	{
		/// <summary>
		/// Флаг говорит, что сохранили изменения
		/// </summary>
		private bool bSaved;

		public Form_VehicleGridOptions()
		{
			bSaved = false;
			InitializeComponent();
			// Must follow InitializeComponent, because it writes into the check boxes and radio
			// buttons that InitializeComponent creates.
			Initializing();
		}

		private void Initializing()
		{
			vehicleGridOptions = new VehicleGridOptions();
			// A null result means no stored options, so the next line supplies defaults with the
			// "Inventory" filter.
			vehicleGridOptions = vehicleGridOptions.Restore();
			if (vehicleGridOptions == null)
				vehicleGridOptions = new VehicleGridOptions(false, true, true, true, false, false, true, true, true, false, false, false, false, true, "Inventory");
			InitializeElements(vehicleGridOptions);
		}
		public VehicleGridOptions vehicleGridOptions;

		/// <summary>
		/// Maps the three radio buttons to the strings kept in the options. The getter returns ""
		/// when none is checked, and the setter leaves the buttons as they are for any other
		/// string.
		/// </summary>
		private string PendingStyle {
			get
			{
				if (rbInventory.Checked)
					return "Inventory";
				if (rbPending.Checked)
					return "Pending";
				if (rbBoth.Checked)
					return "Both";
				return string.Empty;
			}
			set
			{
				switch (value)
				{
					case "Inventory":
						rbInventory.Checked = true;
						break;
					case "Pending":
						rbPending.Checked = true;
						break;
					case "Both":
						rbBoth.Checked = true;
						break;
				}
			}
		}

		private void InitializeElements(VehicleGridOptions vehicleGridOptions)
		{
			cbStatus.Checked = vehicleGridOptions.Status;
			cbYear.Checked = vehicleGridOptions.Year;
			checkBox_Ads.Checked = vehicleGridOptions.Ads;
			cbTitle.Checked = vehicleGridOptions.Title;
			cbVin.Checked = vehicleGridOptions.Vin;
			cbOdometer.Checked = vehicleGridOptions.Odometer;
			cbPrice.Checked = vehicleGridOptions.Price;
			cbStock.Checked = vehicleGridOptions.Stock;
			cbLastPosted.Checked = vehicleGridOptions.LastPosted;
			cbDays.Checked = vehicleGridOptions.Days;
			cbCondition.Checked = vehicleGridOptions.TitleDop;
			cbPicturesCount.Checked = vehicleGridOptions.PicturesCount;
			PendingStyle = vehicleGridOptions.Pending;
			checkBox_owner.Checked = vehicleGridOptions.Owner;
			checkBox_image.Checked = vehicleGridOptions.Image;
		}

		/// <summary>
		/// Only a successful save sets bSaved, so the closing prompt is skipped, and closes with
		/// DialogResult.Yes. On failure the dialog stays open.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			InitializeTableOptions();
			if (vehicleGridOptions.Save())
			{
				bSaved = true;
				ErrorBox.ShowInformation("Options saved!");
				DialogResult = DialogResult.Yes;
				Close();
			}
			else
				ErrorBox.ShowException("Can't save find exception.");
		}

		private void Form_VehicleGridOptions_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// Replaces vehicleGridOptions with a fresh instance from the controls, so it becomes the
		/// new baseline for CheckChanges even if the following Save fails.
		/// </summary>
		private void InitializeTableOptions()
		{
			vehicleGridOptions = new VehicleGridOptions();
			vehicleGridOptions.Status = cbStatus.Checked;
			vehicleGridOptions.Year = cbYear.Checked;
			vehicleGridOptions.Ads = checkBox_Ads.Checked;
			vehicleGridOptions.Title = cbTitle.Checked;
			vehicleGridOptions.Vin = cbVin.Checked;
			vehicleGridOptions.Odometer = cbOdometer.Checked;
			vehicleGridOptions.Price = cbPrice.Checked;
			vehicleGridOptions.Stock = cbStock.Checked;
			vehicleGridOptions.LastPosted = cbLastPosted.Checked;
			vehicleGridOptions.Days = cbDays.Checked;
			vehicleGridOptions.PicturesCount = cbPicturesCount.Checked;
			vehicleGridOptions.TitleDop = cbCondition.Checked;
			vehicleGridOptions.Pending = PendingStyle;
			vehicleGridOptions.Owner = checkBox_owner.Checked;
			vehicleGridOptions.Image = checkBox_image.Checked;
		}

		/// <summary>
		/// Returns true when every control matches vehicleGridOptions, and false at the first
		/// difference. A stored Pending value outside the three known strings leaves no radio
		/// checked, so "" is compared with it and counts as a difference.
		/// </summary>
		private bool CheckChanges()
		{
			if (cbStatus.Checked != vehicleGridOptions.Status)
				return false;
			if (cbYear.Checked != vehicleGridOptions.Year)
				return false;
			if (checkBox_Ads.Checked != vehicleGridOptions.Ads)
				return false;
			if (cbTitle.Checked != vehicleGridOptions.Title)
				return false;
			if (cbVin.Checked != vehicleGridOptions.Vin)
				return false;
			if (cbOdometer.Checked != vehicleGridOptions.Odometer)
				return false;
			if (cbPrice.Checked != vehicleGridOptions.Price)
				return false;
			if (cbStock.Checked != vehicleGridOptions.Stock)
				return false;
			if (cbLastPosted.Checked != vehicleGridOptions.LastPosted)
				return false;
			if (cbDays.Checked != vehicleGridOptions.Days)
				return false;
			if (cbPicturesCount.Checked != vehicleGridOptions.PicturesCount)
				return false;
			if (cbCondition.Checked != vehicleGridOptions.TitleDop)
				return false;
			if (PendingStyle != vehicleGridOptions.Pending)
				return false;
			if (checkBox_owner.Checked != vehicleGridOptions.Owner)
				return false;
			if (checkBox_image.Checked != vehicleGridOptions.Image)
				return false;
			return true;
		}

		/// <summary>
		/// Runs for the Cancel button and for the window's close box alike. With differences and no
		/// save, it asks once; the form closes whatever the answer or the save result.
		/// </summary>
		private void Form_VehicleGridOptions_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!CheckChanges() && !bSaved)
			{
				if (MessageBox.Show("Do you want save changes?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					InitializeTableOptions();
					if (vehicleGridOptions.Save())
					{
						DialogResult = DialogResult.Yes;
						ErrorBox.ShowInformation("Options saved!");
					}
				}
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
