#pragma warning disable 1591

namespace BiosSettings {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class MainWindow : hpUIFramework.StyleWindow, global::System.Windows.Markup.IComponentConnector, global::System.Windows.Markup.IStyleConnector {
        
        #line 24 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ListBox listboxCategories;
        
        #line default
        #line hidden
        
        
        #line 45 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label labelSubtitle;
        
        #line default
        #line hidden
        
        
        #line 52 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.StackPanel panelInformation;
        
        #line default
        #line hidden
        
        
        #line 57 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ScrollViewer scrollViewerItemList;
        
        #line default
        #line hidden
        
        
        #line 61 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.StackPanel panelSettings;
        
        #line default
        #line hidden
        
        
        #line 64 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ScrollViewer scrollViewerBiosSettings;
        
        #line default
        #line hidden
        
        
        #line 86 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton buttonPxeOn;
        
        #line default
        #line hidden
        
        
        #line 95 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton buttonPxeOff;
        
        #line default
        #line hidden
        
        
        #line 106 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock textPxeBootError;
        
        #line default
        #line hidden
        
        
        #line 113 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton buttonUsbOn;
        
        #line default
        #line hidden
        
        
        #line 121 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton buttonUsbOff;
        
        #line default
        #line hidden
        
        
        #line 132 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock textUsbBootError;
        
        #line default
        #line hidden
        
        
        #line 147 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Image shieldIcon;
        
        #line default
        #line hidden
        
        
        #line 158 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton buttonShutdownOn;
        
        #line default
        #line hidden
        
        
        #line 168 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton buttonShutdownOff;
        
        #line default
        #line hidden
        
        
        #line 180 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock textShutdownOnBatteryError;
        
        #line default
        #line hidden
        
        
        #line 191 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton buttonSecureBootOn;
        
        #line default
        #line hidden
        
        
        #line 203 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.RadioButton buttonSecureBootOff;
        
        #line default
        #line hidden
        
        
        #line 213 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock textSecureBootError;
        
        #line default
        #line hidden
        
        
        #line 227 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock textBootDevicesError;
        
        #line default
        #line hidden
        
        
        #line 239 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ListBox listboxBootIndex;
        
        #line default
        #line hidden
        
        
        #line 257 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.ListBox listboxBootDevices;
        
        #line default
        #line hidden
        
        
        #line 293 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textRebootRequire;
        
        #line default
        #line hidden
        
        
        #line 306 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.StackPanel panelPassword;
        
        #line default
        #line hidden
        
        
        #line 326 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label labelPasswordChange;
        
        #line default
        #line hidden
        
        
        #line 337 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Label labelPasswordCreate;
        
        #line default
        #line hidden
        
        
        #line 347 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.PasswordBox pwCurrent;
        
        #line default
        #line hidden
        
        
        #line 355 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock textPasswordCurrentError;
        
        #line default
        #line hidden
        
        
        #line 364 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.PasswordBox pwNew;
        
        #line default
        #line hidden
        
        
        #line 373 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBlock textPasswordNewError;
        
        #line default
        #line hidden
        
        
        #line 383 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.PasswordBox pwConfirm;
        
        #line default
        #line hidden
        
        
        #line 392 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.TextBox textPasswordMsg;
        
        #line default
        #line hidden
        
        
        #line 417 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.StackPanel panelButtons;
        
        #line default
        #line hidden
        
        
        #line 423 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button buttonApply;
        
        #line default
        #line hidden
        
        
        #line 430 "..\..\MainWindow.xaml"
        internal System.Windows.Controls.Button buttonClose;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BiosSettings;component/mainwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\MainWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Loaded += new System.Windows.RoutedEventHandler(this.StyleWindow_Loaded);
            
            #line 12 "..\..\MainWindow.xaml"
            this.Closing += new System.ComponentModel.CancelEventHandler(this.StyleWindow_Closing);
            
            #line default
            #line hidden
            return;
            case 3:
            this.listboxCategories = ((System.Windows.Controls.ListBox)(target));
            return;
            case 4:
            
            #line 26 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.ListBoxItem)(target)).Selected += new System.Windows.RoutedEventHandler(this.ListBoxInformation_Selected);
            
            #line default
            #line hidden
            return;
            case 5:
            
            #line 28 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.ListBoxItem)(target)).Selected += new System.Windows.RoutedEventHandler(this.ListBoxSettings_Selected);
            
            #line default
            #line hidden
            return;
            case 6:
            
            #line 30 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.ListBoxItem)(target)).Selected += new System.Windows.RoutedEventHandler(this.ListBoxPassword_Selected);
            
            #line default
            #line hidden
            return;
            case 7:
            this.labelSubtitle = ((System.Windows.Controls.Label)(target));
            return;
            case 8:
            this.panelInformation = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 9:
            this.scrollViewerItemList = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 10:
            this.panelSettings = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 11:
            this.scrollViewerBiosSettings = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 12:
            this.buttonPxeOn = ((System.Windows.Controls.RadioButton)(target));
            
            #line 92 "..\..\MainWindow.xaml"
            this.buttonPxeOn.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Click);
            
            #line default
            #line hidden
            return;
            case 13:
            this.buttonPxeOff = ((System.Windows.Controls.RadioButton)(target));
            
            #line 100 "..\..\MainWindow.xaml"
            this.buttonPxeOff.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Click);
            
            #line default
            #line hidden
            return;
            case 14:
            this.textPxeBootError = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.buttonUsbOn = ((System.Windows.Controls.RadioButton)(target));
            
            #line 119 "..\..\MainWindow.xaml"
            this.buttonUsbOn.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Click);
            
            #line default
            #line hidden
            return;
            case 16:
            this.buttonUsbOff = ((System.Windows.Controls.RadioButton)(target));
            
            #line 127 "..\..\MainWindow.xaml"
            this.buttonUsbOff.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Click);
            
            #line default
            #line hidden
            return;
            case 17:
            this.textUsbBootError = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.shieldIcon = ((System.Windows.Controls.Image)(target));
            return;
            case 19:
            this.buttonShutdownOn = ((System.Windows.Controls.RadioButton)(target));
            
            #line 166 "..\..\MainWindow.xaml"
            this.buttonShutdownOn.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Shutdown_On_Click);
            
            #line default
            #line hidden
            return;
            case 20:
            this.buttonShutdownOff = ((System.Windows.Controls.RadioButton)(target));
            
            #line 176 "..\..\MainWindow.xaml"
            this.buttonShutdownOff.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Shutdown_Off_Click);
            
            #line default
            #line hidden
            return;
            case 21:
            this.textShutdownOnBatteryError = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 22:
            this.buttonSecureBootOn = ((System.Windows.Controls.RadioButton)(target));
            
            #line 199 "..\..\MainWindow.xaml"
            this.buttonSecureBootOn.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Click);
            
            #line default
            #line hidden
            return;
            case 23:
            this.buttonSecureBootOff = ((System.Windows.Controls.RadioButton)(target));
            
            #line 211 "..\..\MainWindow.xaml"
            this.buttonSecureBootOff.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Click);
            
            #line default
            #line hidden
            return;
            case 24:
            this.textSecureBootError = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 25:
            this.textBootDevicesError = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 26:
            this.listboxBootIndex = ((System.Windows.Controls.ListBox)(target));
            return;
            case 27:
            this.listboxBootDevices = ((System.Windows.Controls.ListBox)(target));
            return;
            case 28:
            this.textRebootRequire = ((System.Windows.Controls.TextBox)(target));
            return;
            case 29:
            this.panelPassword = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 30:
            this.labelPasswordChange = ((System.Windows.Controls.Label)(target));
            return;
            case 31:
            this.labelPasswordCreate = ((System.Windows.Controls.Label)(target));
            return;
            case 32:
            this.pwCurrent = ((System.Windows.Controls.PasswordBox)(target));
            
            #line 350 "..\..\MainWindow.xaml"
            this.pwCurrent.KeyUp += new System.Windows.Input.KeyEventHandler(this.Password_KeyUp);
            
            #line default
            #line hidden
            return;
            case 33:
            this.textPasswordCurrentError = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 34:
            this.pwNew = ((System.Windows.Controls.PasswordBox)(target));
            
            #line 367 "..\..\MainWindow.xaml"
            this.pwNew.KeyUp += new System.Windows.Input.KeyEventHandler(this.Password_KeyUp);
            
            #line default
            #line hidden
            return;
            case 35:
            this.textPasswordNewError = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 36:
            this.pwConfirm = ((System.Windows.Controls.PasswordBox)(target));
            
            #line 386 "..\..\MainWindow.xaml"
            this.pwConfirm.KeyUp += new System.Windows.Input.KeyEventHandler(this.Password_KeyUp);
            
            #line default
            #line hidden
            return;
            case 37:
            this.textPasswordMsg = ((System.Windows.Controls.TextBox)(target));
            return;
            case 38:
            this.panelButtons = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 39:
            this.buttonApply = ((System.Windows.Controls.Button)(target));
            
            #line 425 "..\..\MainWindow.xaml"
            this.buttonApply.Click += new System.Windows.RoutedEventHandler(this.buttonApply_Click);
            
            #line default
            #line hidden
            return;
            case 40:
            this.buttonClose = ((System.Windows.Controls.Button)(target));
            
            #line 433 "..\..\MainWindow.xaml"
            this.buttonClose.Click += new System.Windows.RoutedEventHandler(this.buttonClose_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            System.Windows.EventSetter eventSetter;
            switch (connectionId)
            {
            case 2:
            eventSetter = new System.Windows.EventSetter();
            eventSetter.Event = System.Windows.UIElement.DropEvent;
            eventSetter.Handler = new System.Windows.DragEventHandler(this.listboxDevices_Drop);
            ((System.Windows.Style)(target)).Setters.Add(eventSetter);
            eventSetter = new System.Windows.EventSetter();
            eventSetter.Event = System.Windows.UIElement.PreviewMouseLeftButtonDownEvent;
            eventSetter.Handler = new System.Windows.Input.MouseButtonEventHandler(this.listboxDevices_PreviewMouseLeftButtonDown);
            ((System.Windows.Style)(target)).Setters.Add(eventSetter);
            eventSetter = new System.Windows.EventSetter();
            eventSetter.Event = System.Windows.UIElement.PreviewTouchDownEvent;
            eventSetter.Handler = new System.EventHandler<System.Windows.Input.TouchEventArgs>(this.listboxBootDevices_PreviewTouchDown);
            ((System.Windows.Style)(target)).Setters.Add(eventSetter);
            eventSetter = new System.Windows.EventSetter();
            eventSetter.Event = System.Windows.UIElement.TouchUpEvent;
            eventSetter.Handler = new System.EventHandler<System.Windows.Input.TouchEventArgs>(this.listboxBootDevices_TouchUp);
            ((System.Windows.Style)(target)).Setters.Add(eventSetter);
            break;
            }
        }
    }
}

#pragma warning restore 1591
