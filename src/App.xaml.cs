using System.Windows;

namespace MediaBase
{
    public partial class App : Application
    {
    }
}
