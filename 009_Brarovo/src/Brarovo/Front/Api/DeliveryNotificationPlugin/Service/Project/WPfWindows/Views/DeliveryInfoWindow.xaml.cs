/*
 * Code-behind for the delivery dialog. It binds the given view model as DataContext and closes the
 * window when the view model raises RequestClose.
 */
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.WPfWindows.ViewModels;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.WPfWindows.Views
{
    /// <summary>
    /// Логика взаимодействия для DeliveryInfoWindow.xaml
    /// </summary>
    public partial class DeliveryInfoWindow 
    {
        public DeliveryInfoWindow(DeliveryInfoViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            viewModel.RequestClose += (_, __) => Close();
        }
    }
}
