using System.Windows;

namespace N14.Browse 
{
    public partial class App : Application
    {
    }
}
