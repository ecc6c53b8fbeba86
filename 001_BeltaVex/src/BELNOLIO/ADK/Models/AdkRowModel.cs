/*
 * Base for models that wrap one child row, given by table and row pointer.
 */
using static AdkNet4Wrapper.Api;

namespace BELNOLIO.Adk.Models
{
    public class AdkRowModel : AdkHelper
    {
        public AdkRowModel(AdkTables table, int rowpointer) : base(table, rowpointer)
        {
        }
    }
}
