// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System.Collections.Generic;
using Toolbox.Docking.Api.Objects;

namespace Toolbox.Docking.Api
{
    /// <summary>
    /// The class the host loads from an add-in: it hands over the add-in's object factories.
    /// </summary>
    public interface IToolboxAddin
    {
        IEnumerable<ITbObjectFactory> GetToolboxObjectFactories();
    }
}
