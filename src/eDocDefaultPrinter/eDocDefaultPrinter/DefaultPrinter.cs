using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace eDocDefaultPrinter
{
    public static class DefaultPrinter
    {
        [DllImport("WinSpool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string Name);
        
        public static string GetDefPrinter()
        {
            // A new PrinterSettings starts on the system default printer, so its name is the
            // current default.
            return new PrinterSettings().PrinterName;
        }
        /// <summary>
        /// Установка нового принтера по умолчанию
        /// </summary>
        /// <param name="printer">Новое имя принтера по умолчанию</param>
        public static void SetDefPrinter(string printer)
        {
            SetDefaultPrinter(printer);
        }
    }
}
