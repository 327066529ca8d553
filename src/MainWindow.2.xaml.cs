namespace CorsairEffectsEngine
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        
        #pragma warning disable 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
            ((CorsairEffectsEngine.MainWindow)(target)).ContentRendered += new System.EventHandler(this.Window_ContentRendered);
            ((CorsairEffectsEngine.MainWindow)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            ((CorsairEffectsEngine.MainWindow)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
                return;
            case 2:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.PauseResumeEngine);
                return;
            case 3:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.CloseMainWindow);
                return;
            case 4:
            this.MainColumn1 = ((System.Windows.Controls.ColumnDefinition)(target));
                return;
            case 5:
            this.MainColumn2 = ((System.Windows.Controls.ColumnDefinition)(target));
                return;
            case 6:
            this.GridControls = ((System.Windows.Controls.Grid)(target));
                return;
            case 7:
            this.NewEffectsList = ((System.Windows.Controls.Grid)(target));
                return;
            case 8:
            this.LayersLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 9:
            this.LayerListBox = ((System.Windows.Controls.ListBox)(target));
                return;
            case 10:
            this.DeleteLayerButton = ((System.Windows.Controls.Button)(target));
            
            #line 47 "../../../MainWindow.xaml"
            this.DeleteLayerButton.Click += new System.Windows.RoutedEventHandler(this.DeleteLayerButton_Click);
            
            #line default
            #line hidden
                return;
            case 11:
            this.AddLayerButton = ((System.Windows.Controls.Button)(target));
            
            #line 48 "../../../MainWindow.xaml"
            this.AddLayerButton.Click += new System.Windows.RoutedEventHandler(this.AddLayerButton_Click);
            
            #line default
            #line hidden
                return;
            case 12:
            this.EditLayerButton = ((System.Windows.Controls.Button)(target));
            
            #line 49 "../../../MainWindow.xaml"
            this.EditLayerButton.Click += new System.Windows.RoutedEventHandler(this.EditLayerButton_Click);
            
            #line default
            #line hidden
                return;
            case 13:
            this.GridControlsButtons = ((System.Windows.Controls.Grid)(target));
                return;
            case 14:
            this.ProfilesButton = ((System.Windows.Controls.Button)(target));
            
            #line 51 "../../../MainWindow.xaml"
            this.ProfilesButton.Click += new System.Windows.RoutedEventHandler(this.ProfilesButton_Click);
            
            #line default
            #line hidden
                return;
            case 15:
            this.LogButton = ((System.Windows.Controls.Button)(target));
            
            #line 52 "../../../MainWindow.xaml"
            this.LogButton.Click += new System.Windows.RoutedEventHandler(this.LogButton_Click);
            
            #line default
            #line hidden
                return;
            case 16:
            this.SettingsButton = ((System.Windows.Controls.Button)(target));
            
            #line 53 "../../../MainWindow.xaml"
            this.SettingsButton.Click += new System.Windows.RoutedEventHandler(this.SettingsButton_Click);
            
            #line default
            #line hidden
                return;
            case 17:
            this.GridLog = ((System.Windows.Controls.Grid)(target));
                return;
            case 18:
            this.GridLogTopRowDefinition = ((System.Windows.Controls.RowDefinition)(target));
                return;
            case 19:
            this.GridLogBottomRowDefinition = ((System.Windows.Controls.RowDefinition)(target));
                return;
            case 20:
            this.GridLogTop = ((System.Windows.Controls.Grid)(target));
                return;
            case 21:
            this.LogVerbosityLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 22:
            this.LogVerbosityComboBox = ((System.Windows.Controls.ComboBox)(target));
                return;
            case 23:
            this.GridLogBottom = ((System.Windows.Controls.Grid)(target));
                return;
            case 24:
            this.LogTextBox = ((System.Windows.Controls.RichTextBox)(target));
                return;
            case 25:
            this.GridSettings = ((System.Windows.Controls.Grid)(target));
                return;
            case 26:
            this.GridSettingsLeftColumnDefinition = ((System.Windows.Controls.ColumnDefinition)(target));
                return;
            case 27:
            this.GridSettingsRightColumnDefinition = ((System.Windows.Controls.ColumnDefinition)(target));
                return;
            case 28:
            this.GridSettingsLeft = ((System.Windows.Controls.Grid)(target));
                return;
            case 29:
            this.CheckMinimizeToTray = ((System.Windows.Controls.CheckBox)(target));
            
            #line 74 "../../../MainWindow.xaml"
            this.CheckMinimizeToTray.Checked += new System.Windows.RoutedEventHandler(this.CheckMinimizeToTray_CheckChanged);
            
            #line default
            #line hidden
            
            #line 74 "../../../MainWindow.xaml"
            this.CheckMinimizeToTray.Unchecked += new System.Windows.RoutedEventHandler(this.CheckMinimizeToTray_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 30:
            this.CheckStartWithWindows = ((System.Windows.Controls.CheckBox)(target));
            
            #line 75 "../../../MainWindow.xaml"
            this.CheckStartWithWindows.Checked += new System.Windows.RoutedEventHandler(this.CheckStartWithWindows_Checked);
            
            #line default
            #line hidden
            
            #line 75 "../../../MainWindow.xaml"
            this.CheckStartWithWindows.Unchecked += new System.Windows.RoutedEventHandler(this.CheckStartWithWindows_Unchecked);
            
            #line default
            #line hidden
                return;
            case 31:
            this.CheckStartMinimized = ((System.Windows.Controls.CheckBox)(target));
            
            #line 76 "../../../MainWindow.xaml"
            this.CheckStartMinimized.Checked += new System.Windows.RoutedEventHandler(this.CheckStartMinimized_CheckChanged);
            
            #line default
            #line hidden
            
            #line 76 "../../../MainWindow.xaml"
            this.CheckStartMinimized.Unchecked += new System.Windows.RoutedEventHandler(this.CheckStartMinimized_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 32:
            this.CheckDisplayLiveKeyboardPreview = ((System.Windows.Controls.CheckBox)(target));
            
            #line 77 "../../../MainWindow.xaml"
            this.CheckDisplayLiveKeyboardPreview.Checked += new System.Windows.RoutedEventHandler(this.CheckDisplayLiveKeyboardPreview_CheckChanged);
            
            #line default
            #line hidden
            
            #line 77 "../../../MainWindow.xaml"
            this.CheckDisplayLiveKeyboardPreview.Unchecked += new System.Windows.RoutedEventHandler(this.CheckDisplayLiveKeyboardPreview_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 33:
            this.CheckWarnIfCueIsOpen = ((System.Windows.Controls.CheckBox)(target));
            
            #line 78 "../../../MainWindow.xaml"
            this.CheckWarnIfCueIsOpen.Checked += new System.Windows.RoutedEventHandler(this.CheckWarnIfCueIsOpen_CheckChanged);
            
            #line default
            #line hidden
            
            #line 78 "../../../MainWindow.xaml"
            this.CheckWarnIfCueIsOpen.Unchecked += new System.Windows.RoutedEventHandler(this.CheckWarnIfCueIsOpen_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 34:
            this.CheckLaunchCueOnExit = ((System.Windows.Controls.CheckBox)(target));
            
            #line 79 "../../../MainWindow.xaml"
            this.CheckLaunchCueOnExit.Checked += new System.Windows.RoutedEventHandler(this.CheckLaunchCueOnExit_CheckChanged);
            
            #line default
            #line hidden
            
            #line 79 "../../../MainWindow.xaml"
            this.CheckLaunchCueOnExit.Unchecked += new System.Windows.RoutedEventHandler(this.CheckLaunchCueOnExit_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 35:
            this.CheckRestoreLightingOnExit = ((System.Windows.Controls.CheckBox)(target));
            
            #line 80 "../../../MainWindow.xaml"
            this.CheckRestoreLightingOnExit.Checked += new System.Windows.RoutedEventHandler(this.CheckRestoreLightingOnExit_CheckChanged);
            
            #line default
            #line hidden
            
            #line 80 "../../../MainWindow.xaml"
            this.CheckRestoreLightingOnExit.Unchecked += new System.Windows.RoutedEventHandler(this.CheckRestoreLightingOnExit_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 36:
            this.Check16MColours = ((System.Windows.Controls.CheckBox)(target));
            
            #line 81 "../../../MainWindow.xaml"
            this.Check16MColours.Checked += new System.Windows.RoutedEventHandler(this.Check16MColours_CheckChanged);
            
            #line default
            #line hidden
            
            #line 81 "../../../MainWindow.xaml"
            this.Check16MColours.Unchecked += new System.Windows.RoutedEventHandler(this.Check16MColours_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 37:
            this.CheckInvertM1 = ((System.Windows.Controls.CheckBox)(target));
            
            #line 82 "../../../MainWindow.xaml"
            this.CheckInvertM1.Checked += new System.Windows.RoutedEventHandler(this.CheckInvertM1_CheckChanged);
            
            #line default
            #line hidden
            
            #line 82 "../../../MainWindow.xaml"
            this.CheckInvertM1.Unchecked += new System.Windows.RoutedEventHandler(this.CheckInvertM1_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 38:
            this.UseSdkCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 83 "../../../MainWindow.xaml"
            this.UseSdkCheckBox.Checked += new System.Windows.RoutedEventHandler(this.UseSdkCheckBox_CheckChanged);
            
            #line default
            #line hidden
            
            #line 83 "../../../MainWindow.xaml"
            this.UseSdkCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.UseSdkCheckBox_Unchecked);
            
            #line default
            #line hidden
                return;
            case 39:
            this.AccentColorPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 89 "../../../MainWindow.xaml"
            this.AccentColorPicker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.AccentColorPicker_SelectedColorChanged);
            
            #line default
            #line hidden
                return;
            case 40:
            this.MouseSideLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 41:
            this.MouseSideComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 92 "../../../MainWindow.xaml"
            this.MouseSideComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.MouseSideComboBox_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 42:
            this.FftSizeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 43:
            this.FftSizeComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 94 "../../../MainWindow.xaml"
            this.FftSizeComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.FftSizeComboBox_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 44:
            this.ProgramAccentColorLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 45:
            this.DonateButton = ((System.Windows.Controls.Button)(target));
            
            #line 103 "../../../MainWindow.xaml"
            this.DonateButton.Click += new System.Windows.RoutedEventHandler(this.DonateButton_Click);
            
            #line default
            #line hidden
                return;
            case 46:
            this.VisitWebsiteButton = ((System.Windows.Controls.Button)(target));
            
            #line 104 "../../../MainWindow.xaml"
            this.VisitWebsiteButton.Click += new System.Windows.RoutedEventHandler(this.VisitWebsiteButton_Click);
            
            #line default
            #line hidden
                return;
            case 47:
            this.languageComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 112 "../../../MainWindow.xaml"
            this.languageComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.languageComboBox_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 48:
            this.CpuRefreshRateLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 49:
            this.CpuRefreshRateUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 116 "../../../MainWindow.xaml"
            this.CpuRefreshRateUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.CpuRefreshRateUpDown_ValueChanged);
            
            #line default
            #line hidden
                return;
            case 50:
            this.GpuRefreshRateLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 51:
            this.GpuRefreshRateUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 120 "../../../MainWindow.xaml"
            this.GpuRefreshRateUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.GpuRefreshRateUpDown_ValueChanged);
            
            #line default
            #line hidden
                return;
            case 52:
            this.CuePathLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 53:
            this.CuePathTextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 123 "../../../MainWindow.xaml"
            this.CuePathTextBox.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.CuePathTextBox_MouseDoubleClick);
            
            #line default
            #line hidden
            
            #line 123 "../../../MainWindow.xaml"
            this.CuePathTextBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.CuePathTextBox_TextChanged);
            
            #line default
            #line hidden
                return;
            case 54:
            this.GridSettingsRight = ((System.Windows.Controls.Grid)(target));
                return;
            case 55:
            this.KeyboardModelLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 56:
            this.KeyboardModelComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 131 "../../../MainWindow.xaml"
            this.KeyboardModelComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.PeripheralsSettingsChanged);
            
            #line default
            #line hidden
                return;
            case 57:
            this.KeyboardLayoutLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 58:
            this.KeyboardLayoutComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 135 "../../../MainWindow.xaml"
            this.KeyboardLayoutComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.PeripheralsSettingsChanged);
            
            #line default
            #line hidden
                return;
            case 59:
            this.MouseModelLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 60:
            this.MouseModelComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 139 "../../../MainWindow.xaml"
            this.MouseModelComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.PeripheralsSettingsChanged);
            
            #line default
            #line hidden
                return;
            case 61:
            this.MousepadModelLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 62:
            this.MousepadModelComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 143 "../../../MainWindow.xaml"
            this.MousepadModelComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.PeripheralsSettingsChanged);
            
            #line default
            #line hidden
                return;
            case 63:
            this.AudioOutputDeviceRadioButton = ((System.Windows.Controls.RadioButton)(target));
            
            #line 148 "../../../MainWindow.xaml"
            this.AudioOutputDeviceRadioButton.Checked += new System.Windows.RoutedEventHandler(this.AudioDeviceRadioButtons_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 64:
            this.UseDefaultOutputDevice = ((System.Windows.Controls.CheckBox)(target));
            
            #line 149 "../../../MainWindow.xaml"
            this.UseDefaultOutputDevice.Checked += new System.Windows.RoutedEventHandler(this.UseDefaultOutputDevice_CheckChanged);
            
            #line default
            #line hidden
            
            #line 149 "../../../MainWindow.xaml"
            this.UseDefaultOutputDevice.Unchecked += new System.Windows.RoutedEventHandler(this.UseDefaultOutputDevice_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 65:
            this.AudioOutputDeviceComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 150 "../../../MainWindow.xaml"
            this.AudioOutputDeviceComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.AudioOutputDeviceComboBox_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 66:
            this.AudioInputDeviceRadioButton = ((System.Windows.Controls.RadioButton)(target));
            
            #line 155 "../../../MainWindow.xaml"
            this.AudioInputDeviceRadioButton.Checked += new System.Windows.RoutedEventHandler(this.AudioDeviceRadioButtons_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 67:
            this.UseDefaultInputDevice = ((System.Windows.Controls.CheckBox)(target));
            
            #line 156 "../../../MainWindow.xaml"
            this.UseDefaultInputDevice.Checked += new System.Windows.RoutedEventHandler(this.UseDefaultInputDevice_CheckChanged);
            
            #line default
            #line hidden
            
            #line 156 "../../../MainWindow.xaml"
            this.UseDefaultInputDevice.Unchecked += new System.Windows.RoutedEventHandler(this.UseDefaultInputDevice_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 68:
            this.AudioInputDeviceComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 157 "../../../MainWindow.xaml"
            this.AudioInputDeviceComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.AudioInputDeviceComboBox_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 69:
            this.RenderFpsLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 70:
            this.RenderFpsUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 165 "../../../MainWindow.xaml"
            this.RenderFpsUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.RenderFpsUpDownUpDown_ValueChanged);
            
            #line default
            #line hidden
                return;
            case 71:
            this.OutputFpsLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 72:
            this.OutputFpsUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 169 "../../../MainWindow.xaml"
            this.OutputFpsUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.OutputFpsUpDown_ValueChanged);
            
            #line default
            #line hidden
                return;
            case 73:
            this.ActualFramesPerSecond = ((System.Windows.Controls.Label)(target));
                return;
            case 74:
            this.GridProfiles = ((System.Windows.Controls.Grid)(target));
                return;
            case 75:
            this.IdleProfileCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 173 "../../../MainWindow.xaml"
            this.IdleProfileCheckBox.Checked += new System.Windows.RoutedEventHandler(this.IdleProfileCheckBox_CheckChanged);
            
            #line default
            #line hidden
            
            #line 173 "../../../MainWindow.xaml"
            this.IdleProfileCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.IdleProfileCheckBox_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 76:
            this.IdleProfileComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 174 "../../../MainWindow.xaml"
            this.IdleProfileComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ProfileComboBoxes_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 77:
            this.IdleTimeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 78:
            this.IdleTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 176 "../../../MainWindow.xaml"
            this.IdleTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ProfileUpDowns_ValueChanged);
            
            #line default
            #line hidden
                return;
            case 79:
            this.AudioProfileCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 180 "../../../MainWindow.xaml"
            this.AudioProfileCheckBox.Checked += new System.Windows.RoutedEventHandler(this.AudioProfileCheckBox_CheckChanged);
            
            #line default
            #line hidden
            
            #line 180 "../../../MainWindow.xaml"
            this.AudioProfileCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.AudioProfileCheckBox_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 80:
            this.AudioProfileComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 181 "../../../MainWindow.xaml"
            this.AudioProfileComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ProfileComboBoxes_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 81:
            this.AudioTimeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 82:
            this.AudioTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 183 "../../../MainWindow.xaml"
            this.AudioTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ProfileUpDowns_ValueChanged);
            
            #line default
            #line hidden
                return;
            case 83:
            this.SilenceProfileCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 187 "../../../MainWindow.xaml"
            this.SilenceProfileCheckBox.Checked += new System.Windows.RoutedEventHandler(this.SilenceProfileCheckBox_CheckChanged);
            
            #line default
            #line hidden
            
            #line 187 "../../../MainWindow.xaml"
            this.SilenceProfileCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.SilenceProfileCheckBox_CheckChanged);
            
            #line default
            #line hidden
                return;
            case 84:
            this.SilenceProfileComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 188 "../../../MainWindow.xaml"
            this.SilenceProfileComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ProfileComboBoxes_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 85:
            this.SilenceTimeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 86:
            this.SilenceTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 190 "../../../MainWindow.xaml"
            this.SilenceTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ProfileUpDowns_ValueChanged);
            
            #line default
            #line hidden
                return;
            case 87:
            this.VolumeThresholdLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 88:
            this.VolumeThresholdUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 192 "../../../MainWindow.xaml"
            this.VolumeThresholdUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ProfileUpDowns_ValueChanged);
            
            #line default
            #line hidden
                return;
            case 89:
            this.ProfileUnsavedChanges = ((System.Windows.Controls.Label)(target));
                return;
            case 90:
            this.ProfilesSwitchInfo = ((System.Windows.Controls.Label)(target));
                return;
            case 91:
            this.CurrentProfileLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 92:
            this.ProfilesListBox = ((System.Windows.Controls.ListBox)(target));
                return;
            case 93:
            this.ProfileNewButton = ((System.Windows.Controls.Button)(target));
            
            #line 196 "../../../MainWindow.xaml"
            this.ProfileNewButton.Click += new System.Windows.RoutedEventHandler(this.ProfileNewButton_Click);
            
            #line default
            #line hidden
                return;
            case 94:
            this.ProfileSaveButton = ((System.Windows.Controls.Button)(target));
            
            #line 197 "../../../MainWindow.xaml"
            this.ProfileSaveButton.Click += new System.Windows.RoutedEventHandler(this.ProfileSaveButton_Click);
            
            #line default
            #line hidden
                return;
            case 95:
            this.ProfileSaveAsButton = ((System.Windows.Controls.Button)(target));
            
            #line 198 "../../../MainWindow.xaml"
            this.ProfileSaveAsButton.Click += new System.Windows.RoutedEventHandler(this.ProfileSaveAsButton_Click);
            
            #line default
            #line hidden
                return;
            case 96:
            this.ProfileLoadButton = ((System.Windows.Controls.Button)(target));
            
            #line 199 "../../../MainWindow.xaml"
            this.ProfileLoadButton.Click += new System.Windows.RoutedEventHandler(this.ProfileLoadButton_Click);
            
            #line default
            #line hidden
                return;
            case 97:
            this.ProfileBrowseButton = ((System.Windows.Controls.Button)(target));
            
            #line 200 "../../../MainWindow.xaml"
            this.ProfileBrowseButton.Click += new System.Windows.RoutedEventHandler(this.ProfileBrowseButton_Click);
            
            #line default
            #line hidden
                return;
            case 98:
            this.ProfileDeleteButton = ((System.Windows.Controls.Button)(target));
            
            #line 201 "../../../MainWindow.xaml"
            this.ProfileDeleteButton.Click += new System.Windows.RoutedEventHandler(this.ProfileDeleteButton_Click);
            
            #line default
            #line hidden
                return;
            case 99:
            this.GridEffectEdit = ((System.Windows.Controls.Grid)(target));
                return;
            case 100:
            this.GridEffectEditFooter = ((System.Windows.Controls.Grid)(target));
                return;
            case 101:
            this.EffectEditAcceptButton = ((System.Windows.Controls.Button)(target));
            
            #line 205 "../../../MainWindow.xaml"
            this.EffectEditAcceptButton.Click += new System.Windows.RoutedEventHandler(this.EffectEditAcceptButton_Click);
            
            #line default
            #line hidden
                return;
            case 102:
            this.EffectEditCancelButton = ((System.Windows.Controls.Button)(target));
            
            #line 206 "../../../MainWindow.xaml"
            this.EffectEditCancelButton.Click += new System.Windows.RoutedEventHandler(this.EffectEditCancelButton_Click);
            
            #line default
            #line hidden
                return;
            case 103:
            this.ToggleKeyboardViewButton = ((System.Windows.Controls.Button)(target));
            
            #line 215 "../../../MainWindow.xaml"
            this.ToggleKeyboardViewButton.Click += new System.Windows.RoutedEventHandler(this.ToggleKeyboardViewButton_Click);
            
            #line default
            #line hidden
                return;
            case 104:
            this.KeyboardSelectAllButton = ((System.Windows.Controls.Button)(target));
            
            #line 260 "../../../MainWindow.xaml"
            this.KeyboardSelectAllButton.Click += new System.Windows.RoutedEventHandler(this.KeyboardSelectAllButton_Click);
            
            #line default
            #line hidden
                return;
            case 105:
            this.KeyboardSelectNoneButton = ((System.Windows.Controls.Button)(target));
            
            #line 262 "../../../MainWindow.xaml"
            this.KeyboardSelectNoneButton.Click += new System.Windows.RoutedEventHandler(this.KeyboardSelectNoneButton_Click);
            
            #line default
            #line hidden
                return;
            case 106:
            this.GridColor = ((System.Windows.Controls.Grid)(target));
                return;
            case 107:
            this.ColorEffectLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 108:
            this.ColorEffectComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 281 "../../../MainWindow.xaml"
            this.ColorEffectComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ColorEffectComboBox_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 109:
            this.ColorEffect_Solid_Grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 110:
            this.ColorEffect_Solid_Label = ((System.Windows.Controls.Label)(target));
                return;
            case 111:
            this.ColorEffect_Solid_ColorPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 285 "../../../MainWindow.xaml"
            this.ColorEffect_Solid_ColorPicker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 112:
            this.ColorEffect_Breathe_Grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 113:
            this.ColorEffect_Breathe_Color1Label = ((System.Windows.Controls.Label)(target));
                return;
            case 114:
            this.ColorEffect_Breathe_Color1ColorPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 291 "../../../MainWindow.xaml"
            this.ColorEffect_Breathe_Color1ColorPicker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 115:
            this.ColorEffect_Breathe_Time1Label = ((System.Windows.Controls.Label)(target));
                return;
            case 116:
            this.ColorEffect_Breathe_Time1UpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 293 "../../../MainWindow.xaml"
            this.ColorEffect_Breathe_Time1UpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 117:
            this.ColorEffect_Breathe_TimeTransitionLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 118:
            this.ColorEffect_Breathe_TimeTransitionUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 298 "../../../MainWindow.xaml"
            this.ColorEffect_Breathe_TimeTransitionUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 119:
            this.ColorEffect_Breathe_Color2Label = ((System.Windows.Controls.Label)(target));
                return;
            case 120:
            this.ColorEffect_Breathe_Color2ColorPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 301 "../../../MainWindow.xaml"
            this.ColorEffect_Breathe_Color2ColorPicker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 121:
            this.ColorEffect_Breathe_Time2Label = ((System.Windows.Controls.Label)(target));
                return;
            case 122:
            this.ColorEffect_Breathe_Time2UpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 303 "../../../MainWindow.xaml"
            this.ColorEffect_Breathe_Time2UpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 123:
            this.ColorEffect_SpectrumCycle_Grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 124:
            this.ColorEffect_SpectrumCycle_CycleLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 125:
            this.ColorEffect_SpectrumCycle_CycleTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 309 "../../../MainWindow.xaml"
            this.ColorEffect_SpectrumCycle_CycleTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 126:
            this.ColorEffect_SpectrumCycle_BrightnessLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 127:
            this.ColorEffect_SpectrumCycle_BrightnessUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 314 "../../../MainWindow.xaml"
            this.ColorEffect_SpectrumCycle_BrightnessUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 128:
            this.ColorEffect_SpectrumCycle_OpacityLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 129:
            this.ColorEffect_SpectrumCycle_OpacityUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 317 "../../../MainWindow.xaml"
            this.ColorEffect_SpectrumCycle_OpacityUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 130:
            this.ColorEffect_SpectrumCycle_InvertCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 322 "../../../MainWindow.xaml"
            this.ColorEffect_SpectrumCycle_InvertCheckBox.Checked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 322 "../../../MainWindow.xaml"
            this.ColorEffect_SpectrumCycle_InvertCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 131:
            this.ColorEffect_Gradient_Grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 132:
            this.ColorEffect_Gradient_Color1Label = ((System.Windows.Controls.Label)(target));
                return;
            case 133:
            this.ColorEffect_Gradient_Color1Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 328 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color1Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 134:
            this.ColorEffect_Gradient_Color2Label = ((System.Windows.Controls.Label)(target));
                return;
            case 135:
            this.ColorEffect_Gradient_Color2Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 334 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color2Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 136:
            this.ColorEffect_Gradient_Color3Label = ((System.Windows.Controls.Label)(target));
                return;
            case 137:
            this.ColorEffect_Gradient_Color3Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 337 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color3Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 138:
            this.ColorEffect_Gradient_Color3CheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 338 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color3CheckBox.Checked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 338 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color3CheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 139:
            this.ColorEffect_Gradient_Color4Label = ((System.Windows.Controls.Label)(target));
                return;
            case 140:
            this.ColorEffect_Gradient_Color4Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 340 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color4Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 141:
            this.ColorEffect_Gradient_Color4CheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 341 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color4CheckBox.Checked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 341 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color4CheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 142:
            this.ColorEffect_Gradient_Color5Label = ((System.Windows.Controls.Label)(target));
                return;
            case 143:
            this.ColorEffect_Gradient_Color5Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 343 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color5Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 144:
            this.ColorEffect_Gradient_Color5CheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 344 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color5CheckBox.Checked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 344 "../../../MainWindow.xaml"
            this.ColorEffect_Gradient_Color5CheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 145:
            this.ColorEffect_Rainbow_Grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 146:
            this.ColorEffect_Rainbow_CycleLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 147:
            this.ColorEffect_Rainbow_CycleTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 347 "../../../MainWindow.xaml"
            this.ColorEffect_Rainbow_CycleTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 148:
            this.ColorEffect_Rainbow_BrightnessLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 149:
            this.ColorEffect_Rainbow_BrightnessUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 352 "../../../MainWindow.xaml"
            this.ColorEffect_Rainbow_BrightnessUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 150:
            this.ColorEffect_Rainbow_OpacityLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 151:
            this.ColorEffect_Rainbow_OpacityUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 355 "../../../MainWindow.xaml"
            this.ColorEffect_Rainbow_OpacityUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 152:
            this.ColorEffect_Rainbow_InvertCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 360 "../../../MainWindow.xaml"
            this.ColorEffect_Rainbow_InvertCheckBox.Checked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 360 "../../../MainWindow.xaml"
            this.ColorEffect_Rainbow_InvertCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 153:
            this.ColorEffect_Rainbow_DirectionLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 154:
            this.ColorEffect_Rainbow_DirectionComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 364 "../../../MainWindow.xaml"
            this.ColorEffect_Rainbow_DirectionComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 155:
            this.ColorEffect_DefinedRows_Grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 156:
            this.ColorEffect_DefinedRows_Row7Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 369 "../../../MainWindow.xaml"
            this.ColorEffect_DefinedRows_Row7Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 157:
            this.ColorEffect_DefinedRows_Row6Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 373 "../../../MainWindow.xaml"
            this.ColorEffect_DefinedRows_Row6Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 158:
            this.ColorEffect_DefinedRows_Row5Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 377 "../../../MainWindow.xaml"
            this.ColorEffect_DefinedRows_Row5Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 159:
            this.ColorEffect_DefinedRows_Row4Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 381 "../../../MainWindow.xaml"
            this.ColorEffect_DefinedRows_Row4Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 160:
            this.ColorEffect_DefinedRows_Row3Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 385 "../../../MainWindow.xaml"
            this.ColorEffect_DefinedRows_Row3Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 161:
            this.ColorEffect_DefinedRows_Row2Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 389 "../../../MainWindow.xaml"
            this.ColorEffect_DefinedRows_Row2Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 162:
            this.ColorEffect_DefinedRows_Row1Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 393 "../../../MainWindow.xaml"
            this.ColorEffect_DefinedRows_Row1Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 163:
            this.ColorEffect_DefinedRows_Row7Label = ((System.Windows.Controls.Label)(target));
                return;
            case 164:
            this.ColorEffect_DefinedRows_Row6Label = ((System.Windows.Controls.Label)(target));
                return;
            case 165:
            this.ColorEffect_DefinedRows_Row5Label = ((System.Windows.Controls.Label)(target));
                return;
            case 166:
            this.ColorEffect_DefinedRows_Row4Label = ((System.Windows.Controls.Label)(target));
                return;
            case 167:
            this.ColorEffect_DefinedRows_Row3Label = ((System.Windows.Controls.Label)(target));
                return;
            case 168:
            this.ColorEffect_DefinedRows_Row2Label = ((System.Windows.Controls.Label)(target));
                return;
            case 169:
            this.ColorEffect_DefinedRows_Row1Label = ((System.Windows.Controls.Label)(target));
                return;
            case 170:
            this.ColorEffect_CpuUsage_Grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 171:
            this.ColorEffect_CpuUsage_Color1Label = ((System.Windows.Controls.Label)(target));
                return;
            case 172:
            this.ColorEffect_CpuUsage_Color1Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 400 "../../../MainWindow.xaml"
            this.ColorEffect_CpuUsage_Color1Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 173:
            this.ColorEffect_CpuUsage_Color2Label = ((System.Windows.Controls.Label)(target));
                return;
            case 174:
            this.ColorEffect_CpuUsage_Color2Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 402 "../../../MainWindow.xaml"
            this.ColorEffect_CpuUsage_Color2Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 175:
            this.ColorEffect_CpuUsage_Color3Label = ((System.Windows.Controls.Label)(target));
                return;
            case 176:
            this.ColorEffect_CpuUsage_Color3Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 404 "../../../MainWindow.xaml"
            this.ColorEffect_CpuUsage_Color3Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 177:
            this.ColorEffect_CpuUsage_Color4Label = ((System.Windows.Controls.Label)(target));
                return;
            case 178:
            this.ColorEffect_CpuUsage_Color4Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 406 "../../../MainWindow.xaml"
            this.ColorEffect_CpuUsage_Color4Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 179:
            this.ColorEffect_CpuUsage_Color5Label = ((System.Windows.Controls.Label)(target));
                return;
            case 180:
            this.ColorEffect_CpuUsage_Color5Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 408 "../../../MainWindow.xaml"
            this.ColorEffect_CpuUsage_Color5Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 181:
            this.ColorEffect_GpuUsage_Grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 182:
            this.ColorEffect_GpuUsage_Color1Label = ((System.Windows.Controls.Label)(target));
                return;
            case 183:
            this.ColorEffect_GpuUsage_Color1Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 411 "../../../MainWindow.xaml"
            this.ColorEffect_GpuUsage_Color1Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 184:
            this.ColorEffect_GpuUsage_Color2Label = ((System.Windows.Controls.Label)(target));
                return;
            case 185:
            this.ColorEffect_GpuUsage_Color2Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 413 "../../../MainWindow.xaml"
            this.ColorEffect_GpuUsage_Color2Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 186:
            this.ColorEffect_GpuUsage_Color3Label = ((System.Windows.Controls.Label)(target));
                return;
            case 187:
            this.ColorEffect_GpuUsage_Color3Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 415 "../../../MainWindow.xaml"
            this.ColorEffect_GpuUsage_Color3Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 188:
            this.ColorEffect_GpuUsage_Color4Label = ((System.Windows.Controls.Label)(target));
                return;
            case 189:
            this.ColorEffect_GpuUsage_Color4Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 417 "../../../MainWindow.xaml"
            this.ColorEffect_GpuUsage_Color4Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 190:
            this.ColorEffect_GpuUsage_Color5Label = ((System.Windows.Controls.Label)(target));
                return;
            case 191:
            this.ColorEffect_GpuUsage_Color5Picker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 419 "../../../MainWindow.xaml"
            this.ColorEffect_GpuUsage_Color5Picker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 192:
            this.ColorEffect_WindowsAccent_Grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 193:
            this.ColorEffect_WindowsAccent_Label = ((System.Windows.Controls.Label)(target));
                return;
            case 194:
            this.ColorEffect_WindowsAccent_RefreshTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 421 "../../../MainWindow.xaml"
            this.ColorEffect_WindowsAccent_RefreshTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.ColorSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 195:
            this.EffectAndKeyboardGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 196:
            this.GridEffect_FillAll = ((System.Windows.Controls.Grid)(target));
                return;
            case 197:
            this.GridEffect_FillAll_Label = ((System.Windows.Controls.Label)(target));
                return;
            case 198:
            this.GridEffect_Square = ((System.Windows.Controls.Grid)(target));
                return;
            case 199:
            this.GridEffect_Spectrograph = ((System.Windows.Controls.Grid)(target));
                return;
            case 200:
            this.GridEffect_Spectrograph_FftBinsPerPointLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 201:
            this.GridEffect_Spectrograph_FftBinsPerPointComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 481 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_FftBinsPerPointComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 202:
            this.GridEffect_Spectrograph_DecibelRangeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 203:
            this.GridEffect_Spectrograph_DbMinUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 485 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_DbMinUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 204:
            this.GridEffect_Spectrograph_DbToLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 205:
            this.GridEffect_Spectrograph_DbMaxUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 487 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_DbMaxUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 206:
            this.GridEffect_Spectrograph_FrequenciesLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 207:
            this.GridEffect_Spectrograph_FreqMinUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 489 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_FreqMinUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 208:
            this.GridEffect_Spectrograph_FreqToLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 209:
            this.GridEffect_Spectrograph_FreqMaxUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 491 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_FreqMaxUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 210:
            this.GridEffect_Spectrograph_HzLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 211:
            this.GridEffect_Spectrograph_WindowLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 212:
            this.GridEffect_Spectrograph_WindowComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 494 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_WindowComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 213:
            this.GridEffect_Spectrograph_LogVolumeCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 497 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_LogVolumeCheckBox.Checked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 497 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_LogVolumeCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 214:
            this.GridEffect_Spectrograph_LogFrequenciesCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 499 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_LogFrequenciesCheckBox.Checked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 499 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_LogFrequenciesCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 215:
            this.GridEffect_Spectrograph_FreqBoostCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 501 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_FreqBoostCheckBox.Checked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 501 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_FreqBoostCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 216:
            this.GridEffect_Spectrograph_FreqBoostUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 503 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_FreqBoostUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 217:
            this.GridEffect_Spectrograph_FreqBoostDbLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 218:
            this.GridEffect_Spectrograph_FadeTimeCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 505 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_FadeTimeCheckBox.Checked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 505 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_FadeTimeCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 219:
            this.GridEffect_Spectrograph_FadeTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 507 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_FadeTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 220:
            this.GridEffect_Spectrograph_FadeTimeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 221:
            this.GridEffect_Spectrograph_EffectsOnMouseCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 509 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_EffectsOnMouseCheckBox.Checked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
            
            #line 509 "../../../MainWindow.xaml"
            this.GridEffect_Spectrograph_EffectsOnMouseCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 222:
            this.GridEffect_RandomLights = ((System.Windows.Controls.Grid)(target));
                return;
            case 223:
            this.GridEffect_RandomLights_Settings = ((System.Windows.Controls.Grid)(target));
                return;
            case 224:
            this.GridEffect_RandomLights_StartTypeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 225:
            this.GridEffect_RandomLights_StartTypeComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 515 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_StartTypeComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.GridEffect_RandomLights_StartTypeComboBox_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 226:
            this.GridEffect_RandomLights_StartColorEditButton = ((System.Windows.Controls.Button)(target));
            
            #line 521 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_StartColorEditButton.Click += new System.Windows.RoutedEventHandler(this.GridEffect_RandomLights_StartColorEditButton_Click);
            
            #line default
            #line hidden
                return;
            case 227:
            this.GridEffect_RandomLights_StartColorPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 523 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_StartColorPicker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 228:
            this.GridEffect_RandomLights_EndTypeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 229:
            this.GridEffect_RandomLights_EndTypeComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 530 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_EndTypeComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.GridEffect_RandomLights_EndTypeComboBox_SelectionChanged);
            
            #line default
            #line hidden
                return;
            case 230:
            this.GridEffect_RandomLights_EndColorEditButton = ((System.Windows.Controls.Button)(target));
            
            #line 536 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_EndColorEditButton.Click += new System.Windows.RoutedEventHandler(this.GridEffect_RandomLights_EndColorEditButton_Click);
            
            #line default
            #line hidden
                return;
            case 231:
            this.GridEffect_RandomLights_EndColorPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
            
            #line 538 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_EndColorPicker.SelectedColorChanged += new System.Windows.RoutedPropertyChangedEventHandler<System.Nullable<System.Windows.Media.Color>>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 232:
            this.GridEffect_RandomLights_SolidTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 540 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_SolidTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 233:
            this.GridEffect_RandomLights_SolidTimeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 234:
            this.GridEffect_RandomLights_FadeTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 542 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_FadeTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 235:
            this.GridEffect_RandomLights_FadeTimeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 236:
            this.GridEffect_RandomLights_ColorGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 237:
            this.GridEffect_RandomLights_ColorLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 238:
            this.GridEffect_RandomLights_ColorSliders = ((CorsairEffectsEngine.Controls.RgbSliders)(target));
                return;
            case 239:
            this.GridEffect_RandomLights_AcceptButton = ((System.Windows.Controls.Button)(target));
            
            #line 551 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_AcceptButton.Click += new System.Windows.RoutedEventHandler(this.GridEffect_RandomLights_AcceptButton_Click);
            
            #line default
            #line hidden
                return;
            case 240:
            this.GridEffect_RandomLights_CancelButton = ((System.Windows.Controls.Button)(target));
            
            #line 552 "../../../MainWindow.xaml"
            this.GridEffect_RandomLights_CancelButton.Click += new System.Windows.RoutedEventHandler(this.GridEffect_RandomLights_CancelButton_Click);
            
            #line default
            #line hidden
                return;
            case 241:
            this.GridEffect_Swipe = ((System.Windows.Controls.Grid)(target));
                return;
            case 242:
            this.GridEffect_Swipe_StyleLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 243:
            this.GridEffect_Swipe_StyleComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 560 "../../../MainWindow.xaml"
            this.GridEffect_Swipe_StyleComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 244:
            this.GridEffect_Swipe_TimeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 245:
            this.GridEffect_Swipe_TimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 564 "../../../MainWindow.xaml"
            this.GridEffect_Swipe_TimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 246:
            this.GridEffect_Swipe_EdgeFadeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 247:
            this.GridEffect_Swipe_EdgeFadeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 568 "../../../MainWindow.xaml"
            this.GridEffect_Swipe_EdgeFadeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 248:
            this.GridEffect_Swipe_WidthLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 249:
            this.GridEffect_Swipe_WidthUpDown = ((Xceed.Wpf.Toolkit.DoubleUpDown)(target));
            
            #line 570 "../../../MainWindow.xaml"
            this.GridEffect_Swipe_WidthUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.GridEffect_Swipe_WidthUpDown_ValueChanged);
            
            #line default
            #line hidden
                return;
            case 250:
            this.GridEffect_CpuUsage = ((System.Windows.Controls.Grid)(target));
                return;
            case 251:
            this.GridEffect_CpuUsage_StyleLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 252:
            this.GridEffect_CpuUsage_StyleComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 575 "../../../MainWindow.xaml"
            this.GridEffect_CpuUsage_StyleComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 253:
            this.GridEffect_CpuUsage_BarDirectionLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 254:
            this.GridEffect_CpuUsage_BarDirectionComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 577 "../../../MainWindow.xaml"
            this.GridEffect_CpuUsage_BarDirectionComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 255:
            this.GridEffect_CpuUsage_GraphDirectionLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 256:
            this.GridEffect_CpuUsage_GraphDirectionComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 579 "../../../MainWindow.xaml"
            this.GridEffect_CpuUsage_GraphDirectionComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 257:
            this.GridEffect_Reactive = ((System.Windows.Controls.Grid)(target));
                return;
            case 258:
            this.GridEffect_Reactive_Settings = ((System.Windows.Controls.Grid)(target));
                return;
            case 259:
            this.GridEffect_Reactive_SolidTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 584 "../../../MainWindow.xaml"
            this.GridEffect_Reactive_SolidTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 260:
            this.GridEffect_Reactive_SolidTimeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 261:
            this.GridEffect_Reactive_FadeTimeUpDown = ((Xceed.Wpf.Toolkit.IntegerUpDown)(target));
            
            #line 586 "../../../MainWindow.xaml"
            this.GridEffect_Reactive_FadeTimeUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.EffectSettingsToLayer);
            
            #line default
            #line hidden
                return;
            case 262:
            this.GridEffect_Reactive_FadeTimeLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 263:
            this.KeyboardViewGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 264:
            this.KeyboardViewBox = ((System.Windows.Controls.Viewbox)(target));
            
            #line 590 "../../../MainWindow.xaml"
            this.KeyboardViewBox.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.KeyboardViewBox_MouseUp);
            
            #line default
            #line hidden
                return;
            case 265:
            this.KeyboardImageGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 266:
            this.GridForegroundHeatmap = ((System.Windows.Controls.Grid)(target));
                return;
            case 267:
            this.fgHeatmapColorMostLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 268:
            this.fgHeatmapColorMostPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
                return;
            case 269:
            this.fgHeatmapColorLeastLabel = ((System.Windows.Controls.Label)(target));
                return;
            case 270:
            this.fgHeatmapColorLeastPicker = ((Xceed.Wpf.Toolkit.ColorPicker)(target));
                return;
            case 271:
            this.fgHeatmapResetCountButton = ((System.Windows.Controls.Button)(target));
            
            #line 598 "../../../MainWindow.xaml"
            this.fgHeatmapResetCountButton.Click += new System.Windows.RoutedEventHandler(this.fgHeatmapResetCountButton_Click);
            
            #line default
            #line hidden
                return;
            }
            this._contentLoaded = true;
        }
    }
}
