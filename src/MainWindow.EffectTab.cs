/*
 * Mirrors the per-effect grid settings of EditingLayer (spectrograph, random lights, swipe, CPU
 * usage and reactive) between the layer and their controls. EffectSettingsToWindow writes each
 * stored value into its control and then calls UpdateKeyboardOverlay. EffectSettingsToLayer,
 * reached through the routed-event handler, reads the controls back unless EditingLoaded is false.
 * The combo boxes hold two kinds of item: some are matched by text, which is parsed or taken with
 * ToString, and others are NameIdPair items, whose ID is what the layer stores.
 */
using CorsairEffectsEngine.EngineComponents;
using System;
using System.Windows;

namespace CorsairEffectsEngine
{
	public partial class MainWindow : Window
	{
		// Update window elements from EditingLayer.
		private void EffectSettingsToWindow()
		{
			// BinsPerPoint is turned into text so SelectedValue can match an item by its text
			// form. EffectSettingsToLayer parses it back: 4 becomes "4" here, and Int32.Parse("4")
			// returns 4 there.
			this.GridEffect_Spectrograph_FftBinsPerPointComboBox.SelectedValue = this.EditingLayer.SpectroSettings.BinsPerPoint.ToString();
			this.GridEffect_Spectrograph_DbMinUpDown.Value = this.EditingLayer.SpectroSettings.DecibelsMin;
			this.GridEffect_Spectrograph_DbMaxUpDown.Value = this.EditingLayer.SpectroSettings.DecibelsMax;
			this.GridEffect_Spectrograph_FreqMinUpDown.Value = this.EditingLayer.SpectroSettings.FrequencyMin;
			this.GridEffect_Spectrograph_FreqMaxUpDown.Value = this.EditingLayer.SpectroSettings.FrequencyMax;
			// Window is set through SelectedValue but read back as SelectedItem.ToString(), so the
			// selected item's text must equal the stored Window string for the value to survive a
			// round trip.
			this.GridEffect_Spectrograph_WindowComboBox.SelectedValue = this.EditingLayer.SpectroSettings.Window;
			this.GridEffect_Spectrograph_LogVolumeCheckBox.IsChecked = this.EditingLayer.SpectroSettings.LogarithmicAmplitude;
			this.GridEffect_Spectrograph_LogFrequenciesCheckBox.IsChecked = this.EditingLayer.SpectroSettings.LogarithmicFrequency;
			this.GridEffect_Spectrograph_FreqBoostCheckBox.IsChecked = this.EditingLayer.SpectroSettings.UseFrequencyBoost;
			this.GridEffect_Spectrograph_FreqBoostUpDown.Value = this.EditingLayer.SpectroSettings.FrequencyBoost;
			this.GridEffect_Spectrograph_FadeTimeCheckBox.IsChecked = this.EditingLayer.SpectroSettings.UseFadeTime;
			this.GridEffect_Spectrograph_FadeTimeUpDown.Value = this.EditingLayer.SpectroSettings.FadeTime;

			// The NameIdPair combo boxes are set by ID here and read back through SelectedItem's
			// ID, the same pattern the colour tab uses.
			this.GridEffect_RandomLights_StartTypeComboBox.SelectedValue = this.EditingLayer.RandomLightsSettings.StartType;
			this.GridEffect_RandomLights_StartColorPicker.SelectedColor = this.EditingLayer.RandomLightsSettings.StartColor;
			this.GridEffect_RandomLights_EndTypeComboBox.SelectedValue = this.EditingLayer.RandomLightsSettings.EndType;
			this.GridEffect_RandomLights_EndColorPicker.SelectedColor = this.EditingLayer.RandomLightsSettings.EndColor;
			this.GridEffect_RandomLights_SolidTimeUpDown.Value = this.EditingLayer.RandomLightsSettings.SolidTime;
			this.GridEffect_RandomLights_FadeTimeUpDown.Value = this.EditingLayer.RandomLightsSettings.FadeTime;

			this.GridEffect_Swipe_StyleComboBox.SelectedValue = this.EditingLayer.SwipeSettings.Style;
			this.GridEffect_Swipe_TimeUpDown.Value = this.EditingLayer.SwipeSettings.Time;
			this.GridEffect_Swipe_EdgeFadeUpDown.Value = this.EditingLayer.SwipeSettings.EdgeFade;
			this.GridEffect_Swipe_WidthUpDown.Value = this.EditingLayer.SwipeSettings.Width;

			this.GridEffect_CpuUsage_StyleComboBox.SelectedValue = this.EditingLayer.CpuUsageSettings.Style;
			this.GridEffect_CpuUsage_BarDirectionComboBox.SelectedValue = this.EditingLayer.CpuUsageSettings.BarDirection;
			this.GridEffect_CpuUsage_GraphDirectionComboBox.SelectedValue = this.EditingLayer.CpuUsageSettings.GraphDirection;

			this.GridEffect_Reactive_SolidTimeUpDown.Value = this.EditingLayer.ReactiveSettings.SolidTime;
			this.GridEffect_Reactive_FadeTimeUpDown.Value = this.EditingLayer.ReactiveSettings.FadeTime;

			// This runs only after every control above has been updated from the layer.
			this.UpdateKeyboardOverlay();
		}

		// Update settings in EditingLayer when elements have changed.
		private void EffectSettingsToLayer()
		{
			// This is the same guard as on the colour tab: nothing is written into EditingLayer
			// while EditingLoaded is false.
			if (!this.EditingLoaded) { return; }

			// A null SelectedItem fails on ToString, and Int32.Parse throws FormatException when
			// the item's text is not a whole number, so the combo box needs a numeric selection.
			this.EditingLayer.SpectroSettings.BinsPerPoint = Int32.Parse(this.GridEffect_Spectrograph_FftBinsPerPointComboBox.SelectedItem.ToString());
			// An empty up-down gives null, which ?? stores as 0. For example, a cleared minimum
			// decibel field becomes 0 in the layer.
			this.EditingLayer.SpectroSettings.DecibelsMin = this.GridEffect_Spectrograph_DbMinUpDown.Value ?? 0;
			this.EditingLayer.SpectroSettings.DecibelsMax = this.GridEffect_Spectrograph_DbMaxUpDown.Value ?? 0;
			this.EditingLayer.SpectroSettings.FrequencyMin = this.GridEffect_Spectrograph_FreqMinUpDown.Value ?? 0;
			this.EditingLayer.SpectroSettings.FrequencyMax = this.GridEffect_Spectrograph_FreqMaxUpDown.Value ?? 0;
			this.EditingLayer.SpectroSettings.Window = this.GridEffect_Spectrograph_WindowComboBox.SelectedItem.ToString();
			// Each IsChecked.Value below needs a definite checked or unchecked state, because a
			// null state throws.
			this.EditingLayer.SpectroSettings.LogarithmicAmplitude = this.GridEffect_Spectrograph_LogVolumeCheckBox.IsChecked.Value;
			this.EditingLayer.SpectroSettings.LogarithmicFrequency = this.GridEffect_Spectrograph_LogFrequenciesCheckBox.IsChecked.Value;
			this.EditingLayer.SpectroSettings.UseFrequencyBoost = this.GridEffect_Spectrograph_FreqBoostCheckBox.IsChecked.Value;
			this.EditingLayer.SpectroSettings.FrequencyBoost = this.GridEffect_Spectrograph_FreqBoostUpDown.Value ?? 0;
			this.EditingLayer.SpectroSettings.UseFadeTime = this.GridEffect_Spectrograph_FadeTimeCheckBox.IsChecked.Value;
			this.EditingLayer.SpectroSettings.FadeTime = this.GridEffect_Spectrograph_FadeTimeUpDown.Value ?? 0;

			this.EditingLayer.RandomLightsSettings.StartType = ((NameIdPair)this.GridEffect_RandomLights_StartTypeComboBox.SelectedItem).ID;
			// A cleared picker is accepted here: null falls back to FromArgb(0, 0, 0, 0), which is
			// black with alpha 0, instead of throwing as the colour tab's casts do.
			this.EditingLayer.RandomLightsSettings.StartColor = this.GridEffect_RandomLights_StartColorPicker.SelectedColor ?? global::System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
			this.EditingLayer.RandomLightsSettings.EndType = ((NameIdPair)this.GridEffect_RandomLights_EndTypeComboBox.SelectedItem).ID;
			this.EditingLayer.RandomLightsSettings.EndColor = this.GridEffect_RandomLights_EndColorPicker.SelectedColor ?? global::System.Windows.Media.Color.FromArgb(0, 0, 0, 0);
			this.EditingLayer.RandomLightsSettings.SolidTime = this.GridEffect_RandomLights_SolidTimeUpDown.Value ?? 0;
			this.EditingLayer.RandomLightsSettings.FadeTime = this.GridEffect_RandomLights_FadeTimeUpDown.Value ?? 0;

			// Each style and direction combo box must have a NameIdPair selected, or the .ID
			// access throws on a null item.
			this.EditingLayer.SwipeSettings.Style = ((NameIdPair)this.GridEffect_Swipe_StyleComboBox.SelectedItem).ID;
			this.EditingLayer.SwipeSettings.Time = this.GridEffect_Swipe_TimeUpDown.Value ?? 0;
			this.EditingLayer.SwipeSettings.EdgeFade = this.GridEffect_Swipe_EdgeFadeUpDown.Value ?? 0;
			this.EditingLayer.SwipeSettings.Width = this.GridEffect_Swipe_WidthUpDown.Value ?? 0;

			this.EditingLayer.CpuUsageSettings.Style = ((NameIdPair)this.GridEffect_CpuUsage_StyleComboBox.SelectedItem).ID;
			this.EditingLayer.CpuUsageSettings.BarDirection = ((NameIdPair)this.GridEffect_CpuUsage_BarDirectionComboBox.SelectedItem).ID;
			this.EditingLayer.CpuUsageSettings.GraphDirection = ((NameIdPair)this.GridEffect_CpuUsage_GraphDirectionComboBox.SelectedItem).ID;

			this.EditingLayer.ReactiveSettings.SolidTime = this.GridEffect_Reactive_SolidTimeUpDown.Value ?? 0;
			this.EditingLayer.ReactiveSettings.FadeTime = this.GridEffect_Reactive_FadeTimeUpDown.Value ?? 0;
		}

		// Event handlers.
		private void EffectSettingsToLayer(object sender, RoutedEventArgs e) { this.EffectSettingsToLayer(); }
	}
}
