using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Calsato.Tests
{
    /// <summary>
    /// Opens the test host's X connection (WinForms) as the tests load, before they start servers
    /// and threads: a connection first opened amid that activity was now and then refused.
    /// </summary>
    internal static class XDisplay
    {
        [ModuleInitializer]
        internal static void Open()
        {
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
