using System.Windows;
using System.Xaml;
using System.Windows.Markup;

namespace CarLoanCalc
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
    }
}
