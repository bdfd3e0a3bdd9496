// Stand-in for the host program's client API (not available): only the members the client plugin uses.
// The host's client program imports these plugins by their MEF contract names.
using System.Threading.Tasks;
using Toolbox.Docking.Client.Interfaces;
using Toolbox.Docking.Client.Services;
using Toolbox.Docking.Declarations;

namespace Toolbox.Docking.Client.Plugins
{
    public interface ITbExtraActionResultExplainPlugin
    {
        Task ExplainExtraActionResult(ITbClientServiceLocator clientServices, ITbExtraActionInputState input, ITbExtraActionResult toExplain);
    }

    public interface ITbResultExplainer
    {
        Task Explain(ITbExplainData subject, ITbClientServiceLocator clientServices);
    }

    public interface ITbOptionsPlugin
    {
        Task<string> ExecuteOptions(ITbUiState uiState, ITbObjectId tbObjectId, string options, ITbClientServiceLocator clientServices);
    }

    public interface ITbClientPlugin
    {
        Task ClientPluginExecute(ITbClientServiceLocator clientServices, ITbExtraActionInputState input);
    }
}
