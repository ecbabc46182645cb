/*
 * Swaps each image in the window's resources under a string key for the image ICVResource now
 * gives for that key, so templates using those resources match the display.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /// <summary>
    /// ダイアログ画面の基本クラス
    /// </summary>
    public class DialogViewBase : WindowViewBase
    {
        /// <summary>
        /// テンプレートが参照する画像リソースを現在の昼夜表示に合わせて読み直す
        /// (ウィンドウのリソースの画像をキー名でICVResourceから取り直す)
        /// </summary>
        public void ChangeTemplateResource()
        {
            // The keys are copied to a list first, because writing to Resources while walking its
            // key collection would change it mid-loop.
            foreach (object key in new List<object>(this.Resources.Keys.Cast<object>()))
            {
                string name = key as string;
                if (name != null && this.Resources[key] is ImageSource)
                {
                    ImageSource image = ICVResource.GetBitmapSource(name);
                    // A key with no image from ICVResource keeps its old image.
                    if (image != null)
                    {
                        this.Resources[key] = image;
                    }
                }
            }
        }
    }
}
