/*
 * Describes a menu entry that starts an external program with placeholder parameters; Create fills
 * every field in one call.
 */
namespace CalraNor.Models
{
    public class AdkMenuItem
    {
        public const string StandardAdkMenuParams = "/vismapath %F /register %R /id %U /commonfiles %G";

        public string AppName { get; set; }
        public string SubMenu { get; set; }
        public string ExePath { get; set; }
        public string Params { get; set; }
        public string Title { get; set; }
        public string ModuleId { get; set; }
        public string MenuItemId { get; set; }

        public static AdkMenuItem Create(string appName, string subMenu, string exePath, string theParams, string title, string moduleId, int menuItemId)
        {
            // With blank theParams, only "/vismapath %F" is passed; otherwise the full standard
            // set comes first, so theParams "/x" gives the standard string followed by " /x".
            string allParams = string.IsNullOrWhiteSpace(theParams) ? "/vismapath %F" : StandardAdkMenuParams + " " + theParams;
            // MenuItemId joins the app name and number with a dash, so app "Calc" with number 3
            // gives "Calc-3".
            AdkMenuItem item = new AdkMenuItem()
            {
                AppName = appName,
                SubMenu = subMenu,
                ExePath = exePath,
                Params = allParams,
                Title = title,
                ModuleId = moduleId,
                MenuItemId = string.Format("{0}-{1}", appName, menuItemId)
            };
            return item;
        }
    }
}
