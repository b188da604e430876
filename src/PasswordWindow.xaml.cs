using System.Windows;
using BiosSettings.Dasl;
using hpUIFramework;
using BiosSettings.Resources;

namespace BiosSettings
{
    public partial class PasswordWindow : StyleWindow
    {
        /// <summary>
        /// The number of retries after the first attempt for the password
        /// </summary>
        private int m_iNumRetries;

        /// <summary>
        /// Returns the number of retries for the password. Should be 0 on the first attempt
        /// </summary>
        public int NumTries
        {
            get { return m_iNumRetries; }
        }

        private bool _bPasswordProvided;

        /// <summary>
        /// Indicates whether the password was provided during the call. If false, no valid password was entered.
        /// </summary>
        public bool PasswordProvided
        {
            get { return _bPasswordProvided; }
            private set { if (_bPasswordProvided != value) _bPasswordProvided = value; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public PasswordWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Ok button has been pressed
        /// </summary>
        private void buttonPasswordOk_Click(object sender, RoutedEventArgs e)
        {
            bool bCorrectPassword = DASLWrapper.Instance.ValidateAdminPassword(pwCurrent.SecurePassword);

            // If the password is correct we can exit this window
            if (bCorrectPassword)
            {
                PasswordProvided = true;
                pwCurrent.Clear();
                this.Close();
            }
            else
            {
                // Incorrect password, increment the number of retries and show the response
                m_iNumRetries++;

                // After three tries, disable the button.
                if(m_iNumRetries > 2)
                    buttonPasswordOk.IsEnabled = false;

                pwCurrent.Clear();
                pwCurrent.Focus();

                // Incorrect Password.
                textBlockError.Text = Resource.PasswordPrompt_IncorrectPasswordEnterred;
                textBlockError.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Called when the user presses the cancel button
        /// </summary>
        private void buttonPasswordCancel_Click(object sender, RoutedEventArgs e)
        {
            PasswordProvided = false;
            this.Close();
        }

        /// <summary>
        /// Called when the window is being loaded
        /// </summary>
        private void PasswordWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Make sure the first password field has focus so they can start typing immediately
            pwCurrent.Focus();
        }
    }
}
