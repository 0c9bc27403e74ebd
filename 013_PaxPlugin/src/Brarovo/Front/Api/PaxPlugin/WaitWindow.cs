using System.Windows;
using System.Windows.Controls;

namespace Brarovo.Front.Api.PaxPlugin
{
	/// <summary>
	/// Shown while the terminal runs a payment or refund; the payment code waits until the terminal
	/// answers or this window is closed, which cancels the wait.
	/// </summary>
	public class WaitWindow : Window
	{
		public WaitWindow(string text)
		{
			Title = "Pax";
			Content = new TextBlock { Text = text, Margin = new Thickness(24) };
			SizeToContent = SizeToContent.WidthAndHeight;
			WindowStartupLocation = WindowStartupLocation.CenterScreen;
			Topmost = true;
		}
	}
}
