using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Security;
using System.Windows.Media.Animation;
using BiosSettings.Data;

namespace BiosSettings
{
	#region Class MainWindow

	public partial class MainWindow : hpUIFramework.StyleWindow
	{
		#region Private fields

		private bool passwordChange = false;
		private bool configChange = false;
		private System.Windows.Controls.ListBoxItem touchSource = null;
		private System.Windows.Controls.ListBoxItem touchDest = null;
		private ObservableCollection<string> listDevices = new ObservableCollection<string>();
		private BiosData sysInfo = new BiosData();
		private SystemConfigData sysConfig = new SystemConfigData();
		private PasswordData passwordData = new PasswordData();
        private AllBiosSettingsData allData = new AllBiosSettingsData();
        private Dictionary<string, string> _dDisplayToBIOS = new Dictionary<string, string>();
        #endregion

		#region Constructor

		public MainWindow()
		{
			this.InitializeComponent();

            sysInfo.LoadSettings(allData.BiosSettingXMLDoc);
            sysConfig.LoadSettings(allData.BiosSettingXMLDoc);
            passwordData.LoadSettings(allData.BiosSettingXMLDoc);

			// Load the icons
			this.shieldIcon.Source = Icons.GetShieldIcon();

			// Bind to the data
			this.panelInformation.DataContext = this.sysInfo;
			this.panelSettings.DataContext = this.sysConfig;
			this.panelPassword.DataContext = this.passwordData;

			// Load the boot order into separate lists
			this.SetupBootDevicesList();

			// Select the first category
			this.listboxCategories.SelectedIndex = 0;
			
		}
        /// <summary>
        /// Loads the boot devices from the base table into the Listboxes in the main window to show it on the UI
        /// </summary>
        private void SetupBootDevicesList()
        {
            this.listboxBootIndex.Items.Clear();
            this.listDevices.Clear();
            List<string> localizedBootOrder = MapBootOrderFromBIOSToStringTable(this.sysConfig.BootDevicesList);
            this.sysConfig.BootDevicesListCurrent = this.sysConfig.BootDevicesList = localizedBootOrder;
            for (int a = 0; a < this.sysConfig.BootDevicesList.Count; a++)
            {
                this.listDevices.Add(this.sysConfig.BootDevicesList[a]);
                this.listboxBootIndex.Items.Add((a + 1).ToString());
            }

            this.listboxBootDevices.ItemsSource = this.listDevices;
        }

        /// <summary>
        /// Performs a conversion from the passed localized boot order list to the BIOS version.
        /// This function would map a display name (in the current language) to the string that needs to be passed to the BIOS.
        /// </summary>
        /// <param name="localizedList">List of boot devices in the display/current language.</param>
        /// <returns name="BIOSList">List of boot devices mapped to the BIOS equivalent names that can be passed back to the BIOS during commit.</returns>
        public List<string> MapBootOrderFromLocalizedToBIOS(List<string> localizedList)
        {
            List<string> BIOSList = new List<string>();
            string BIOSStr = string.Empty;
            string tableStr = string.Empty;
            for (int a = 0; a < localizedList.Count; a++)
            {
                tableStr = localizedList[a];
                if (tableStr != null)
                {
                    try
                    {
                        if (this._dDisplayToBIOS.TryGetValue(tableStr, out BIOSStr) == false) // look up the table for the string, if not available copy the original string
                        {
                            BIOSStr = tableStr;
                        }
                    }
                    catch (Exception e)
                    {
                        Global.log.Information("Exception occured while calling TryGetValue, Error code = " + e.Message);
                        BIOSStr = tableStr; // If exception, copy the original string
                    }
                }
                else
                {
                    BIOSStr = string.Empty;
                }
                BIOSList.Add(BIOSStr);
            }
            return BIOSList;
        }
        /// <summary>
        /// Performs a conversion from the passed boot order list that contains BIOS names to the localized display versionfor display on the UI.
        /// This function would map a BIOS string (for each device in the list) to a display string (in the current language).
        /// </summary>
        /// <param name="BIOSList">List of boot devices using the exact strings from the BIOSSetting table.</param>
        /// <returns name="displayList">List of boot devices mapped using display (localized) names that can be shown on the UI.</returns>
        public List<string> MapBootOrderFromBIOSToStringTable(List<string> BIOSList)
        {
            this._dDisplayToBIOS.Clear();
            List<string> displayList = new List<string>();
            string BIOSStr = string.Empty;
            string displayStr = string.Empty;
            for (int a = 0; a < BIOSList.Count; a++)
            {
                BIOSStr = BIOSList[a];
                if (string.Compare(BIOSStr, AllBiosSettingsData.BootOrder_OSBootManagerStr, true) == 0)
                {
                    displayStr = BiosSettings.Resources.Resource.BootOrder_OSBootManager;
                }
                else if (string.Compare(BIOSStr, AllBiosSettingsData.BootOrder_USBHardDriveStr, true) == 0)
                {
                    displayStr = BiosSettings.Resources.Resource.BootOrder_USBHardDrive;
                }
                else if (string.Compare(BIOSStr, AllBiosSettingsData.BootOrder_USBODDStr, true) == 0)
                {
                    displayStr = BiosSettings.Resources.Resource.BootOrder_USBODD;
                }
                else if (string.Compare(BIOSStr, AllBiosSettingsData.BootOrder_NBEthernetIPV4Str, true) == 0)
                {
                    displayStr = BiosSettings.Resources.Resource.BootOrder_NBEthernetIPV4;
                }
                else if (string.Compare(BIOSStr, AllBiosSettingsData.BootOrder_NBEthernetIPV6Str, true) == 0)
                {
                    displayStr = BiosSettings.Resources.Resource.BootOrder_NBEthernetIPV6;
                }
                else if (string.Compare(BIOSStr, AllBiosSettingsData.BootOrder_SDCardStr, true) == 0)
                {
                    displayStr = BiosSettings.Resources.Resource.BootOrder_SDCard;
                }
                else if (string.Compare(BIOSStr, AllBiosSettingsData.BootOrder_HPSystemDiagnosticsStr, true) == 0)
                {
                    displayStr = BiosSettings.Resources.Resource.BootOrder_HPSystemDiagnostics;
                }
                else
                {
                    displayStr = BIOSStr;
                }
                displayList.Add(displayStr);
                this._dDisplayToBIOS.Add(displayStr, BIOSStr);
            }
            return displayList;
        }
        #endregion
        #region Events

        private void StyleWindow_Loaded(object sender, RoutedEventArgs e)
        {
			// Close the splash screen
			try
			{
				App app = Application.Current as App;
				if (app.AppSplashScreen != null)
				{
					app.AppSplashScreen.Close(TimeSpan.Zero);
				}
			}
			catch (Exception ex)
			{
				Global.log.Error("Splash screen crashed: " + ex.Message);
			}

			// Ask the user for the password
			PromptForPassword();

			this.buttonApply.IsEnabled = false;
			this.passwordChange = false;
			this.configChange = false;

		}

		private void StyleWindow_Closing(object sender, CancelEventArgs e)
		{
			if (this.buttonApply.IsEnabled)
			{
				MessageBoxResult res = MessageBox.Show(BiosSettings.Resources.Resource.UnsavedDataConfirm, BiosSettings.Resources.Resource.Title, MessageBoxButton.YesNoCancel);

				switch (res)
				{
					case MessageBoxResult.Yes:
						this.buttonApply_Click(null, null);

						// The commit process could fail, and cancel the close operation
						if (this.buttonApply.IsEnabled)
						{
							e.Cancel = true;
						}
						break;

					case MessageBoxResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}


		private void ClearCategorySelection()
		{

			this.panelInformation.Visibility = Visibility.Collapsed;
			this.panelSettings.Visibility = Visibility.Collapsed;
			this.panelPassword.Visibility = Visibility.Collapsed;
			this.panelButtons.Visibility = Visibility.Collapsed;
		}

		private void ListBoxInformation_Selected(object sender, RoutedEventArgs e)
		{
			bool allowSwitch = true;
			if (this.passwordChange)
			{
				allowSwitch = this.ConfirmPasswordChange();
			}

			else if (this.configChange)
			{
				allowSwitch = this.ConfirmSystemConfigChange();
			}

			if (allowSwitch)
			{
				this.ClearCategorySelection();

				// Show the controls
				this.labelSubtitle.Content = (sender as ListBoxItem).Content;
				this.panelInformation.Visibility = Visibility.Visible;
			}

			else
			{
				(sender as ListBoxItem).IsSelected = false;

				// Revert to the previous category
				if (this.configChange)
				{
					this.listboxCategories.SelectedIndex = 1; // "Settings"
				}

				else
				{
					this.listboxCategories.SelectedIndex = 2; // "Password"
				}
				e.Handled = true; // prevent this category from being selected
			}
		}

		private void ListBoxSettings_Selected(object sender, RoutedEventArgs e)
		{
			bool allowSwitch = true;
			if (this.passwordChange)
			{
				allowSwitch = this.ConfirmPasswordChange();
			}

			if (allowSwitch)
			{
				this.ClearCategorySelection();

				// Show the controls
				this.labelSubtitle.Content = (sender as ListBoxItem).Content;
				this.buttonApply.IsEnabled = this.configChange;
				this.panelSettings.Visibility = Visibility.Visible;
				this.panelButtons.Visibility = Visibility.Visible;
				this.textRebootRequire.Visibility = Visibility.Visible;
			}

			// Revert to the previous category
			else
			{
				this.listboxCategories.SelectedIndex = 2; // "Password"
				(sender as ListBoxItem).IsSelected = false;
				e.Handled = true; // prevent this category from being selected
			}
		}

		private bool ConfirmPasswordChange() // returns whether to allow the item selection in the listbox or not
		{
			bool allowChangeCategory = true;
			MessageBoxResult result = MessageBox.Show(BiosSettings.Resources.Resource.PasswordChangeConfirm, BiosSettings.Resources.Resource.Title, MessageBoxButton.YesNoCancel);

			switch (result)
			{
				case MessageBoxResult.Yes:
					this.PasswordApply();
					if (this.passwordChange)
					{
						allowChangeCategory = false;
					}
					break;

				case MessageBoxResult.No:
					this.passwordChange = false;
					this.pwNew.Clear();
					this.pwConfirm.Clear();
					this.pwCurrent.Clear();
					allowChangeCategory = true;
					break;

				case MessageBoxResult.Cancel:
					allowChangeCategory = false;
					break;
			}
			return allowChangeCategory;
		}

		private void ListBoxPassword_Selected(object sender, RoutedEventArgs e)
		{
			bool allowSwitch = true;
			if (this.configChange)
			{
				allowSwitch = this.ConfirmSystemConfigChange();
			}

			if (allowSwitch)
			{
				this.ClearCategorySelection();

				// Show the controls
				this.buttonApply.IsEnabled = this.passwordChange;
				this.labelSubtitle.Content = (sender as ListBoxItem).Content;
				this.panelPassword.Visibility = Visibility.Visible;
				this.panelButtons.Visibility = Visibility.Visible;

				// Clear error from other category
				this.sysConfig.ShowRebootMsg = Visibility.Hidden;
				// Clear error message
				this.passwordData.ClearErrorMsg();

				// Select the first text box
				if (this.pwCurrent.Visibility == Visibility.Visible)
				{
					this.pwCurrent.Focus();
				}

				else
				{
					this.pwNew.Focus();
				}
			}

			// Revert to the previous category
			else
			{
				this.listboxCategories.SelectedIndex = 1; // "Settings"
				(sender as ListBoxItem).IsSelected = false;
				e.Handled = true; // prevent this category from being selected
			}
		}

		private bool ConfirmSystemConfigChange() // returns whether to allow the item selection in the listbox or not
		{
			bool allowChangeCategory = true;
			MessageBoxResult result = MessageBox.Show(BiosSettings.Resources.Resource.ConfigChangeConfirm, BiosSettings.Resources.Resource.Title, MessageBoxButton.YesNoCancel);
			
			switch (result)
			{
				case MessageBoxResult.Yes:
					this.SystemConfigApply();

					// This could cancel the apply process
					if (this.configChange)
					{
						allowChangeCategory = false;
					}
					break;

				case MessageBoxResult.No:
					this.sysConfig.RestoreData();

					this.SetupBootDevicesList();
					if (this.sysConfig.RebootRequired)
					{
						this.textRebootRequire.Text = BiosSettings.Resources.Resource.RebootIsRequired;
					}
					this.configChange = false;					
					allowChangeCategory = true;
					break;

				case MessageBoxResult.Cancel:
					allowChangeCategory = false;
					break;
			}

			return allowChangeCategory;
		}
		#endregion // Events

		#region Methods

		private void PromptForPassword()
		{
			bool hasPassword = this.passwordData.IsAdminPasswordSet;
			
			if (hasPassword)
			{
				this.ShowPasswordWindow();
			}
			this.passwordData.ShowCreatePasswordTitle = (this.passwordData.ShowCurrentPasswordControls == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;

		}

		private void ShowPasswordWindow()
		{
			Global.log.TraceIn();
			PasswordWindow dlg = new PasswordWindow();
			if (dlg != null)
			{
				dlg.Owner = this;
				dlg.ShowDialog();
				this.passwordData.ShowCurrentPasswordControls = Visibility.Visible;
				this.sysConfig.EnabledMode = dlg.PasswordProvided;
				// set number of tries
				this.passwordData.NumTries = dlg.NumTries;
				// set user mode
				this.passwordData.EnabledMode = (dlg.NumTries > 2) ? false : true;
			}
			else
			{
				Global.log.Error("Failed to create an instance of PasswordWindow");
			}
			Global.log.TraceOut();
		}

		private void PasswordApply()
		{
			bool validated = true;

			// Clear the error message
			this.passwordData.ClearErrorMsg();

			// Check the password if required
			if (this.passwordData.ShowCurrentPasswordControls == Visibility.Visible)
			{
				validated = this.passwordData.ValidateAdminPassword(this.pwCurrent.SecurePassword);
				// edge case: user makes 3 incorrect attempts but still saves password
				if (!validated && this.passwordData.NumTries > 2)
				{
					this.buttonApply.IsEnabled = false;
					this.passwordChange = false;
					this.sysConfig.EnabledMode = false;
					this.pwNew.Clear();
					this.pwConfirm.Clear();
					this.pwCurrent.Clear();
				}
			}

			// Make sure the new passwords are valid
			if (validated && this.passwordData.ValidateNewPasswords(this.pwNew.SecurePassword, this.pwConfirm.SecurePassword))
			{
				// Set the password
				if (this.passwordData.SetAdminPassword(this.pwConfirm.SecurePassword) == 0)
				{
					this.sysConfig.EnabledMode = true;
					this.passwordChange = false;
					this.buttonApply.IsEnabled = false;
					this.pwCurrent.Clear();
				}
				
				// Clear the password text boxes
				this.pwNew.Clear();
				this.pwConfirm.Clear();
			}
		}

		private void ChangesDetected()
		{
			// Enable the buttons
			this.buttonApply.IsEnabled = true;
		}

		#endregion // Methods
		private void sliderBootDelay_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// Enable the buttons
			ChangesDetected();
			this.configChange = true;
		}
			
		private void ToggleButton_Click(object sender, RoutedEventArgs e)
		{
			ChangesDetected();
			this.configChange = true;
		}
		private void ToggleButton_Shutdown_On_Click(object sender, RoutedEventArgs e)
		{
            MessageBox.Show(BiosSettings.Resources.Resource.SystemConfig_Shutdown_Warning, BiosSettings.Resources.Resource.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
			if (!this.sysConfig.ChangeShutDownOnBattery())
			{
				this.sysConfig.EnableShutdownOnDc = false;
			}
		}

		private void ToggleButton_Shutdown_Off_Click(object sender, RoutedEventArgs e)
		{
			if (!this.sysConfig.ChangeShutDownOnBattery())
			{
				this.sysConfig.EnableShutdownOnDc = true;
			}
		}

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void buttonApply_Click(object sender, RoutedEventArgs e)
        {
            if (this.configChange)
            {
                this.SystemConfigApply();
            }
            else if (this.passwordChange)
            {
                this.PasswordApply();
            }
        }

        // Set the new settings into the BIOS
        private void SystemConfigApply()
        {
            // Reset the flags
            this.sysConfig.SettingsUpdated = false;
            bool hadError = false;

            // Commit the system config settings
            if (!this.sysConfig.ChangeUsbDeviceBoot())
            {
                hadError = true;
            }
            // Commit the system config settings
            if (!this.sysConfig.ChangePxeBoot())
            {
                hadError = true;
            }

            // Commit the system config settings
            if (!this.sysConfig.ChangeSecureBoot())
            {
                hadError = true;
            }

            // Commit the boot order separately. We may have to auto enable it if the user changed it
            this.sysConfig.ShowErrorBootDevicesList = Visibility.Hidden;

            // We need to map the localized names back to the BIOS names before we can apply the Boot order
            List<string> localizedBootDevicesList = new List<string>();
            for (int a = 0; a < this.listboxBootDevices.Items.Count; a++)
            {
                localizedBootDevicesList.Add(this.listboxBootDevices.Items[a].ToString());
            }

            // Check if the Boot order was changed in the UI, so the BIOS data should be updated to reflect the new order
            bool BootOrderUnchanged = true;
            for (int a = 0; a < this.listboxBootDevices.Items.Count; a++)
            {
                if (localizedBootDevicesList[a] != this.sysConfig.BootDevicesList[a])
                {
                    BootOrderUnchanged = false;
                    break;
                }
            }
            
            if (BootOrderUnchanged == false)
            { 
                List<string> BIOSBootDevicesList = MapBootOrderFromLocalizedToBIOS(localizedBootDevicesList);

                if (this.sysConfig.ChangeOrderList(BIOSBootDevicesList) != 0)
                {
                    hadError = true;
                }
            }
                       
            // Check for errors, clear the UI restart flag if there were none
            if (hadError)
            {               
                if (this.sysConfig.RebootRequired)
                {
                    this.textRebootRequire.Text = BiosSettings.Resources.Resource.CannotSaveAll;
                }
            }
            else
            {
                this.buttonApply.IsEnabled = false;
                this.configChange = false;
                if (this.sysConfig.RebootRequired)
                {
                    this.textRebootRequire.Text = BiosSettings.Resources.Resource.RebootIsRequired;
                }
            }

        }

        #region Drag and drop

        private void listboxDevices_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is ListBoxItem)
            {
                ListBoxItem draggedItem = sender as ListBoxItem;
                DragDrop.DoDragDrop(draggedItem, draggedItem.DataContext, DragDropEffects.Move);
            }

        }

        private void listboxBootDevices_PreviewTouchDown(object sender, TouchEventArgs e)
        {
            touchSource = sender as ListBoxItem;
            e.Handled = true;
        }

        private void listboxBootDevices_TouchUp(object sender, TouchEventArgs e)
        {
            touchDest = sender as ListBoxItem;

            int sourceIndex = this.listDevices.IndexOf(this.touchSource.Content.ToString());
            if (sourceIndex >= 0)
            {
                int destIndex = this.listDevices.IndexOf(this.touchDest.Content.ToString());
                if ((sourceIndex < destIndex))
                {
                    //insert after destIndex, then remove from source
                    this.listDevices.Insert(destIndex + 1, this.touchSource.Content.ToString());
                    this.listDevices.RemoveAt(sourceIndex);
                }
                else if (sourceIndex > destIndex && (this.listDevices.Count + 1) > (sourceIndex + 1))
                {
                    this.listDevices.Insert(destIndex, this.touchSource.Content.ToString());
                    this.listDevices.RemoveAt(sourceIndex + 1);
                    
                }
                if (sourceIndex != destIndex)
                {
                    this.ChangesDetected();
                    this.configChange = true;
                }
                //update selected index
                this.listboxBootDevices.SelectedIndex = destIndex;
            }
            this.touchSource = this.touchDest = null;
        }

        private void listboxDevices_Drop(object sender, DragEventArgs e)
        {
            string destItem = (sender as ListBoxItem).Content.ToString();
            string sourceItem = e.Data.GetData(typeof(string)) as string;

            int sourceIndex = this.listDevices.IndexOf(sourceItem);
            if (sourceIndex >= 0)
            {
                int destIndex = this.listDevices.IndexOf(destItem);
                if ((sourceIndex < destIndex))
                {
                    //insert after destIndex, then remove from source
                    this.listDevices.Insert(destIndex + 1, sourceItem);
                    this.listDevices.RemoveAt(sourceIndex);
                }
                else if (sourceIndex > destIndex && (this.listDevices.Count + 1) > (sourceIndex + 1))
                {
                    this.listDevices.Insert(destIndex, sourceItem);
                    this.listDevices.RemoveAt(sourceIndex + 1);

                }
                if (sourceIndex != destIndex)
                {
                    this.ChangesDetected();
                    this.configChange = true;
                }
                //update selected index
                this.listboxBootDevices.SelectedIndex = destIndex;
            }
        }
        #endregion

        private void Password_KeyUp(object sender, KeyEventArgs e)
        {
            if (((this.pwCurrent.SecurePassword.Length > 0) || (this.pwNew.SecurePassword.Length > 0) || (this.pwConfirm.SecurePassword.Length > 0)))
            {
                this.ChangesDetected();
                this.passwordChange = true;
            }
        }

        

    }
    #endregion // MainWindow
}
