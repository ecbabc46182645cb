/*
 * Code-behind for the preset menu. Outside designer mode, the constructor sets a new
 * FEPresetMenuViewModel as DataContext. CreatePresetMenu reads the video allocation settings from
 * the shared data container and shows or collapses up to three preset buttons, one for each of the
 * first three preset slots.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.ComponentModel;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.FE.CustomControl;


namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// プリセットメニュークラス
    /// </summary>
    public partial class FEPresetMenu : ControlViewBase
    {
        public FEPresetMenu()
        {
            InitializeComponent();

            // The designer check reads the default of the IsInDesignMode metadata. In the
            // designer, no view model is created and DataContext stays unset.
            if ((bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
                return;

            DataContext = new FEPresetMenuViewModel();

        }

        /// <summary>
        /// プリセットメニュー初期化
        /// </summary>
        public void CreatePresetMenu()
        {
            // プリセット最大数取得
            VideoAllocationInfo VideoAllocationSettings = FEUICommonData.dataContainer.VideoAllocationSettings;
            // The loop runs MaxPreset times, but only indices 0 to 2 map to buttons, and later
            // presets are fetched and ignored. If MaxPreset is 2, Preset3Button is never touched
            // and keeps whatever visibility it already had.
            int DatePatternMaxCount = VideoAllocationSettings.MaxPreset;
            for (int presetnum = 0; presetnum < DatePatternMaxCount; presetnum++)
            {
                VideoAllocationInfo.Preset preset = VideoAllocationSettings.GetPreset(presetnum);
                if (presetnum == 0)
                {
                    // A slot's button is built and shown only when its preset exists and has a
                    // RecordMode other than Record_None; otherwise the button is collapsed and
                    // takes no layout space.
                    if (preset != null && preset.RecordMode != RecordingModeType.Record_None)
                    {
                        Preset1Button.CreateButton(PresetButton.PresetType.Menu1, preset, VideoAllocationSettings);
                        Preset1Button.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Preset1Button.Visibility = Visibility.Collapsed;
                    }
                }
                else if (presetnum == 1)
                {
                    if (preset != null && preset.RecordMode != RecordingModeType.Record_None)
                    {
                        Preset2Button.CreateButton(PresetButton.PresetType.Menu2, preset, VideoAllocationSettings);
                        Preset2Button.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Preset2Button.Visibility = Visibility.Collapsed;
                    }
                }
                else if (presetnum == 2)
                {
                    if (preset != null && preset.RecordMode != RecordingModeType.Record_None)
                    {
                        Preset3Button.CreateButton(PresetButton.PresetType.Menu3, preset, VideoAllocationSettings);
                        Preset3Button.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Preset3Button.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

    }

}
