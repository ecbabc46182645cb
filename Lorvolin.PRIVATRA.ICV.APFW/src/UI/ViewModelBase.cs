using System;
using System.ComponentModel;
using System.Diagnostics;

using System.Windows;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    /// <summary>
    /// 模型基类
    /// 
    /// 시스템 명: 의료기기검사관리시스템
    /// 서브 시스템 명: Application Frame Work(User)
    /// 파일 명: ViewModelBase.cs
    /// 
    /// 1. 클래스 개요
    ///     ((UserControl,Window 등)View에 Bind되는 Model의 기본 틀이 되는 클래스
    ///      공통적으로 한번씩 다 쓰는 것은 이곳으로 끌어와 놓는 것이 좋겠음
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        private Navigator windowNavigator;

        protected ViewModelBase()
        {
            ThrowOnInvalidPropertyName = true;
            // The navigator is read once, here. A later change to NavigatorManager.parentNavigator
            // does not reach this instance. If it is null at this point, every WindowForward,
            // ShowModalDialog and ShowDialog call throws NullReferenceException.
            this.windowNavigator = NavigatorManager.parentNavigator;
        }

        #region Methods
        /// <summary>
        /// key가 일치하는 화면을 찾아 화면간 이동. 파라미터 없을시 이동
        /// </summary>
        /// <param name="windowkey">key값</param>
        /// <returns>화면 이동 여부</returns>
        public bool ControlForward(object windowKey, object positionKey, object displayKey)
        {
            // A literal null given for a params array passes a null array, not an array holding
            // one null. Forward receives the same null as from the parameterless WindowForward.
            return this.ControlForward(windowKey, positionKey, displayKey, null);
        }

        /// <summary>
        /// key가 일치하는 화면을 찾아 화면간 이동. 파라미터 있을시 이동
        /// </summary>
        /// <param name="windowkey">key값</param>
        /// <param name="parameters">파라미터들</param>
        /// <returns>화면 이동 여부</returns>
        public bool ControlForward(object windowKey, object positionKey, object displayKey, params object[] parameters)
        {
            // Both the window key and the position key must be registered. If either is missing,
            // this returns false and no screen changes.
            if (NavigatorManager.childNavigatorsDict.ContainsKey(windowKey) &&
                NavigatorManager.childNavigatorsDict[windowKey].ContainsKey(positionKey))
            {
                return NavigatorManager.childNavigatorsDict[windowKey][positionKey].Forward(displayKey, parameters);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// key가 일치하는 화면을 찾아 화면간 이동. 파라미터 없을시 이동
        /// </summary>
        /// <param name="windowkey">key값</param>
        /// <returns>화면 이동 여부</returns>
        public bool WindowForward(object key)
        {
            return this.windowNavigator.Forward(key, null);
        }

        /// <summary>
        /// key가 일치하는 화면을 찾아 화면간 이동. 파라미터 있을시 이동
        /// </summary>
        /// <param name="windowkey">key값</param>
        /// <param name="parameters">파라미터들</param>
        /// <returns>화면 이동 여부</returns>
        public bool WindowForward(object key, params object[] parameters)
        {
            return this.windowNavigator.Forward(key, parameters);
        }

        /// <summary>
        /// key가 일치하는 화면을 찾아 Modal로 출력
        /// </summary>
        /// <param name="windowKey">key값</param>
        /// <param name="isSync">동기화 여부</param>
        /// <returns>화면 출력 여부</returns>
        public bool ShowModalDialog(object windowKey, bool isSync)
        {
            return this.windowNavigator.ShowModalDialog(windowKey, isSync);
        }

        /// <summary>
        /// key가 일치하는 화면을 찾아 Modal로 출력
        /// </summary>
        /// <param name="windowkey">key값</param>
        /// <param name="isSync">동기화 여부</param>
        /// <param name="parameters">파라미터들</param>
        /// <returns>화면 출력 여부</returns>
        public bool ShowModalDialog(object windowKey, bool isSync, params object[] parameters)
        {
            return this.windowNavigator.ShowModalDialog(windowKey, isSync, parameters);
        } 

        public bool ShowDialog(object windowKey, bool isSync)
        {
            // The dialog's owner defaults to the current window.
            return this.ShowDialog(windowKey, isSync, true);
        }

        public bool ShowDialog(object windowKey, bool isSync, params object[] parameters)
        {
            return this.ShowDialog(windowKey, isSync, true, parameters);
        }

        /// <summary>
        /// A call such as ShowDialog(key, sync, false) binds here, not to the params overload,
        /// because an exact bool match beats the expanded params form. To pass one bool as a
        /// parameter, wrap it in an object[].
        /// </summary>
        public bool ShowDialog(object windowKey, bool isSync, bool isOwnerCurrentWindow)
        {
            return this.windowNavigator.ShowDialog(windowKey, isSync, isOwnerCurrentWindow);
        }

        public bool ShowDialog(object windowKey, bool isSync, bool isOwnerCurrentWindow, params object[] parameters)
        {
            return this.windowNavigator.ShowDialog(windowKey, isSync, isOwnerCurrentWindow, parameters);
        }
        #endregion
        #region INotifyPropertyChanged Members 속성변화 이벤트(View에 연결될 것)
        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion // INotifyPropertyChanged Members
        #region Properties

        /// <summary>
        /// Returns whether an exception is thrown when an invalid property name
        /// is passed to the VerifyPropertyName method.
        /// The constructor sets it to true.
        /// </summary>
        protected bool ThrowOnInvalidPropertyName { get; private set; }

        #endregion // Properties

        /// <summary>
        /// 프로퍼티 이름의 유효성 체크.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // With [Conditional("DEBUG")], release builds drop calls to this method entirely.
            // RaisePropertyChanged does not call it, so names are checked only where callers call
            // it.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;

                // The setter is private and only the constructor sets it, so this is always true
                // and a bad name always throws.
                if (this.ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
                
            }
        }

        /// <summary>
        /// 프로퍼티가 바뀌었기에 View에 뿌려줘라
        /// </summary>
        /// <param name="propertyName"></param>
        public virtual void RaisePropertyChanged(string propertyName)
        {
            // The local copy keeps the null check and the call on the same delegate, even if
            // another thread removes the last handler in between.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        public virtual void Dispose()
        {

        }
    }
}
