/*
 * Builds a WPF button whose frame and up to two icon images are chosen from resource keys derived
 * from a recording preset. CreateButton sends PresetType.Button to the tool-button path and every
 * other type to the menu path. Both paths load five state images for the frame, size the button
 * from the frame's normal image, derive two icon key prefixes from the preset's record mode, split
 * type and first camera channel, and then call setIconImage. setIconImage loads the icon images,
 * sets the two visibility properties and sets MainWidth. All images are dependency properties, so
 * a style can bind to them.
 */
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FESDK;
using System.Windows;
namespace Lorvolin.PRIVATRA.ICV.FE.CustomControl
{
    public class PresetButton : Button
    {
        /// <summary>
        /// Only Button is tested in CreateButton, and every other value takes the menu path. There,
        /// Menu1 and Menu2 get their own image prefix, while Menu3 and any other value get the
        /// Preset3Menu prefix.
        /// </summary>
        public enum PresetType
        {
            Button,
            Menu1,
            Menu2,
            Menu3
        }

        /// <summary>
        /// PresetButton Style Key Setting
        /// </summary>
        static PresetButton()
        {
            // Overriding the default style key makes WPF look up a style keyed by the PresetButton
            // type instead of the base Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PresetButton), new FrameworkPropertyMetadata(typeof(PresetButton)));
        }

        #region DependencyProperty
        /// Button
        public static readonly DependencyProperty ButtonNormalImageProperty =
        DependencyProperty.Register("ButtonNormalImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ButtonSelectImageProperty =
        DependencyProperty.Register("ButtonSelectImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        /// <summary>
        /// The field is named with a doubled "Image", but it registers "ButtonFocusImage", and the
        /// ButtonFocusImage wrapper reads and writes through it. The same pattern holds for the
        /// Icon1 and Icon2 focus fields.
        /// </summary>
        public static readonly DependencyProperty ButtonFocusImageImageProperty =
        DependencyProperty.Register("ButtonFocusImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ButtonDisableImageProperty =
        DependencyProperty.Register("ButtonDisableImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ButtonTabSelectImageProperty =
        DependencyProperty.Register("ButtonTabSelectImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        /// Icon1
        public static readonly DependencyProperty Icon1NormalImageProperty =
        DependencyProperty.Register("Icon1NormalImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty Icon1SelectImageProperty =
        DependencyProperty.Register("Icon1SelectImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty Icon1FocusImageImageProperty =
        DependencyProperty.Register("Icon1FocusImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty Icon1DisableImageProperty =
        DependencyProperty.Register("Icon1DisableImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty Icon1TabSelectImageProperty =
        DependencyProperty.Register("Icon1TabSelectImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        /// Icon2
        public static readonly DependencyProperty Icon2NormalImageProperty =
        DependencyProperty.Register("Icon2NormalImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty Icon2SelectImageProperty =
        DependencyProperty.Register("Icon2SelectImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty Icon2FocusImageImageProperty =
        DependencyProperty.Register("Icon2FocusImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty Icon2DisableImageProperty =
        DependencyProperty.Register("Icon2DisableImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));
        public static readonly DependencyProperty Icon2TabSelectImageProperty =
        DependencyProperty.Register("Icon2TabSelectImage", typeof(BitmapSource), typeof(PresetButton), new UIPropertyMetadata(null));

        /// 表示設定
        public static readonly DependencyProperty MainVisibleProperty =
        DependencyProperty.Register("MainVisible", typeof(Visibility), typeof(PresetButton), new UIPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Both visibility properties default to Visible until setIconImage runs. There, a missing
        /// first icon becomes Hidden and a missing second icon becomes Collapsed.
        /// </summary>
        public static readonly DependencyProperty SubVisibleProperty =
        DependencyProperty.Register("SubVisible", typeof(Visibility), typeof(PresetButton), new UIPropertyMetadata(Visibility.Visible));
        #endregion

        #region プロパティ

        /// <summary>
        /// This is a plain auto-property rather than a dependency property, so setting it raises no
        /// property-change notification. setIconImage sets it to the pixel width of whichever
        /// icon's normal image is shown.
        /// </summary>
        public double MainWidth
        {
            get;
            set;
        }

        public BitmapSource ButtonNormalImage
        {
            get { return (BitmapSource)GetValue(ButtonNormalImageProperty); }
            set { this.SetValue(ButtonNormalImageProperty, value); }
        }

        public BitmapSource ButtonSelectImage
        {
            get { return (BitmapSource)GetValue(ButtonSelectImageProperty); }
            set { this.SetValue(ButtonSelectImageProperty, value); }
        }

        public BitmapSource ButtonFocusImage
        {
            get { return (BitmapSource)GetValue(ButtonFocusImageImageProperty); }
            set { this.SetValue(ButtonFocusImageImageProperty, value); }
        }

        public BitmapSource ButtonDisableImage
        {
            get { return (BitmapSource)GetValue(ButtonDisableImageProperty); }
            set { this.SetValue(ButtonDisableImageProperty, value); }
        }

        public BitmapSource ButtonTabSelectImage
        {
            get { return (BitmapSource)GetValue(ButtonTabSelectImageProperty); }
            set { this.SetValue(ButtonTabSelectImageProperty, value); }
        }

        public BitmapSource Icon1NormalImage
        {
            get { return (BitmapSource)GetValue(Icon1NormalImageProperty); }
            set { this.SetValue(Icon1NormalImageProperty, value); }
        }

        public BitmapSource Icon1SelectImage
        {
            get { return (BitmapSource)GetValue(Icon1SelectImageProperty); }
            set { this.SetValue(Icon1SelectImageProperty, value); }
        }

        public BitmapSource Icon1FocusImage
        {
            get { return (BitmapSource)GetValue(Icon1FocusImageImageProperty); }
            set { this.SetValue(Icon1FocusImageImageProperty, value); }
        }

        public BitmapSource Icon1DisableImage
        {
            get { return (BitmapSource)GetValue(Icon1DisableImageProperty); }
            set { this.SetValue(Icon1DisableImageProperty, value); }
        }

        public BitmapSource Icon1TabSelectImage
        {
            get { return (BitmapSource)GetValue(Icon1TabSelectImageProperty); }
            set { this.SetValue(Icon1TabSelectImageProperty, value); }
        }

        public BitmapSource Icon2NormalImage
        {
            get { return (BitmapSource)GetValue(Icon2NormalImageProperty); }
            set { this.SetValue(Icon2NormalImageProperty, value); }
        }

        public BitmapSource Icon2SelectImage
        {
            get { return (BitmapSource)GetValue(Icon2SelectImageProperty); }
            set { this.SetValue(Icon2SelectImageProperty, value); }
        }

        public BitmapSource Icon2FocusImage
        {
            get { return (BitmapSource)GetValue(Icon2FocusImageImageProperty); }
            set { this.SetValue(Icon2FocusImageImageProperty, value); }
        }

        public BitmapSource Icon2DisableImage
        {
            get { return (BitmapSource)GetValue(Icon2DisableImageProperty); }
            set { this.SetValue(Icon2DisableImageProperty, value); }
        }

        public BitmapSource Icon2TabSelectImage
        {
            get { return (BitmapSource)GetValue(Icon2TabSelectImageProperty); }
            set { this.SetValue(Icon2TabSelectImageProperty, value); }
        }

        public Visibility MainVisible
        {
            get { return (Visibility)GetValue(MainVisibleProperty); }
            set { this.SetValue(MainVisibleProperty, value); }
        }
        public Visibility SubVisible
        {
            get { return (Visibility)GetValue(SubVisibleProperty); }
            set { this.SetValue(SubVisibleProperty, value); }
        }

        #endregion


        /// <summary>
        /// Example: type Button with a MainFull preset on camera 1 and a Full main split loads the
        /// ToolButtonView_Preset frame images and icon prefix "ToolButtonView_Standard1", and
        /// leaves the second icon collapsed.
        /// </summary>
        public void CreateButton(PresetButton.PresetType type, VideoAllocationInfo.Preset preset, VideoAllocationInfo videoAllocInfo)
        {
            if (type == PresetType.Button)
            {
                createToolButton(preset, videoAllocInfo);
            }
            else
            {
                createMenuButton(type, preset, videoAllocInfo);
            }
        }


        #region ツールボタン(右クリックから)

        /// <summary>
        /// ツールボタンを作成する
        /// </summary>
        /// <param name="preset"></param>
        /// <param name="videoAllocInfo"></param>
        private void createToolButton(VideoAllocationInfo.Preset preset, VideoAllocationInfo videoAllocInfo)
        {
            //ボタン画像を設定する
            string path = "ToolButtonView_Preset";
            // The next two lines take the button's Width and Height from the normal image's pixel
            // size, so a 48x32 image gives Width 48 and Height 32. This needs ButtonNormalImage to
            // be non-null.
            this.ButtonNormalImage = ICVResource.GetBitmapSource(path + "_Normal");
            this.Height = ButtonNormalImage.PixelHeight;
            this.Width = ButtonNormalImage.PixelWidth;
            this.ButtonFocusImage = ICVResource.GetBitmapSource(path + "_Focus");
            this.ButtonSelectImage = ICVResource.GetBitmapSource(path + "_Select");
            this.ButtonTabSelectImage = ICVResource.GetBitmapSource(path + "_Tab");
            this.ButtonDisableImage = ICVResource.GetBitmapSource(path + "_Disable");
            // The code treats a null _Tab result as absent and falls back to the _Normal image, so
            // the tab-selected state still shows something.
            if (null == ButtonTabSelectImage)
            {
                ButtonTabSelectImage = ICVResource.GetBitmapSource(path + "_Normal");
            }

            string icon1;
            string icon2;
            // 映像出力名を取得する
            getPresetButtonIcon(preset, videoAllocInfo, out icon1, out icon2);

            //アイコン画像を設定する
            setIconImage(icon1, icon2);
        }

        /// <summary>
        /// 映像出力名を取得する
        /// </summary>
        /// <param name="preset"></param>
        /// <param name="icon1"></param>
        /// <param name="icon2"></param>
        private void getPresetButtonIcon(
            VideoAllocationInfo.Preset preset,
            VideoAllocationInfo videoAllocInfo,
            out string icon1,
            out string icon2)
        {
            // Both outputs start as null, so every early return leaves both icons without an image
            // and hidden or collapsed in setIconImage.
            icon1 = null;
            icon2 = null;
            if (null == preset)
            {
                return;
            }

            // Only the first element of each camera array is read, and it is used as a one-based
            // channel number.
            int mainStremCh = preset.MainStreamCamera[0];
            int subStremCh = preset.SubStreamCamera[0];

            // サブストリームがクワッドの場合、カメラが未接続であれば0とする
            if (VideoSplitType.Quad == preset.SubVideoSplit)
            {
                // For a Quad sub split with no allocation info, the method returns before any mode
                // is checked, so even the main icon stays null.
                if (null == videoAllocInfo)
                {
                    return;
                }
                // The channel is passed as a zero-based index, so channel 2 checks camera 1. If
                // that camera is not connected, the channel becomes 0, and the key ends in
                // "Quad0".
                if (!videoAllocInfo.IsConnectCamera(subStremCh - 1))
                {
                    subStremCh = 0;
                }
            }

            // Only these four record modes set icons. Any other mode leaves both outputs null.
            if (RecordingModeType.MainFull == preset.RecordMode)
            {
                icon1 = getPresetIconName(mainStremCh, preset.MainVideoSplit);
                icon2 = null;
            }
            else if (RecordingModeType.MainFullSubFull == preset.RecordMode)
            {
                icon1 = getPresetIconName(mainStremCh, preset.MainVideoSplit);
                icon2 = getPresetIconName(subStremCh, preset.SubVideoSplit);
            }
            else if (RecordingModeType.MainNoneSubQuad == preset.RecordMode)
            {
                icon1 = null;
                icon2 = getPresetIconName(subStremCh, preset.SubVideoSplit);
            }
            else if (RecordingModeType.MainFullSubQuad == preset.RecordMode)
            {
                icon1 = getPresetIconName(mainStremCh, preset.MainVideoSplit);
                icon2 = getPresetIconName(subStremCh, preset.SubVideoSplit);
            }

        }
        private string getPresetIconName(int streamCameraCh, VideoSplitType typeSplit)
        {
            // Example: channel 2 with a Quad split gives "ToolButtonView_Quad2". setIconImage then
            // appends suffixes such as "_Normal" to this prefix.
            string icon = "ToolButtonView_";

            if (VideoSplitType.Full == typeSplit)
            {
                icon += "Standard";
            }
            else if (VideoSplitType.Quad == typeSplit)
            {
                icon += "Quad";
            }
            else if (VideoSplitType.Panorama == typeSplit)
            {
                icon += "Panorama";
            }
            // No separator is placed between the split word and the channel. A split type other
            // than Full, Quad or Panorama adds no word, so channel 1 gives "ToolButtonView_1".
            icon += streamCameraCh.ToString();

            return icon;
        }

        /// <summary>
        /// アイコン画像を設定する
        /// </summary>
        /// <param name="icon1"></param>
        /// <param name="icon2"></param>
        private void setIconImage(string icon1, string icon2)
        {


            // Hidden keeps the main icon's layout space, while the Collapsed used for the sub icon
            // below removes it.
            if (null == icon1)
            {
                MainVisible = Visibility.Hidden;
            }
            else
            {
                MainVisible = Visibility.Visible;
            }

            if (null == icon2)
            {
                SubVisible = Visibility.Collapsed;
            }
            else
            {
                SubVisible = Visibility.Visible;
            }



            // When an icon prefix is null, its five image properties are not written, so a second
            // call keeps the images from an earlier call.
            if (null != icon1)
            {
                this.Icon1NormalImage = ICVResource.GetBitmapSource(icon1 + "_Normal");
                this.Icon1FocusImage = ICVResource.GetBitmapSource(icon1 + "_Focus");
                this.Icon1SelectImage = ICVResource.GetBitmapSource(icon1 + "_Select");
                this.Icon1TabSelectImage = ICVResource.GetBitmapSource(icon1 + "_Tab");
                this.Icon1DisableImage = ICVResource.GetBitmapSource(icon1 + "_Disable");
                if (null == Icon1TabSelectImage)
                {
                    Icon1TabSelectImage = ICVResource.GetBitmapSource(icon1 + "_Normal");
                }
                // MainWidth reads Icon1NormalImage.PixelWidth, so this line needs the icon's
                // _Normal image to have loaded.
                this.MainWidth = Icon1NormalImage.PixelWidth;
            }


            if (null != icon2)
            {
                this.Icon2NormalImage = ICVResource.GetBitmapSource(icon2 + "_Normal");
                this.Icon2FocusImage = ICVResource.GetBitmapSource(icon2 + "_Focus");
                this.Icon2SelectImage = ICVResource.GetBitmapSource(icon2 + "_Select");
                this.Icon2TabSelectImage = ICVResource.GetBitmapSource(icon2 + "_Tab");
                this.Icon2DisableImage = ICVResource.GetBitmapSource(icon2 + "_Disable");
                if (null == Icon2TabSelectImage)
                {
                    Icon2TabSelectImage = ICVResource.GetBitmapSource(icon2 + "_Normal");
                }
                // This only happens in MainNoneSubQuad-style results, where the second icon alone
                // decides MainWidth.
                if (null == icon1)
                {
                    // Icon1がnullの場合、メインウインドウ側でWidthを０で決め打ちしているのでここでセットしておく
                    // (呼び出し順で後からセットした値が有効になるため)
                    this.MainWidth = Icon2NormalImage.PixelWidth;
                }
            }
        }



        #endregion

        #region Menu1, Menu2用ボタン
        private void createMenuButton(PresetButton.PresetType type, VideoAllocationInfo.Preset preset, VideoAllocationInfo videoAllocInfo)
        {
            string path;
            // The menu type selects only the frame image prefix. Icon keys come from
            // getPresetMenuIcon regardless of which menu type is used.
            if (PresetType.Menu1 == type)
            {
                path = "ToolButtonView_Preset1Menu";
            }
            else if (PresetType.Menu2 == type)
            {
                path = "ToolButtonView_Preset2Menu";
            }
            else
            {
                path = "ToolButtonView_Preset3Menu";
            }

            //ボタン画像を設定する
            this.ButtonNormalImage = ICVResource.GetBitmapSource(path + "_Normal");
            // As in createToolButton, the button's size comes from the normal frame image's pixel
            // dimensions.
            this.Height = ButtonNormalImage.PixelHeight;
            this.Width = ButtonNormalImage.PixelWidth;
            this.ButtonFocusImage = ICVResource.GetBitmapSource(path + "_Focus");
            this.ButtonSelectImage = ICVResource.GetBitmapSource(path + "_Select");
            this.ButtonTabSelectImage = ICVResource.GetBitmapSource(path + "_Tab");
            this.ButtonDisableImage = ICVResource.GetBitmapSource(path + "_Disable");
            if (null == ButtonTabSelectImage)
            {
                ButtonTabSelectImage = ICVResource.GetBitmapSource(path + "_Normal");
            }

            string icon1;
            string icon2;
            // 映像出力名を取得する
            getPresetMenuIcon(preset, videoAllocInfo, out icon1, out icon2);

            //アイコン画像を設定する
            setIconImage(icon1, icon2);
        }

        /// <summary>
        /// 映像出力名を取得する
        /// </summary>
        /// <param name="preset"></param>
        /// <param name="icon1"></param>
        /// <param name="icon2"></param>
        private void getPresetMenuIcon(VideoAllocationInfo.Preset preset,
                                        VideoAllocationInfo videoAllocInfo,
                                        out string icon1, out string icon2)
        {
            icon1 = null;
            icon2 = null;
            if (null == preset)
            {
                return;
            }

            int mainStremCh = preset.MainStreamCamera[0];
            int subStremCh = preset.SubStreamCamera[0];

            // サブストリームがクワッドの場合、カメラが未接続であれば0とする
            if (RecordingModeType.MainNoneSubQuad == preset.RecordMode ||
                RecordingModeType.MainFullSubQuad == preset.RecordMode)
            {
                if (VideoSplitType.Quad == preset.SubVideoSplit)
                {
                    if (null == videoAllocInfo)
                    {
                        return;
                    }
                    if (!videoAllocInfo.IsConnectCamera(subStremCh - 1))
                    {
                        subStremCh = 0;
                    }
                }
            }

            // In MainFull only icon1 is set, and icon2 keeps its initial null. In MainNoneSubQuad
            // only icon2 is set, so setIconImage hides the main icon.
            if (RecordingModeType.MainFull == preset.RecordMode)
            {
                icon1 = mainSubFullCh(mainStremCh);
            }
            else if (RecordingModeType.MainFullSubFull == preset.RecordMode)
            {
                icon1 = mainSubFullCh(mainStremCh);
                // The sub stream in MainFullSubFull uses the same standard key as the main stream,
                // and its split type is not consulted.
                icon2 = mainSubFullCh(subStremCh);
            }
            else if (RecordingModeType.MainNoneSubQuad == preset.RecordMode)
            {
                icon2 = subCh(subStremCh, preset.SubVideoSplit);
            }
            else if (RecordingModeType.MainFullSubQuad == preset.RecordMode)
            {
                icon1 = mainSubFullCh(mainStremCh);
                icon2 = subCh(subStremCh, preset.SubVideoSplit);
            }

        }

        private string mainSubFullCh(int mainStremCh)
        {
            // Only channels 1 to 3 map to a key. Any other channel returns an empty string, which
            // is non-null, so setIconImage treats it as a present icon and makes it visible.
            if (1 == mainStremCh)
            {
                return "ToolButtonView.PMenuStandard1";
            }
            else if (2 == mainStremCh)
            {
                return "ToolButtonView.PMenuStandard2";
            }
            else if (3 == mainStremCh)
            {
                return "ToolButtonView.PMenuStandard3";
            }
            return string.Empty;
        }

        private string subCh(int subStremCh, VideoSplitType typeSplit)
        {
            // Quad accepts channels 0 to 3, where 0 is the value set for an unconnected camera,
            // and Panorama accepts 1 to 3. Every other combination, including a Full split,
            // returns an empty string.
            if (0 == subStremCh && VideoSplitType.Quad == typeSplit)
            {
                return "ToolButtonView_PMenuQuad0";
            }
            else if (1 == subStremCh && VideoSplitType.Quad == typeSplit)
            {
                return "ToolButtonView_PMenuQuad1";
            }
            else if (2 == subStremCh && VideoSplitType.Quad == typeSplit)
            {
                return "ToolButtonView_PMenuQuad2";
            }
            else if (3 == subStremCh && VideoSplitType.Quad == typeSplit)
            {
                return "ToolButtonView_PMenuQuad3";
            }
            else if (1 == subStremCh && VideoSplitType.Panorama == typeSplit)
            {
                return "ToolButtonView_PMenuPanorama1";
            }
            else if (2 == subStremCh && VideoSplitType.Panorama == typeSplit)
            {
                return "ToolButtonView_PMenuPanorama2";
            }
            else if (3 == subStremCh && VideoSplitType.Panorama == typeSplit)
            {
                return "ToolButtonView_PMenuPanorama3";
            }
            return string.Empty;
        }
        #endregion
    }
}
