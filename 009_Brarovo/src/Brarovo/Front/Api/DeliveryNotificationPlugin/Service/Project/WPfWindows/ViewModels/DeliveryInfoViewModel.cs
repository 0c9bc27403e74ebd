/*
 * Holds the texts and the close command for the delivery dialog. The constructor fills the texts
 * from the Language resources and the order number from its argument. CloseCommand raises
 * RequestClose, which the window answers by closing itself. Each text property raises
 * PropertyChanged only when its value actually changes, so bindings refresh without redundant
 * notifications.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.WPfWindows.Helpers;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.WPfWindows.ViewModels
{
    public class DeliveryInfoViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only by CloseCommand. The view model keeps no reference to the window.
        /// </summary>
        public event EventHandler? RequestClose;

        public event PropertyChangedEventHandler? PropertyChanged;

        private string _titleText = string.Empty;
        private string _bodyText = string.Empty;
        private string _closeText = string.Empty;
        private string _deliveryNumber = string.Empty;

        public DeliveryInfoViewModel(string deliveryNumber)
        {
            // These assignments run before any binding subscribes, so their PropertyChanged events
            // reach no listeners.
            DeliveryNumber = deliveryNumber;
            TitleText = Resources.Language.TitleText;
            BodyText = Resources.Language.BodyText;
            CloseText = Resources.Language.CloseText;
            CloseCommand = new RelayCommand(OnClose);
        }

        public string TitleText
        {
            get => _titleText;
            set
            {
                // String != compares by value, so assigning an equal text raises nothing.
                if (_titleText != value)
                {
                    _titleText = value;
                    OnPropertyChanged(nameof(TitleText));
                }
            }
        }

        public string BodyText
        {
            get => _bodyText;
            set
            {
                if (_bodyText != value)
                {
                    _bodyText = value;
                    OnPropertyChanged(nameof(BodyText));
                }
            }
        }

        public ICommand CloseCommand { get; }

        public string CloseText
        {
            get => _closeText;
            set
            {
                if (_closeText != value)
                {
                    _closeText = value;
                    OnPropertyChanged(nameof(CloseText));
                }
            }
        }

        public string DeliveryNumber
        {
            get => _deliveryNumber;
            set
            {
                if (_deliveryNumber != value)
                {
                    _deliveryNumber = value;
                    OnPropertyChanged(nameof(DeliveryNumber));
                }
            }
        }

        /// <summary>
        /// With no subscriber, executing the command does nothing.
        /// </summary>
        private void OnClose() => RequestClose?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Protected so derived view models can raise notifications for their own properties.
        /// </summary>
        protected void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
