using System;
using System.Windows.Forms;

namespace NSFCalendarToICS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.Run(new FrmMain());
        }
    }
}
