/*
 * Defines three message kinds with fixed values: Success 0, Warning 1, Error 2.
 */
using System.Windows.Forms;


namespace DashboardExport
{
    public enum TypeOfMessage
    {
        Success = 0,
        Warning = 1,
        Error = 2
    }
}
