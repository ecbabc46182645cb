using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// コントロールのビューの基底クラス
    /// 親ウィンドウのナビゲーターを操作する機能を有する
    /// ViewModelとの関連は<see cref="IViewNotifySupport"/>を使用して行う
    /// DataContextでViewModelを指定し、<see cref="ViewNotifyAttribute"/>でメソッドをマッピングする
    /// <seealso cref="ViewModelAttribute"/>
    /// </summary>
    public class ControlViewBase : UserControl, IViewEventSupport, IViewNotifySupport
    {
        /// <summary>
        /// 親ウィンドウのNavigator
        /// </summary>
        private Navigator windowNavigator;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ControlViewBase()
        {
            // In the designer no navigator exists, so the constructor stops early and
            // windowNavigator stays null; calling WindowForward or WindowCreate there would throw.
            if ((bool)(DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue))
            {
                return;
            }
            // The navigator is read once at construction time, so a view keeps the parent
            // navigator that was current when it was created.
            windowNavigator = NavigatorManager.parentNavigator;
        }
        /// <summary>
        /// 指定したウィンドウの、指定したコントロール位置に、指定したViewを表示する
        /// </summary>
        /// <param name="windowKey">ウィンドウ</param>
        /// <param name="positionKey">コントロール位置</param>
        /// <param name="displayKey">表示するView</param>
        /// <returns>表示完了時、True</returns>
        public bool ControlForward(object windowKey, object positionKey, object displayKey)
        {
            return ControlForward(windowKey, positionKey, displayKey, null);
        }
        /// <summary>
        /// 指定したウィンドウの、指定したコントロール位置に、指定したViewを表示する、パラメタ指定可
        /// </summary>
        /// <param name="windowKey">ウィンドウ</param>
        /// <param name="positionKey">コントロール位置</param>
        /// <param name="displayKey">表示するView</param>
        /// <param name="parameters">View表示に使用するパラメタ</param>
        /// <returns>表示完了時、True</returns>
        public bool ControlForward(object windowKey, object positionKey, object displayKey, params object[] parameters)
        {
            // Both dictionary levels are checked first, so an unknown window or region returns
            // false instead of throwing KeyNotFoundException.
            if (NavigatorManager.childNavigatorsDict.ContainsKey(windowKey) && NavigatorManager.childNavigatorsDict[windowKey].ContainsKey(positionKey))
            {
                return NavigatorManager.childNavigatorsDict[windowKey][positionKey].Forward(displayKey, parameters);
            }
            return false;
        }
        /// <summary>
        /// 指定した業務ウィンドウを表示する
        /// </summary>
        /// <param name="windowKey">ウィンドウ</param>
        /// <returns>表示完了時、True</returns>
        public bool WindowForward(object windowKey)
        {
            return windowNavigator.Forward(windowKey, null);
        }
        /// <summary>
        /// 指定した業務ウィンドウを表示する、パラメタ指定可
        /// </summary>
        /// <param name="windowKey">ウィンドウ</param>
        /// <param name="parameters">ウィンドウ表示に使用するパラメタ</param>
        /// <returns>表示完了時、True</returns>
        public bool WindowForward(object windowKey, params object[] parameters)
        {
            return windowNavigator.Forward(windowKey, parameters);
        }
        /// <summary>
        /// 指定したウィンドウの、指定したコントロール位置に、指定したViewを表示する
        /// </summary>
        /// <param name="windowKey">ウィンドウ</param>
        /// <param name="positionKey">コントロール位置</param>
        /// <param name="displayKey">表示するView</param>
        /// <returns>表示したControlViewBase</returns>
        public ControlViewBase ControlCreate(object windowKey, object positionKey, object displayKey)
        {
            return ControlCreate(windowKey, positionKey, displayKey, null);
        }
        /// <summary>
        /// 指定したウィンドウの、指定したコントロール位置に、指定したViewを表示する、パラメタ指定可
        /// </summary>
        /// <param name="windowKey">ウィンドウ</param>
        /// <param name="positionKey">コントロール位置</param>
        /// <param name="displayKey">表示するView</param>
        /// <param name="parameters">View表示に使用するパラメタ</param>
        /// <returns>表示したControlViewBase</returns>
        public ControlViewBase ControlCreate(object windowKey, object positionKey, object displayKey, params object[] parameters)
        {
            if (NavigatorManager.childNavigatorsDict.ContainsKey(windowKey) && NavigatorManager.childNavigatorsDict[windowKey].ContainsKey(positionKey))
            {
                // A created view that is not a ControlViewBase comes back as null, the same value
                // as an unknown key.
                return NavigatorManager.childNavigatorsDict[windowKey][positionKey].Create(displayKey, parameters) as ControlViewBase;
            }
            return null;
        }
        /// <summary>
        /// 指定したウィンドウを表示する
        /// </summary>
        /// <param name="windowKey">ウィンドウ</param>
        /// <returns>表示したWindowViewBase</returns>
        public WindowViewBase WindowCreate(object windowKey)
        {
            return windowNavigator.Create(windowKey, null) as WindowViewBase;
        }
        /// <summary>
        /// 指定したウィンドウを表示する、パラメタ指定可
        /// </summary>
        /// <param name="windowKey">ウィンドウ</param>
        /// <param name="parameters">ウィンドウ表示に使用するパラメタ</param>
        /// <returns>表示したWindowViewBase</returns>
        public WindowViewBase WindowCreate(object windowKey, params object[] parameters)
        {
            return windowNavigator.Create(windowKey, parameters) as WindowViewBase;
        }
        /// <summary>
        /// Viewの表示イベント
        /// </summary>
        /// <param name="args"></param>
        /// <seealso cref="ViewOpenAttribute"/>
        public virtual void OnViewOpen(ViewChangeEventArgs args)
        {
            return;
        }
        /// <summary>
        /// Viewのアクティブイベント
        /// </summary>
        /// <param name="args"></param>
        /// <seealso cref="ViewActivedAttribute"/>
        public virtual void OnViewActived(ViewChangeEventArgs args)
        {
            return;
        }
        /// <summary>
        /// Viewのクローズイベント
        /// </summary>
        /// <seealso cref="ViewCloseAttribute"/>
        public virtual void OnViewClose()
        {
            return;
        }
        /// <summary>
        /// 別のViewからEventメッセージを受信した時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <seealso cref="ViewNotifyAttribute"/>
        public virtual void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
            return;
        }

    }
}
