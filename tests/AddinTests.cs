using System;
using System.Linq;
using HostStandIn;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Calculator;
using Toolbox.Docking.Api.Objects.Metabolism;
using Toolbox.Docking.Api.Objects.Profiler;
using Xunit;

namespace Tests
{
    public class AddinTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// add-in, catalog, error log and progress writer; the progress assertion in the
        /// extra-action test relies on this to see only its own lines.
        /// </summary>
        private readonly LoadedAddin _addin = new LoadedAddin();

        [Fact]
        public void AddinHandsTheHostFourInitialisedFactories()
        {
            // Assert.Equal compares the sequences in order, so this also pins the order in which
            // the add-in returns its factories.
            Assert.Equal(new[] {"(Test) ONS atoms", "(Test) Characters count", "(Test) ONS-Carbons", "(Test) LC50 PP"},
                _addin.Factories.Select(f => f.ObjectId.Caption));
            Assert.All(_addin.InitResults, Assert.True);
            Assert.Empty(_addin.ErrorLog);
        }

        [Fact]
        public void ProfilerCategorisesByUpperCasedAtomsAndListsAllCategories()
        {
            var factory = _addin.Factory<ITbProfilerFactory>();
            using (var profiler = factory.GetProfiler(_addin.Task))
            {
                // The ring sulfur is written lower-case here and still yields Has Sulfur.
                Assert.Equal(new[] {"Has Nitrogen", "Has Sulfur"}, profiler.GetCategoriesOf(_addin.Basket("c1cscc1N")));
                Assert.Equal(new[] {"No Oxygen, Nitrogen or Sulfur"}, profiler.GetCategoriesOf(_addin.Basket("c1ccccc1")));
            }
            // Read after the profiler is disposed; the four categories come back in this fixed
            // order.
            Assert.Equal(new[] {"Has Oxygen", "Has Nitrogen", "Has Sulfur", "No Oxygen, Nitrogen or Sulfur"},
                factory.AllCategories.Categories);
        }

        [Fact]
        public void CalculatorGivesTheSmilesLengthInChars()
        {
            using (var calculator = _addin.Factory<ITbCalculatorFactory>().GetCalculator(_addin.Task))
            {
                var length = calculator.Calculate(_addin.Basket("CCSCCN"));
                // "CCSCCN" has six characters, hence 6.
                Assert.Equal(6, length.Value);
                Assert.Equal(("Smiles Length", "chars"), (length.Unit.FamilyName, length.Unit.Name));
            }
        }

        [Fact]
        public void CalculatorOptionsAndClientModulesAreThoseTheClientPluginExports()
        {
            var tunable = _addin.Factory<ITbObjectFactoryTunable>();
            Assert.Equal(new[] {"Example formatted options", "This is a dummy calculator"}, tunable.FormatOptions(tunable.DefaultOptions));
            Assert.Equal("ExampleOptionsCalc", tunable.ClientOptionsModule);
            Assert.Equal("ExampleExplainCalc", _addin.Factory<ITbObjectFactoryExplain>().ClientExplainModule);
        }

        [Fact]
        public void ServerExtraActionsRunWithProgressAndTheClientActionIsLeftToItsModule()
        {
            var actions = _addin.Factory<ITbObjectFactoryExtraAction>().GetExtraActions().ToList();
            // Only the first action names a client module; the two with empty modules are the ones
            // run on the server below.
            Assert.Equal(new[] {"DirectClientExtraAction", "", ""}, actions.Select(a => a.ClientModule));

            using (var calculator = _addin.Factory<ITbCalculatorFactory>().GetCalculator(_addin.Task))
            {
                // Skip(1) leaves out the client action, so exactly the two server actions are
                // executed, in declared order.
                var results = actions.Skip(1)
                    .Select(a => ((ITbObjectExtraAction)calculator).ExecuteExtraAction(a.Action, 0, null, _addin.Basket("C")))
                    .ToList();
                Assert.Equal(new[] {"Text will not be seen on client!", "Text to be explained on client!"}, results.Select(r => r.Payload));
                Assert.Equal(new[] {null, "ExtraActionExplainCalcModule"}, results.Select(r => r.ExplainModule));
            }
            // Each executed action writes one progress line ending at 100 of 100 items;
            // RemoveEmptyEntries drops the empty piece left by a trailing newline.
            Assert.Equal(new[] {"Action which has no explanation on client: 100 of 100 items done",
                    "Action which is explainable on client: 100 of 100 items done"},
                _addin.Progress.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void UndeclaredExtraActionThrows()
        {
            // A fresh Guid matches no declared action, which the calculator rejects with
            // ArgumentException.
            using (var calculator = _addin.Factory<ITbCalculatorFactory>().GetCalculator(_addin.Task))
                Assert.Throws<ArgumentException>(() =>
                    ((ITbObjectExtraAction)calculator).ExecuteExtraAction(Guid.NewGuid(), 0, null, _addin.Basket("C")));
        }

        [Fact]
        public void MetabolismGivesCarbonChainsForEachOxygenThenNitrogenThenSulfur()
        {
            using (var metabolism = _addin.Factory<ITbMetabolismFactory>().GetMetabolism(_addin.Task))
            {
                var basket = _addin.Basket("OCSCOCN");
                var result = metabolism.GetProducts(basket, metabolism.AlternativeObserved(basket));
                // Oxygen products come first, then nitrogen, then sulfur.
                Assert.Equal(new[] {"OC", "OCC", "NC", "SC"}, result.Products);
                // The probability list has one entry for each of the four products.
                Assert.Equal(4, result.ChemProb.Count);
            }
        }

        [Fact]
        public void MetabolismGivesNoProductsWithoutUpperCaseOnsAndNoResultWithoutAChemical()
        {
            using (var metabolism = _addin.Factory<ITbMetabolismFactory>().GetMetabolism(_addin.Task))
            {
                // Here the lower-case ring oxygen yields no products at all, unlike the profiler's
                // treatment of lower-case sulfur.
                Assert.Empty(metabolism.GetProducts(_addin.Basket("c1ccoc1"), 1).Products);
                // A basket with no chemical gives a null result rather than an empty product list.
                Assert.Null(metabolism.GetProducts(new HostBasket(null, _addin.Task), 1));
            }
        }
    }
}
