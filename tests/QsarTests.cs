/*
 * Tests the QSAR factory: its init binding to the host's log Kow calculator and scale, its
 * training and test data, and its predictions and applicability domain. Most tests use the fully
 * loaded add-in; the init failure test builds its own catalog without the log Kow calculator, and
 * a nested wrapper catalog that hides every scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HostStandIn;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Calculator;
using Toolbox.Docking.Api.Objects.Qsar;
using Toolbox.Docking.Api.Units;
using ToolboxAddinExamples;
using ToolboxAddinExamples.Qsar;
using Xunit;

namespace Tests
{
    public class QsarTests
    {
        private readonly LoadedAddin _addin = new LoadedAddin();

        [Fact]
        public void InitFindsTheHostsLogKowCalculatorAndItsScale()
        {
            // The cast to the concrete factory reaches XDescriptors; Single also asserts there is
            // exactly one descriptor.
            var descriptor = ((TbQsarAddinFactory)_addin.Factory<ITbQsarFactory>()).XDescriptors.Single();
            // Assert.Same checks reference identity, so init must keep the catalog's own id and
            // scale objects.
            Assert.Same(_addin.LogKow.ObjectId, descriptor.Descriptor);
            Assert.Same(_addin.LogKow.ScaleDeclaration, descriptor.Scale);
        }

        [Fact]
        public void InitThrowsWhenTheHostHasNoLogKowCalculatorOrNoScaleForItsUnit()
        {
            var factories = new ExampleAddin().GetToolboxObjectFactories().ToList();
            // Built only from the add-in's calculators, this catalog has no log Kow calculator.
            // Assert.Throws<Exception> passes only for that exact type, not for a derived
            // exception.
            var catalog = new HostCatalog(factories.OfType<ITbCalculatorFactory>());
            var qsar = factories.OfType<ITbQsarFactory>().Single();
            Assert.Throws<Exception>(() => qsar.InitFactory(_addin.ErrorLog, catalog));
            // The wrapper keeps the log Kow calculator but offers no scales, so no scale for its
            // unit can be found.
            Assert.Throws<Exception>(() => qsar.InitFactory(_addin.ErrorLog, new CatalogWithoutScales(_addin.Catalog)));
        }

        [Fact]
        public void ModelDataHoldsFourTrainingAndFourTestChemicalsInTheHostsUnits()
        {
            var factory = _addin.Factory<ITbQsarFactory>();
            var training = factory.TrainingSet(_addin.Task);
            var test = factory.GetTestSet(_addin.Task);
            // The training chemicals' log Kow values, in training-set order.
            Assert.Equal(new[] {1.46, 2.15, 3.06, 3.69}, training.Select(c => c.Descriptors.Single().Data.Value.Value));
            Assert.Equal(4, test.Count);
            Assert.All(training.Concat(test), c =>
            {
                Assert.Equal("log Kow", c.Descriptors.Single().Data.Unit.FamilyName);
                Assert.Equal("log(1/mol/L)", c.Observed.Data.Unit.Name);
            });
            var statistics = factory.Statistics;
            Assert.Equal(new[] {4, 4, 4, 4},
                new[] {statistics.TrainingChemicals, statistics.TrainingData, statistics.TestChemicals, statistics.TestData});
        }

        [Fact]
        public void PredictionAppliesTheModelAndKeepsTheLogKowInsideTheDomain()
        {
            // Worked value: with log Kow 1.46 the model gives -2.16 - 0.723 * 1.46 = -2.16 -
            // 1.05558 = -3.21558, compared to 10 decimal places below.
            var basket = _addin.Basket("Oc(cccc1)c1", 1.46);
            using (var qsar = _addin.Factory<ITbQsarFactory>().GetQsar(_addin.Task))
            {
                var prediction = qsar.Predict(basket);
                Assert.Equal(-2.16 - 0.723 * 1.46, prediction.Value.Value.Value, 10);
                Assert.Equal("log(1/mol/L)", prediction.Value.Unit.Name);
                // The descriptor values are keyed by the log Kow calculator's id.
                Assert.Equal(1.46, prediction.XDescriptorsValues[_addin.LogKow.ObjectId].Value);
                Assert.Equal(TbDomainStatus.Inside, qsar.CheckDomain(basket));
            }
        }

        [Fact]
        public void WithoutLogKowThereIsNoValueAndTheDomainIsUnknown()
        {
            var basket = _addin.Basket("CCSCCN");
            using (var qsar = _addin.Factory<ITbQsarFactory>().GetQsar(_addin.Task))
            {
                Assert.Null(qsar.Calculate(basket));
                // Predict still returns a prediction, but its value is null.
                Assert.Null(qsar.Predict(basket).Value.Value);
                Assert.Equal(TbDomainStatus.Unknown, qsar.CheckDomain(basket));
            }
        }

        [Theory]
        [InlineData(-1.31)]
        [InlineData(6.2)]
        public void DomainBoundsAreOutside(double logKow)
        {
            using (var qsar = _addin.Factory<ITbQsarFactory>().GetQsar(_addin.Task))
                Assert.Equal(TbDomainStatus.Outside, qsar.CheckDomain(_addin.Basket("C", logKow)));
        }

        /// <summary>
        /// The host's catalog with its calculators but none of their scales.
        /// </summary>
        private class CatalogWithoutScales : ITbInitTask, ITbObjectCatalog
        {
            private readonly HostCatalog _catalog;

            public CatalogWithoutScales(HostCatalog catalog)
            {
                _catalog = catalog;
            }

            /// <summary>
            /// Returning itself means code that reaches the catalog through the init task gets this
            /// wrapper, not the host catalog.
            /// </summary>
            public ITbObjectCatalog ObjectCatalog => this;
            public IEnumerable<TbObjectId> Calculators => _catalog.Calculators;

            public ITbCalculatorInfo GetCalculatorInfo(TbObjectId calculator, ITbInitTask initTask) =>
                _catalog.GetCalculatorInfo(calculator, initTask);

            /// <summary>
            /// No scales at all, so scale lookup during init fails.
            /// </summary>
            public IEnumerable<TbScale> GetAllScales() => Enumerable.Empty<TbScale>();
        }
    }
}
