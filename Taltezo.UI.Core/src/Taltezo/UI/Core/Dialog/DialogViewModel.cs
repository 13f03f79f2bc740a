/*
 * Holds the bindable state of a dialog: the button captions, message, caption and topmost flag
 * each raise PropertyChanged when set, so a view can bind to them. Setting Mode recomputes which
 * of the four buttons are enabled. GetAction wraps the per-button Action delegates so that running
 * one first records the chosen result in Result and then calls the delegate. Result, CloseBehavior
 * and the Action properties are plain auto-properties that raise no notification.
 */
using System;
using System.ComponentModel;

namespace Taltezo.UI.Core.Dialog
{
    public class DialogViewModel : INotifyPropertyChanged, IDialogViewModel
    {
        private DialogMode _mode;
        private bool _canOk;
        private bool _canCancel;
        private bool _canYes;
        private bool _canNo;
        private string _message;
        private bool _topMost;
        private string _okText;
        private string _cancelText;
        private string _yesText;
        private string _noText;
        private string _caption;
        
        /// <summary>
        /// Mode is assigned through its property, so CanOk and CanCancel start true; no handlers
        /// can be attached yet, so these first notifications reach no one.
        /// </summary>
        public DialogViewModel(string okText, string cancelText, string yesText, string noText)
        {
            OkText = okText;
            CancelText = cancelText;
            YesText = yesText;
            NoText = noText;
            Mode = DialogMode.OkCancel;
            CloseBehavior = DialogCloseBehavior.AutoCloseOnButtonClick;
        }

        public DialogViewModel()
            : this("Ok", "Cancel", "Yes", "No")
        {
            
        }

        public DialogMode Mode
        {
            get { return _mode; }
            // The setter always recomputes and re-announces all four Can flags, even when the
            // value is unchanged, but raises no PropertyChanged for Mode itself.
            set
            {
                _mode = value;
                UpdateCapabilities();
            }
        }

        /// <summary>
        /// Clearing all four flags first means a switch from YesNoCancel to Ok leaves only CanOk
        /// true. Every call raises four notifications for false, then one for each flag turned back
        /// on. For an undefined enum value, the flags are already cleared and _mode already holds
        /// that value when the exception is thrown.
        /// </summary>
        private void UpdateCapabilities()
        {
            CanOk = false;
            CanNo = false;
            CanYes = false;
            CanCancel = false;

            switch (Mode)
            {
                case DialogMode.Ok:
                    CanOk = true;
                    break;
                case DialogMode.Cancel:
                    CanCancel = true;
                    break;
                case DialogMode.OkCancel:
                    CanOk = true;
                    CanCancel = true;
                    break;
                case DialogMode.YesNo:
                    CanYes = true;
                    CanNo = true;
                    break;
                case DialogMode.YesNoCancel:
                    CanYes = true;
                    CanNo = true;
                    CanCancel = true;
                    break;
                case DialogMode.None:
                    break;
                default:
                    throw new NotSupportedException("Mode " + Mode + " not supported");                    
            }
        }

        /// <summary>
        /// Written by the closures that GetAction returns, or directly by callers.
        /// </summary>
        public DialogResultState Result
        {
            get;
            set;
        }

        /// <summary>
        /// Stored here but not read by any code in this class.
        /// </summary>
        public DialogCloseBehavior CloseBehavior
        {
            get;
            set;
        }

        /// <summary>
        /// The closure captures the delegate passed in at call time, so reassigning OkAction later
        /// does not change an action already obtained. Result is set before the delegate runs, so
        /// the delegate can read the choice.
        /// </summary>
        protected virtual Action GetCallback(
            Action dialogCallback,
            DialogResultState result)
        {
            return () =>
            {
                Result = result;
                
                if (dialogCallback != null)
                {
                    dialogCallback();
                }
            };
        }

        /// <summary>
        /// Example: GetAction(Yes) returns a closure that sets Result to Yes and then runs
        /// YesAction if it is not null. The Can flags are not checked here. Any value other than
        /// these four throws NotSupportedException.
        /// </summary>
        public Action GetAction(DialogResultState resultState)
        {
            switch (resultState)
            {
                case DialogResultState.Cancel:
                    return GetCallback(CancelAction, resultState);                    
                case DialogResultState.No:
                    return GetCallback(NoAction, resultState);
                case DialogResultState.Yes:
                    return GetCallback(YesAction, resultState);                    
                case DialogResultState.Ok:
                    return GetCallback(OkAction, resultState);
                default:
                    throw new NotSupportedException(resultState.ToString());                    
            }            
        }

        public Action OkAction
        {
            get;
            set;
        }

        public Action CancelAction
        {
            get;
            set;
        }
        
        public Action YesAction
        {
            get;
            set;
        }
        
        public Action NoAction
        {
            get;
            set;
        }

        public string OkText
        {
            get { return _okText; }
            set { _okText = value; OnPropertyChanged("OkText"); }
        }

        public string CancelText
        {
            get { return _cancelText; }
            set { _cancelText = value; OnPropertyChanged("CancelText"); }
        }

        public string YesText
        {
            get { return _yesText; }
            set { _yesText = value; OnPropertyChanged("YesText"); }
        }

        public string NoText
        {
            get { return _noText; }
            set { _noText = value; OnPropertyChanged("NoText"); }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; OnPropertyChanged("Caption"); }
        }

        public bool CanOk
        {
            get { return _canOk; }
            set
            {
                _canOk = value;
                OnPropertyChanged("CanOk");
            }
        }

        public bool CanCancel
        {
            get { return _canCancel; }
            set
            {
                _canCancel = value;
                OnPropertyChanged("CanCancel");
            }
        }

        public bool CanYes
        {
            get { return _canYes; }
            set
            {
                _canYes = value;
                OnPropertyChanged("CanYes");
            }
        }

        public bool CanNo
        {
            get { return _canNo; }
            set
            {
                _canNo = value;
                OnPropertyChanged("CanNo");
            }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; OnPropertyChanged("Message"); }
        }

        public bool TopMost
        {
            get { return _topMost; }
            set { _topMost = value; OnPropertyChanged("TopMost"); }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Copying the event to a local keeps the null check and the call on the same delegate,
        /// even if a handler unsubscribes in between.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
