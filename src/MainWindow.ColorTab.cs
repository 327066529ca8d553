/*
 * Keeps EditingLayer's colour settings and the colour-tab controls in step, in both directions.
 * ColorSettingsToWindow pushes each stored colour, time, brightness, opacity and flag into its
 * picker, up-down or check box. The parameterless ColorSettingsToLayer reads them all back, and
 * three handler overloads route routed, value-change and selection-change events into it. Both
 * directions work on the shared EditingLayer, and only the read-back checks the EditingLoaded flag
 * first. SetLayerDefaults fills a layer's colour block with starting values, including the
 * gradient offsets, which neither sync method touches.
 */
using CorsairEffectsEngine.EngineComponents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Xceed.Wpf.Toolkit.Primitives;

namespace CorsairEffectsEngine
{
    public partial class MainWindow : Window
	{
		// Events.
		private void ColorSettingsToLayer()
		{
			// While EditingLoaded is false the method returns at once, so change events raised
			// before a layer is ready for editing write nothing into EditingLayer.
			if (!this.EditingLoaded) { return; }

			// The effect combo box must have a selection that is a NameIdPair; a null SelectedItem
			// makes the .ID access throw. The layer stores the pair's ID string, not its display
			// text.
			this.EditingLayer.Colors.SelectedEffect = ((NameIdPair)this.ColorEffectComboBox.SelectedItem).ID;

			// SelectedColor is nullable, so this explicit Color cast and each one below needs the
			// picker to hold a colour. A cleared picker makes the cast throw
			// InvalidOperationException, and every field after it stays unwritten.
			this.EditingLayer.Colors.Solid.Color = (Color)this.ColorEffect_Solid_ColorPicker.SelectedColor;
			this.EditingLayer.Colors.Breathe.Color1 = (Color)this.ColorEffect_Breathe_Color1ColorPicker.SelectedColor;
			this.EditingLayer.Colors.Breathe.Color2 = (Color)this.ColorEffect_Breathe_Color2ColorPicker.SelectedColor;
			// An empty up-down gives null, which ?? turns into 0, so a cleared time field is
			// stored as zero rather than left unchanged.
			this.EditingLayer.Colors.Breathe.Color1Time = this.ColorEffect_Breathe_Time1UpDown.Value ?? 0;
			this.EditingLayer.Colors.Breathe.TransitionTime = this.ColorEffect_Breathe_TimeTransitionUpDown.Value ?? 0;
			this.EditingLayer.Colors.Breathe.Color2Time = this.ColorEffect_Breathe_Time2UpDown.Value ?? 0;

			this.EditingLayer.Colors.SpectrumCycle.CycleTime = this.ColorEffect_SpectrumCycle_CycleTimeUpDown.Value ?? 0;
			// Brightness and opacity are narrowed to byte, so the stored range is 0 to 255, and an
			// empty field stores 0.
			this.EditingLayer.Colors.SpectrumCycle.Brightness = (byte)(this.ColorEffect_SpectrumCycle_BrightnessUpDown.Value ?? 0);
			this.EditingLayer.Colors.SpectrumCycle.Opacity = (byte)(this.ColorEffect_SpectrumCycle_OpacityUpDown.Value ?? 0);
			// IsChecked.Value needs the check box to be checked or unchecked; an indeterminate
			// (null) state throws here.
			this.EditingLayer.Colors.SpectrumCycle.Invert = this.ColorEffect_SpectrumCycle_InvertCheckBox.IsChecked.Value;

			this.EditingLayer.Colors.Gradient.Color1 = (Color)this.ColorEffect_Gradient_Color1Picker.SelectedColor;
			this.EditingLayer.Colors.Gradient.Color2 = (Color)this.ColorEffect_Gradient_Color2Picker.SelectedColor;
			this.EditingLayer.Colors.Gradient.Color3 = (Color)this.ColorEffect_Gradient_Color3Picker.SelectedColor;
			this.EditingLayer.Colors.Gradient.Color4 = (Color)this.ColorEffect_Gradient_Color4Picker.SelectedColor;
			this.EditingLayer.Colors.Gradient.Color5 = (Color)this.ColorEffect_Gradient_Color5Picker.SelectedColor;
			// The enable flags take the nullable IsChecked as it is, so whatever state the check
			// box has, null included, reaches the layer; Rainbow.Invert below is copied the same
			// way.
			this.EditingLayer.Colors.Gradient.Color3Enabled = this.ColorEffect_Gradient_Color3CheckBox.IsChecked;
			this.EditingLayer.Colors.Gradient.Color4Enabled = this.ColorEffect_Gradient_Color4CheckBox.IsChecked;
			this.EditingLayer.Colors.Gradient.Color5Enabled = this.ColorEffect_Gradient_Color5CheckBox.IsChecked;

			this.EditingLayer.Colors.Rainbow.CycleTime = this.ColorEffect_Rainbow_CycleTimeUpDown.Value ?? 0;
			this.EditingLayer.Colors.Rainbow.Brightness = (byte)(this.ColorEffect_Rainbow_BrightnessUpDown.Value ?? 0);
			this.EditingLayer.Colors.Rainbow.Opacity = (byte)(this.ColorEffect_Rainbow_OpacityUpDown.Value ?? 0);
			this.EditingLayer.Colors.Rainbow.Invert = this.ColorEffect_Rainbow_InvertCheckBox.IsChecked;
			// Direction is stored as the selected pair's ID, the same kind of string that
			// SetLayerDefaults writes, for example "directionRight".
			this.EditingLayer.Colors.Rainbow.Direction = ((NameIdPair)this.ColorEffect_Rainbow_DirectionComboBox.SelectedItem).ID;

			// Rows map one to one: picker RowN feeds DefinedRows.ColorN for N from 1 to 7.
			this.EditingLayer.Colors.DefinedRows.Color1 = (Color)this.ColorEffect_DefinedRows_Row1Picker.SelectedColor;
			this.EditingLayer.Colors.DefinedRows.Color2 = (Color)this.ColorEffect_DefinedRows_Row2Picker.SelectedColor;
			this.EditingLayer.Colors.DefinedRows.Color3 = (Color)this.ColorEffect_DefinedRows_Row3Picker.SelectedColor;
			this.EditingLayer.Colors.DefinedRows.Color4 = (Color)this.ColorEffect_DefinedRows_Row4Picker.SelectedColor;
			this.EditingLayer.Colors.DefinedRows.Color5 = (Color)this.ColorEffect_DefinedRows_Row5Picker.SelectedColor;
			this.EditingLayer.Colors.DefinedRows.Color6 = (Color)this.ColorEffect_DefinedRows_Row6Picker.SelectedColor;
			this.EditingLayer.Colors.DefinedRows.Color7 = (Color)this.ColorEffect_DefinedRows_Row7Picker.SelectedColor;

			// CPU and GPU usage each keep five colours, copied in picker order from Color1 to
			// Color5.
			this.EditingLayer.Colors.CpuUsage.Color1 = (Color)this.ColorEffect_CpuUsage_Color1Picker.SelectedColor;
			this.EditingLayer.Colors.CpuUsage.Color2 = (Color)this.ColorEffect_CpuUsage_Color2Picker.SelectedColor;
			this.EditingLayer.Colors.CpuUsage.Color3 = (Color)this.ColorEffect_CpuUsage_Color3Picker.SelectedColor;
			this.EditingLayer.Colors.CpuUsage.Color4 = (Color)this.ColorEffect_CpuUsage_Color4Picker.SelectedColor;
			this.EditingLayer.Colors.CpuUsage.Color5 = (Color)this.ColorEffect_CpuUsage_Color5Picker.SelectedColor;

			this.EditingLayer.Colors.GpuUsage.Color1 = (Color)this.ColorEffect_GpuUsage_Color1Picker.SelectedColor;
			this.EditingLayer.Colors.GpuUsage.Color2 = (Color)this.ColorEffect_GpuUsage_Color2Picker.SelectedColor;
			this.EditingLayer.Colors.GpuUsage.Color3 = (Color)this.ColorEffect_GpuUsage_Color3Picker.SelectedColor;
			this.EditingLayer.Colors.GpuUsage.Color4 = (Color)this.ColorEffect_GpuUsage_Color4Picker.SelectedColor;
			this.EditingLayer.Colors.GpuUsage.Color5 = (Color)this.ColorEffect_GpuUsage_Color5Picker.SelectedColor;

			this.EditingLayer.Colors.WindowsAccent.RefreshTime = this.ColorEffect_WindowsAccent_RefreshTimeUpDown.Value ?? 0;
		}
		// Update window elements from EditingLayer.
		private void ColorSettingsToWindow()
		{
			// No EditingLoaded check is made here. If EditingLoaded is already true while this
			// runs, a change handler wired to ColorSettingsToLayer and fired by these assignments
			// would copy the partly updated controls back into the layer.
			this.ColorEffect_Solid_ColorPicker.SelectedColor = this.EditingLayer.Colors.Solid.Color;
			this.ColorEffect_Breathe_Color1ColorPicker.SelectedColor = this.EditingLayer.Colors.Breathe.Color1;
			this.ColorEffect_Breathe_Color2ColorPicker.SelectedColor = this.EditingLayer.Colors.Breathe.Color2;
			this.ColorEffect_Breathe_Time1UpDown.Value = this.EditingLayer.Colors.Breathe.Color1Time;
			this.ColorEffect_Breathe_TimeTransitionUpDown.Value = this.EditingLayer.Colors.Breathe.TransitionTime;
			this.ColorEffect_Breathe_Time2UpDown.Value = this.EditingLayer.Colors.Breathe.Color2Time;

			this.ColorEffect_SpectrumCycle_CycleTimeUpDown.Value = this.EditingLayer.Colors.SpectrumCycle.CycleTime;
			// The byte brightness and opacity widen implicitly into the up-downs, so these
			// controls receive values from 0 to 255.
			this.ColorEffect_SpectrumCycle_BrightnessUpDown.Value = this.EditingLayer.Colors.SpectrumCycle.Brightness;
			this.ColorEffect_SpectrumCycle_OpacityUpDown.Value = this.EditingLayer.Colors.SpectrumCycle.Opacity;
			this.ColorEffect_SpectrumCycle_InvertCheckBox.IsChecked = this.EditingLayer.Colors.SpectrumCycle.Invert;

			this.ColorEffect_Gradient_Color1Picker.SelectedColor = this.EditingLayer.Colors.Gradient.Color1;
			this.ColorEffect_Gradient_Color2Picker.SelectedColor = this.EditingLayer.Colors.Gradient.Color2;
			this.ColorEffect_Gradient_Color3Picker.SelectedColor = this.EditingLayer.Colors.Gradient.Color3;
			this.ColorEffect_Gradient_Color4Picker.SelectedColor = this.EditingLayer.Colors.Gradient.Color4;
			this.ColorEffect_Gradient_Color5Picker.SelectedColor = this.EditingLayer.Colors.Gradient.Color5;
			this.ColorEffect_Gradient_Color3CheckBox.IsChecked = this.EditingLayer.Colors.Gradient.Color3Enabled;
			this.ColorEffect_Gradient_Color4CheckBox.IsChecked = this.EditingLayer.Colors.Gradient.Color4Enabled;
			this.ColorEffect_Gradient_Color5CheckBox.IsChecked = this.EditingLayer.Colors.Gradient.Color5Enabled;

			this.ColorEffect_Rainbow_CycleTimeUpDown.Value = this.EditingLayer.Colors.Rainbow.CycleTime;
			this.ColorEffect_Rainbow_BrightnessUpDown.Value = this.EditingLayer.Colors.Rainbow.Brightness;
			this.ColorEffect_Rainbow_OpacityUpDown.Value = this.EditingLayer.Colors.Rainbow.Opacity;
			this.ColorEffect_Rainbow_InvertCheckBox.IsChecked = this.EditingLayer.Colors.Rainbow.Invert;
			// This combo box is set through SelectedValue with the stored ID, while
			// ColorSettingsToLayer reads SelectedItem's ID. The round trip therefore depends on
			// SelectedValue resolving to the NameIdPair with that ID. An ID with no match leaves
			// nothing selected, and the next read-back would then fail on the null item.
			this.ColorEffect_Rainbow_DirectionComboBox.SelectedValue = this.EditingLayer.Colors.Rainbow.Direction;

			this.ColorEffect_DefinedRows_Row1Picker.SelectedColor = this.EditingLayer.Colors.DefinedRows.Color1;
			this.ColorEffect_DefinedRows_Row2Picker.SelectedColor = this.EditingLayer.Colors.DefinedRows.Color2;
			this.ColorEffect_DefinedRows_Row3Picker.SelectedColor = this.EditingLayer.Colors.DefinedRows.Color3;
			this.ColorEffect_DefinedRows_Row4Picker.SelectedColor = this.EditingLayer.Colors.DefinedRows.Color4;
			this.ColorEffect_DefinedRows_Row5Picker.SelectedColor = this.EditingLayer.Colors.DefinedRows.Color5;
			this.ColorEffect_DefinedRows_Row6Picker.SelectedColor = this.EditingLayer.Colors.DefinedRows.Color6;
			this.ColorEffect_DefinedRows_Row7Picker.SelectedColor = this.EditingLayer.Colors.DefinedRows.Color7;

			this.ColorEffect_CpuUsage_Color1Picker.SelectedColor = this.EditingLayer.Colors.CpuUsage.Color1;
			this.ColorEffect_CpuUsage_Color2Picker.SelectedColor = this.EditingLayer.Colors.CpuUsage.Color2;
			this.ColorEffect_CpuUsage_Color3Picker.SelectedColor = this.EditingLayer.Colors.CpuUsage.Color3;
			this.ColorEffect_CpuUsage_Color4Picker.SelectedColor = this.EditingLayer.Colors.CpuUsage.Color4;
			this.ColorEffect_CpuUsage_Color5Picker.SelectedColor = this.EditingLayer.Colors.CpuUsage.Color5;

			this.ColorEffect_GpuUsage_Color1Picker.SelectedColor = this.EditingLayer.Colors.GpuUsage.Color1;
			this.ColorEffect_GpuUsage_Color2Picker.SelectedColor = this.EditingLayer.Colors.GpuUsage.Color2;
			this.ColorEffect_GpuUsage_Color3Picker.SelectedColor = this.EditingLayer.Colors.GpuUsage.Color3;
			this.ColorEffect_GpuUsage_Color4Picker.SelectedColor = this.EditingLayer.Colors.GpuUsage.Color4;
			this.ColorEffect_GpuUsage_Color5Picker.SelectedColor = this.EditingLayer.Colors.GpuUsage.Color5;

			this.ColorEffect_WindowsAccent_RefreshTimeUpDown.Value = this.EditingLayer.Colors.WindowsAccent.RefreshTime;
		}

		/// <summary>
		/// The three overloads let one method name serve as the handler for plain routed events,
		/// object-typed property-change events and selection changes. Each ignores its arguments
		/// and re-reads every control.
		/// </summary>
		private void ColorSettingsToLayer(object sender, RoutedEventArgs e) { this.ColorSettingsToLayer(); }
		private void ColorSettingsToLayer(object sender, RoutedPropertyChangedEventArgs<object> e) { this.ColorSettingsToLayer(); }
		private void ColorSettingsToLayer(object sender, SelectionChangedEventArgs e) { this.ColorSettingsToLayer(); }

		/// <summary>
		/// Overwrites the colour settings on the given layer in place and reads no controls. After
		/// calling it, ColorSettingsToWindow must run before the controls show the new values.
		/// </summary>
		private void SetLayerDefaults(ref Layer layer)
		{
			// The effect is named by the same kind of ID string that ColorSettingsToLayer takes
			// from the effect combo box's NameIdPair.
			layer.Colors.SelectedEffect					= "effectColorRainbow";

			// Colours are given as alpha, red, green, blue, and every default in this method is
			// fully opaque with alpha 255.
			layer.Colors.Solid.Color					= Color.FromArgb(255, 255, 0, 127);

			layer.Colors.Breathe.Color1					= Color.FromArgb(255, 255, 000, 0);
			layer.Colors.Breathe.Color2					= Color.FromArgb(255, 0, 000, 255);
			layer.Colors.Breathe.Color1Time				= 2000;
			layer.Colors.Breathe.TransitionTime			= 2000;
			layer.Colors.Breathe.Color2Time				= 2000;

			layer.Colors.SpectrumCycle.CycleTime		= 5000;
			layer.Colors.SpectrumCycle.Brightness		= 255;
			layer.Colors.SpectrumCycle.Opacity			= 255;
			layer.Colors.SpectrumCycle.Invert			= false;

			// The gradient defaults run red, yellow, green, cyan, blue.
			layer.Colors.Gradient.Color1				= Color.FromArgb(255, 255, 0, 0);
			layer.Colors.Gradient.Color2				= Color.FromArgb(255, 255, 255, 0);
			layer.Colors.Gradient.Color3				= Color.FromArgb(255, 0, 255, 0);
			layer.Colors.Gradient.Color4				= Color.FromArgb(255, 0, 255, 255);
			layer.Colors.Gradient.Color5				= Color.FromArgb(255, 0, 0, 255);
			// The offsets space the five stops evenly from 0.0 to 1.0 in steps of 0.25. Neither
			// sync method in this class reads or writes them.
			layer.Colors.Gradient.Color1Offset			= 0.0;
			layer.Colors.Gradient.Color2Offset			= 0.25;
			layer.Colors.Gradient.Color3Offset			= 0.50;
			layer.Colors.Gradient.Color4Offset			= 0.75;
			layer.Colors.Gradient.Color5Offset			= 1.0;

			// All three optional stops start enabled, so their check boxes come up ticked once
			// ColorSettingsToWindow runs.
			layer.Colors.Gradient.Color3Enabled			= true;
			layer.Colors.Gradient.Color4Enabled			= true;
			layer.Colors.Gradient.Color5Enabled			= true;

			layer.Colors.Rainbow.CycleTime				= 5000;
			layer.Colors.Rainbow.Brightness				= 255;
			layer.Colors.Rainbow.Opacity				= 255;
			layer.Colors.Rainbow.Direction				= "directionRight";
			layer.Colors.Rainbow.Invert					= false;

			// Rows are assigned from 7 down to 1, but each is independent, so the order has no
			// effect. Rows 1 and 2 are red, row 3 yellow, and rows 4 to 7 green.
			layer.Colors.DefinedRows.Color7				= Color.FromArgb(255, 000, 255, 00);
			layer.Colors.DefinedRows.Color6				= Color.FromArgb(255, 000, 255, 00);
			layer.Colors.DefinedRows.Color5				= Color.FromArgb(255, 000, 255, 00);
			layer.Colors.DefinedRows.Color4				= Color.FromArgb(255, 000, 255, 00);
			layer.Colors.DefinedRows.Color3				= Color.FromArgb(255, 255, 255, 00);
			layer.Colors.DefinedRows.Color2				= Color.FromArgb(255, 255, 000, 00);
			layer.Colors.DefinedRows.Color1				= Color.FromArgb(255, 255, 000, 00);

			// CPU and GPU share the same five-step ramp: black, then (0,127,255), then
			// (0,255,127), then yellow, then red.
			layer.Colors.CpuUsage.Color1				= Color.FromArgb(255, 000, 000, 000);
			layer.Colors.CpuUsage.Color2				= Color.FromArgb(255, 000, 127, 255);
			layer.Colors.CpuUsage.Color3				= Color.FromArgb(255, 000, 255, 127);
			layer.Colors.CpuUsage.Color4				= Color.FromArgb(255, 255, 255, 000);
			layer.Colors.CpuUsage.Color5				= Color.FromArgb(255, 255, 000, 000);

			layer.Colors.GpuUsage.Color1				= Color.FromArgb(255, 000, 000, 000);
			layer.Colors.GpuUsage.Color2				= Color.FromArgb(255, 000, 127, 255);
			layer.Colors.GpuUsage.Color3				= Color.FromArgb(255, 000, 255, 127);
			layer.Colors.GpuUsage.Color4				= Color.FromArgb(255, 255, 255, 000);
			layer.Colors.GpuUsage.Color5				= Color.FromArgb(255, 255, 000, 000);

			layer.Colors.WindowsAccent.RefreshTime		= 1;
		}
	}
}
