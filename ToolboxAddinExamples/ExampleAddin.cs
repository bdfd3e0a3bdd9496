using System.Collections.Generic;
using Toolbox.Docking.Api;
using Toolbox.Docking.Api.Objects;
using ToolboxAddinExamples.Calculator;
using ToolboxAddinExamples.Metabolilsm;
using ToolboxAddinExamples.Profiler;
using ToolboxAddinExamples.Qsar;

namespace ToolboxAddinExamples
{
    /// <summary>
    /// Toolbox addin class that collects all example addin objects as ToolboxObjectFactories 
    /// </summary>
    public class ExampleAddin : IToolboxAddin
    {
        /// <summary>
        /// Gets the Toolbox object factories.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ITbObjectFactory> GetToolboxObjectFactories()
        {
            // Each factory here is one add-in object handed to Toolbox. Adding an example means
            // adding its factory to this list, and nothing else registers it.
            var factories = new List<ITbObjectFactory>
            {
                new ProfilerAddinFactory(),
                new TbCalculatorAddinFactory(),
                new MetabolismAddinFactory(),
                new TbQsarAddinFactory()
            };

            // A fresh list is built on every call, so callers never share or mutate a cached
            // instance.
            return factories;
        }
    }
}
