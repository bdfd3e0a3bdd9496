using System.Collections.Generic;
using System.IO;
using System.Linq;
using HostStandIn;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Calculator;
using ToolboxAddinExamples;

namespace Tests
{
    /// <summary>
    /// The example add-in loaded over the host stand-in, as the example program joins them.
    /// </summary>
    internal class LoadedAddin
    {
        public LoadedAddin()
        {
            Factories = new ExampleAddin().GetToolboxObjectFactories().ToList();
            // The prepended log Kow factory gives the catalog a calculator the add-in does not
            // supply itself; the QSAR factory's init looks for it.
            Catalog = new HostCatalog(Factories.OfType<ITbCalculatorFactory>().Prepend(LogKow));
            // ToList runs the Select at once, so each factory is initialised exactly once, here,
            // in factory order.
            InitResults = Factories.Select(f => f.InitFactory(ErrorLog, Catalog)).ToList();
            Task = new HostWorkTask(Catalog, Progress);
        }

        public LogKowCalculatorFactory LogKow { get; } = new LogKowCalculatorFactory();
        public List<ITbObjectFactory> Factories { get; }
        public HostCatalog Catalog { get; }
        public List<bool> InitResults { get; }
        public List<string> ErrorLog { get; } = new List<string>();
        public StringWriter Progress { get; } = new StringWriter();
        public ITbWorkTask Task { get; }

        /// <summary>
        /// Single throws when no factory, or more than one, implements T.
        /// </summary>
        public T Factory<T>() => Factories.OfType<T>().Single();

        /// <summary>
        /// Leaving logKow null gives a chemical without a log Kow value.
        /// </summary>
        public ITbBasket Basket(string smiles, double? logKow = null) => new HostBasket(new HostChemical(smiles, logKow), Task);
    }
}
