/*
 * Holds a constant Swedish log text about reading data into administration.
 */
namespace Calsato
{
    public class LogMessages
    {
        public const string ImportToAdmin = "Läser in data till Administration";
        public LogMessages()
      {
      }
   }
}
