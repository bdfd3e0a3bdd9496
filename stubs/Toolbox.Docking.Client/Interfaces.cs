// Stand-in for the host program's client API (not available): only the members the client plugin uses.
// The host's client program implements these interfaces.
using System;
using Toolbox.Docking.Declarations;

namespace Toolbox.Docking.Client.Interfaces
{
    public interface ITbExtraActionInputState
    {
        ITbObjectId ToolboxObject { get; }
    }

    public interface ITbExtraActionResult
    {
        string Payload { get; }
    }

    public interface ITbExplainData
    {
        string TextToExplain { get; }
    }

    public interface ITbUiState
    {
    }
}

namespace Toolbox.Docking.Declarations
{
    public interface ITbObjectId
    {
        Guid Guid { get; }
        string Caption { get; }
    }
}
