using System;
using System.Collections.Generic;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.ExtraActions;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Calculator;
using Toolbox.Docking.Api.Units;

namespace ToolboxAddinExamples.Calculator
{
    // a calculator must implement factory interface ITbCalculatorFactory
    public class TbCalculatorAddinFactory : ITbCalculatorFactory, ITbObjectFactoryTunable, ITbObjectFactoryExplain, ITbObjectFactoryExtraAction
    {
        /// <summary>
        /// The Guid and Version identify this calculator to the host. Changing them makes it a
        /// different object.
        /// </summary>
        private static readonly Guid Guid = new Guid("09D250D6-4AC6-40B7-8E17-C01AB5F2D064");
        private static readonly Version Version = new Version(1, 0);
        /// <summary>
        /// The scale id is kept separate from the object id.
        /// </summary>
        private static readonly Guid ScaleGuid = new Guid("0046D76D-BE99-45DF-9D9F-63747912CEC8");

        private const string Caption = "(Test) Characters count";
        private const string Description = "Dummy Calculator - Toolbox Docking Example";
        private const string Donator = "RENDALOR";
        private const string Disclaimer = "For demonstrational purposes only.";
        private const string Authors = "Toolbox Development Team @RENDALOR";
        private const string Url = "http://addins.example";

        /// <summary>
        /// Constructor. Here the factory is known to Toolbox and all the factory preferences should be assigned. No initialization should be done here.
        /// </summary>
        public TbCalculatorAddinFactory()
        {
            ObjectId = new TbObjectId(Caption, Guid, Version);
            ObjectAbout = new TbObjectAbout(Description,   // Description
                Donator, // Donator 
                Disclaimer,             // Disclaimer      
                Authors,             // People from donator
                Url,   // URL of donator
                Caption,
                null,
                null);

            Flags = TbObjectFlags.None;
            CalculatorFlags = CalculatorFlags.None;
            // The scale name and unit come from CalculatorAddin's constants, so the scale stays
            // consistent with the unit used in Calculate.
            ScaleDeclaration = new TbRatioScale(CalculatorAddin.ScaleName, CalculatorAddin.ScaleName, ScaleGuid, CalculatorAddin.UnitName);
        }


        public bool InitFactory(IList<string> errorLog, ITbInitTask initTask)
        {
            // here the preparation of factory starts. Initalization can fail and the factory can be unavailable.
            return true;
        }

        public TbObjectFlags Flags { get; }

        public TbObjectId ObjectId { get; }
        public TbObjectAbout ObjectAbout { get; }

        public ITbCalculator GetCalculator(ITbWorkTask task)
        {
            // here the "instance" of the calculator is requested
            return new CalculatorAddin();
        }

        public TbScale ScaleDeclaration { get; }
        public CalculatorFlags CalculatorFlags { get; }

        /// <summary>
        /// Names of client-side modules for options and explanation. The client looks them up by
        /// these strings.
        /// </summary>
        public string ClientOptionsModule => "ExampleOptionsCalc";
        /// <summary>
        /// The host keeps this as the starting options and passes it to SetOptions, which ignores
        /// it.
        /// </summary>
        public string DefaultOptions => "Example options. This must be serialized real options";


        /// <summary>
        /// The input options are ignored, so the same two lines are always shown.
        /// </summary>
        public IReadOnlyList<string> FormatOptions(string options)
        {
            var list = new List<string>
            {
                "Example formatted options",
                "This is a dummy calculator",
            };

            return list; // this list of strings will be shown in the client interface
        }

        public string ClientExplainModule => "ExampleExplainCalc";
        public IEnumerable<TbExtraActionDefinition> GetExtraActions()
        {
            // This action has a client module and is not handled by CalculatorAddin. The two
            // server actions pass an empty module name and are run through ExecuteExtraAction.
            yield return new TbExtraActionDefinition("Direct client action", CalculatorAddin.DirectClientEa, TbExtraActionTarget.BATCH, "DirectClientExtraAction");
            yield return new TbExtraActionDefinition("Server call action <noExplain>", CalculatorAddin.ServerEaNoExplain, TbExtraActionTarget.BATCH, string.Empty);
            yield return new TbExtraActionDefinition("Server call action <explain>", CalculatorAddin.ServerEaExplain, TbExtraActionTarget.BATCH, string.Empty);
        }
    }
}
