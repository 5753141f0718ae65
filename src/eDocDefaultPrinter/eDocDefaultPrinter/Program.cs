/*
 * Command-line tool that saves or restores the Windows default printer through a per-user registry
 * value. Main scans the arguments for a get or a set switch. The get path writes the current
 * default printer name to the CurrentPrinter value under the current user's key. The set path
 * reads that value back and makes it the default. Saving and restoring therefore take two separate
 * runs.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace eDocDefaultPrinter
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool bGet = false;
            bool bSet = false;
            string sVal;
            foreach (string arg in args)
            {
                // Matching is by case-insensitive prefix, and the text after the switch is ignored
                // here; only its presence matters.
                sVal = GetParam(arg, "/GETDEFAULTPRN");
                if (sVal != null)
                {
                    bGet = true;
                }
                else
                {
                    sVal = GetParam(arg, "/SETDEFAULTPRN");
                    if (sVal != null)
                    {
                        bSet = true;
                    }
                }
            }
            // Get takes priority, so with both switches present only the save happens.
            if (bGet)
            {
                GetDefaultPrinter();
                return;
            }
            if (bSet)
            {
                SetDefaultPrinter();
            }
        }

        static private void GetDefaultPrinter()
        {
            string sPrinterName = DefaultPrinter.GetDefPrinter();
            string regPath = @"Software\GalviVel\eDocPrintPro";
            // CreateSubKey opens the key or creates it if absent, and any error while writing the
            // value is swallowed.
            using (RegistryKey regkey = Registry.CurrentUser.CreateSubKey(regPath))
            {
                try
                {
                    regkey.SetValue("CurrentPrinter", sPrinterName);
                }
                catch { }
                regkey.Close();
            }
        }
        static private void SetDefaultPrinter()
        {
            string sPrinterName = "";
            string regPath = @"Software\GalviVel\eDocPrintPro";
            using (RegistryKey regkey = Registry.CurrentUser.CreateSubKey(regPath))
            {
                try
                {
                    // If the value is missing, this yields "", which is still passed to the
                    // Windows call; the call's result is not checked.
                    sPrinterName = (string)regkey.GetValue("CurrentPrinter", "");
                }
                catch { }
                regkey.Close();
            }
            DefaultPrinter.SetDefPrinter(sPrinterName);
        }
        /// <summary>
        /// Получить значение параметра
        /// </summary>
        /// <param name="arg">Строка с параметром и значением в виде Параметр="Значение"</param>
        /// <param name="param">Параметр, значение которого нужно получить</param>
        /// <returns>Значение или null</returns>
        static private string GetParam(string arg, string param)
        {
            string sArg = arg.ToUpper();
            // Only the argument is upper-cased for the comparison. The returned value keeps its
            // original case and has surrounding double quotes trimmed, so "/setdefaultprn\"Lab\""
            // gives Lab.
            if (sArg.Length >= param.Length && sArg.Substring(0, param.Length) == param)
            {
                // A bare switch returns "" rather than null, so the caller still counts it as
                // found.
                if (sArg.Length == param.Length)
                {
                    return "";
                }
                return arg.Substring(param.Length).Trim(new char[] { '"' });
            }
            return null;
        }
    }
}
