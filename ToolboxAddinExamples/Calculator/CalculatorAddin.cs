/*
 * Computes a scalar for a basket: the character count of its chemical's SMILES string, reported in
 * one shared unit built from ScaleName and UnitName. It also runs extra actions chosen by GUID.
 * Three of the declared IDs each run a 100-step sub work task that sleeps 50 ms per step, then
 * return a text result, with or without a client module name attached. Any other GUID reaches the
 * ArgumentException. Options are accepted and ignored, and Dispose has nothing to release.
 */
using System;
using System.Threading;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.ExtraActions;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Calculator;
using Toolbox.Docking.Api.Units;

namespace ToolboxAddinExamples.Calculator
{
    public class CalculatorAddin : ITbCalculator, ITbObjectTunable, ITbObjectExtraAction
    {
        /// <summary>
        /// ExecuteExtraAction compares its action argument against these IDs. DirectClientEa has no
        /// branch there, so passing it to the server reaches the throw.
        /// </summary>
        internal static readonly Guid DirectClientEa = new Guid("8AE50B5E-D2F6-4C7A-B7C1-FE74CF79E20C");
        internal static readonly Guid ServerEaExplain = new Guid("FF126D5C-F822-406A-A9EC-A6E909444976");
        internal static readonly Guid ServerEaNoExplain = new Guid("436B826F-93ED-4078-8A14-E7569B6306A2");
        internal static readonly Guid HiddenAction = new Guid("923DE977-CACF-4CDB-ADAE-7AD833F7171E");

        /// <summary>
        /// These two constants build the static Unit attached to every Calculate result.
        /// </summary>
        public const string ScaleName = "Smiles Length";
        public const string UnitName = "chars";

        public void Dispose()
        {
            // there is nothing to free
        }

        public TbScalarData Calculate(ITbBasket target)
        {
            // Length counts UTF-16 characters, so every bracket, bond symbol and ring digit counts
            // too; "C1CC1O" gives 6.
            var length = CalculateSmilesLength(target.Chemical.Smiles);

            // Every result carries the same shared Unit instance.
            return new TbScalarData(Unit, length);
        }

        private static int CalculateSmilesLength(string smiles)
        {
            return smiles.Length;
        }

        public void SetOptions(string newOptions)
        {
            // there is no thing to set, normaly you would deserialize the input string, see API for the construct.
        }

        public TbExtraActionResult ExecuteExtraAction(Guid action, int command, string payload, ITbBasket target)
        {
            if (action.Equals(ServerEaExplain))
            {
                // The sub task is declared with 100 work items, and each WorkItemDone reports one.
                // The using block disposes the sub task once the loop finishes and before the
                // result is returned.
                using (var summaryTask = target.WorkTask.CreateSubWorkTask("Action which is explainable on client", 100, true)) // use of  workTask is optional
                {
                    for (int i = 0; i < 100; i++)
                    {
                        // 100 steps of 50 ms each give about 5 seconds of simulated work per call.
                        Thread.Sleep(50);

                        summaryTask.WorkItemDone();
                    }
                }

                // simulating that the user clicks once on the results of a common client action  
                return new TbExtraActionResult(0, "Text to be explained on client!", "ExtraActionExplainCalcModule");
            }
            else if (action.Equals(ServerEaNoExplain))
            {
                using (var summaryTask = target.WorkTask.CreateSubWorkTask("Action which has no explanation on client", 100, true))
                {
                    for (int i = 0; i < 100; i++)
                    {
                        Thread.Sleep(50);

                        summaryTask.WorkItemDone();
                    }
                }

                // user of common client action will not be informed about result
                return new TbExtraActionResult(0, "Text will not be seen on client!", null);
            }
            else if (action.Equals(HiddenAction))
            {
                using (var summaryTask = target.WorkTask.CreateSubWorkTask("Action unknown for Toolbox", 100, true))
                {
                    for (int i = 0; i < 100; i++)
                    {
                        Thread.Sleep(50);

                        summaryTask.WorkItemDone();
                    }
                }

                // Like the explain branch, this returns a client module name, so the text can be
                // shown on the client.
                return new TbExtraActionResult(0, "Result from hidden action!", "ExtraActionExplainCalcModule");
            }


            // Reached by any GUID that matched none of the branches above.
            throw new ArgumentException("Unknown extra action: " + action);
        }


        /// <summary>
        /// A static initializer creates this once per type, and all calculator instances share it.
        /// </summary>
        private static TbUnit Unit { get; } = new TbUnit(ScaleName, UnitName);
    }
}
