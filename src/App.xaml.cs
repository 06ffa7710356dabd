using System.Windows;

namespace IxmeRio
{
    /// <summary>
    /// Логика запуска приложения
    /// </summary>
    public partial class App : Application
    {
    }
}
