/*
 * Loads the example add-in's object factories, initialises each one, prints what the profiler,
 * calculator and QSAR factories declare, and then runs those objects and the metabolism on each
 * chemical read from standard input. HostCatalog holds the host's log Kow calculator and the
 * add-in's calculator factories. It serves as the init task, and through HostWorkTask as the calc
 * service, so any object that asks for a calculator's value is answered from that catalog. A fresh
 * object instance is taken from its factory for each chemical and disposed after use.
 * Initialisation failures are printed but do not stop the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using HostStandIn;
using Toolbox.Docking.Api.Chemical;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Calculator;
using Toolbox.Docking.Api.Objects.Metabolism;
using Toolbox.Docking.Api.Objects.Profiler;
using Toolbox.Docking.Api.Objects.Qsar;
using ToolboxAddinExamples;

namespace Example
{
    /// <summary>
    /// Plays the host program's part: loads the example add-in over the host stand-in, shows what
    /// its objects declare, then runs them on the chemicals read from standard input, one a line:
    /// a SMILES, optionally followed by the chemical's log Kow.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The invariant culture makes double.Parse read "-0.31" with a dot, and makes the
            // output print dots, whatever the machine's culture is.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            var factories = new ExampleAddin().GetToolboxObjectFactories().ToList();
            // The host's log Kow factory goes first. HostCatalog.Find takes the first factory with
            // a matching guid, so if guids clash, the earlier factory wins.
            var catalog = new HostCatalog(factories.OfType<ITbCalculatorFactory>().Prepend(new LogKowCalculatorFactory()));
            foreach (var factory in factories)
            {
                var errorLog = new List<string>();
                // Catching here lets the remaining factories still be initialised when one throws.
                // Anything already written to errorLog is printed below either way.
                try
                {
                    Console.WriteLine($"{factory.ObjectId.Caption}: initialised = {factory.InitFactory(errorLog, catalog)}");
                }
                catch (Exception e)
                {
                    Console.WriteLine($"{factory.ObjectId.Caption}: initialisation failed: {e.Message}");
                }
                foreach (var error in errorLog)
                    Console.WriteLine("  error: " + error);
            }

            var task = new HostWorkTask(catalog, Console.Out);
            // Single throws if the add-in offers no factory of this kind, or more than one.
            var profilerFactory = factories.OfType<ITbProfilerFactory>().Single();
            var calculatorFactory = factories.OfType<ITbCalculatorFactory>().Single();
            var metabolismFactory = factories.OfType<ITbMetabolismFactory>().Single();
            var qsarFactory = factories.OfType<ITbQsarFactory>().Single();

            Console.WriteLine();
            Console.WriteLine("Profiler categories: " + string.Join("; ", profilerFactory.AllCategories.Categories));
            PrintCalculator(calculatorFactory, task);
            PrintDataSet("QSAR training set:", qsarFactory.TrainingSet(task));
            PrintDataSet("QSAR test set:", qsarFactory.GetTestSet(task));
            var statistics = qsarFactory.Statistics;
            Console.WriteLine($"QSAR statistics: training {statistics.TrainingChemicals} chemicals, {statistics.TrainingData} data; "
                              + $"test {statistics.TestChemicals} chemicals, {statistics.TestData} data");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // A null separator splits on whitespace and RemoveEmptyEntries drops the gaps.
                // "CCO   -0.31" gives two parts, a blank line gives none and is skipped, and any
                // parts after the second are ignored.
                var parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                // A second field that is not a number makes double.Parse throw, and nothing
                // catches it, so the run ends.
                var logKow = parts.Length > 1 ? double.Parse(parts[1]) : (double?)null;
                // The basket carries the task, so objects reach the catalog through
                // basket.WorkTask.CalcService.
                var basket = new HostBasket(new HostChemical(parts[0], logKow), task);

                Console.WriteLine();
                Console.WriteLine(parts[0] + (logKow == null ? " (no log Kow)" : $" (log Kow {logKow})"));
                using (var profiler = profilerFactory.GetProfiler(task))
                    Console.WriteLine("  categories: " + string.Join("; ", profiler.GetCategoriesOf(basket)));
                using (var calculator = calculatorFactory.GetCalculator(task))
                {
                    var length = calculator.Calculate(basket);
                    Console.WriteLine($"  {length.Unit.FamilyName}: {length.Value} {length.Unit.Name}");
                }
                using (var metabolism = metabolismFactory.GetMetabolism(task))
                {
                    // The alternative that the metabolism reports as observed is handed straight
                    // back to GetProducts.
                    var products = metabolism.GetProducts(basket, metabolism.AlternativeObserved(basket)).Products;
                    Console.WriteLine("  metabolites: " + (products.Count == 0 ? "none" : string.Join(", ", products)));
                }
                using (var qsar = qsarFactory.GetQsar(task))
                    PrintQsar(qsar, basket);
            }
        }

        private static void PrintCalculator(ITbCalculatorFactory calculatorFactory, ITbWorkTask task)
        {
            // These casts, and those on the calculator below, throw InvalidCastException if the
            // factory or its calculator lacks the tunable, explain or extra action interfaces.
            var tunable = (ITbObjectFactoryTunable)calculatorFactory;
            using (var calculator = calculatorFactory.GetCalculator(task))
            {
                ((ITbObjectTunable)calculator).SetOptions(tunable.DefaultOptions);
                Console.WriteLine("Calculator options:");
                foreach (var optionLine in tunable.FormatOptions(tunable.DefaultOptions))
                    Console.WriteLine("  " + optionLine);
                Console.WriteLine($"Calculator client modules: options {tunable.ClientOptionsModule}, "
                                  + $"explain {((ITbObjectFactoryExplain)calculatorFactory).ClientExplainModule}");

                Console.WriteLine("Calculator extra actions:");
                // This basket has no chemical. Each action runs against it with command 0 and a
                // null payload.
                var basket = new HostBasket(null, task);
                foreach (var action in ((ITbObjectFactoryExtraAction)calculatorFactory).GetExtraActions())
                {
                    Console.WriteLine($"  {action.Caption}");
                    // Actions with a client module are only listed, since no client is running
                    // here.
                    if (!string.IsNullOrEmpty(action.ClientModule))
                    {
                        Console.WriteLine($"    run on the client by {action.ClientModule}");
                        continue;
                    }
                    // The indent is written before the action runs, so console output produced
                    // while it runs starts on this indented line.
                    Console.Write("    ");
                    var result = ((ITbObjectExtraAction)calculator).ExecuteExtraAction(action.Action, 0, null, basket);
                    Console.WriteLine($"    result: {result.Payload} (explained by {result.ExplainModule ?? "no client module"})");
                }
            }
        }

        private static void PrintDataSet(string caption, IReadOnlyList<ChemicalWithData> chemicals)
        {
            Console.WriteLine(caption);
            // Each chemical needs at least one descriptor, and the first is printed as log Kow. An
            // empty Descriptors list throws.
            foreach (var chemical in chemicals)
                Console.WriteLine($"  {string.Join(", ", chemical.Names)}: {chemical.Smiles}, log Kow {chemical.Descriptors[0].Data.Value}, "
                                  + $"observed {chemical.Observed.Data.Value} {chemical.Observed.Data.Unit.Name}");
        }

        private static void PrintQsar(ITbQsar qsar, ITbBasket basket)
        {
            var relevant = qsar.IsRelevantToChemical(basket, out var reason);
            // The reason is shown only when IsRelevantToChemical set it to something other than
            // null.
            Console.WriteLine($"  QSAR: relevant = {relevant}{(reason == null ? "" : " (" + reason + ")")}, domain {qsar.CheckDomain(basket)}");
            var prediction = qsar.Predict(basket);
            // A null predicted value is reported as such, and XDescriptorsValues is not read.
            if (prediction.Value.Value == null)
            {
                Console.WriteLine("  LC50: no value");
                return;
            }
            // Single requires exactly one descriptor value in the prediction and throws otherwise.
            var logKow = prediction.XDescriptorsValues.Values.Single();
            // The format "0.####" keeps up to four decimals, so 1.234567 prints as 1.2346 and 2
            // prints as 2.
            Console.WriteLine($"  LC50: {prediction.Value.Value:0.####} {prediction.Value.Unit.Name} (log Kow {logKow.Value} kept with it)");
        }
    }
}
