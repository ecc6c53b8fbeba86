// Stand-in for the accounting program's ADK (AdkNet4Wrapper.dll). Filled in by the ADK issue.
namespace AdkNet4Wrapper
{
    public class Api
    {
    }
}
