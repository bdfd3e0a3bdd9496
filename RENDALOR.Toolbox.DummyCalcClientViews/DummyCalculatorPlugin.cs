/*
 * Answers four plugin roles that a docking client imports through MEF: explaining an extra-action
 * result, explaining a calculation result, showing options, and running as a client module. Each
 * entry point shows a dialog built from its input and returns an already completed task. The
 * extra-action explanation and the client module then call TryRunHidden, which may start one more
 * extra action.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using Toolbox.Declarations;
using Toolbox.Docking.Client.Interfaces;
using Toolbox.Docking.Client.Plugins;
using Toolbox.Docking.Client.Services;
using Toolbox.Docking.Declarations;

namespace RENDALOR.Toolbox.DummyCalcClientViews
{
    /// <summary>
    /// One class is registered under four contract names; NonShared creation gives each import its
    /// own instance.
    /// </summary>
    [Export("ExtraActionExplainCalcModule", typeof(ITbExtraActionResultExplainPlugin))]
    [Export("ExampleExplainCalc", typeof(ITbResultExplainer))]
    [Export("ExampleOptionsCalc", typeof(ITbOptionsPlugin))]
    [Export("DirectClientExtraAction", typeof(ITbClientPlugin))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DummyCalculatorPlugin : ITbExtraActionResultExplainPlugin, ITbResultExplainer, ITbOptionsPlugin, ITbClientPlugin
    {
        /// <summary>
        /// Fixed action identifier passed to ExecuteExtraAction, next to the target object's Guid.
        /// </summary>
        private readonly Guid _hiddenAction = new Guid("923DE977-CACF-4CDB-ADAE-7AD833F7171E");

        public DummyCalculatorPlugin()
        {
        }

        /// <summary>
        /// The extra action runs only after the user confirms in the dialog, and it targets the
        /// object carried by the input state. Without such an object there is nothing to run it on,
        /// so the user is not asked.
        /// </summary>
        private void TryRunHidden(ITbClientServiceLocator clientServices, ITbExtraActionInputState input)
        {
            // The && short-circuits, so the dialog is skipped when there is no object, and the
            // Guid read below never meets a null object.
            bool doIt = input.ToolboxObject != null && clientServices.DialogService.Confirm("Do you want to execute one hidden action?", "Hidden action", false, TextAlignment.Center, 550, 200);
            if (doIt)
            {
                clientServices.ExtraActionService.ExecuteExtraAction(input, "Execute hidden action",
                    input.ToolboxObject.Guid, _hiddenAction, 12345, "HiddenActionStringParameter");
            }
        }

        /// <summary>
        /// The message dialog comes first, so any confirmation for the hidden action follows it.
        /// </summary>
        public Task ExplainExtraActionResult(ITbClientServiceLocator clientServices, ITbExtraActionInputState input, ITbExtraActionResult toExplain)
        {
            clientServices.DialogService.ShowMessage("Dummy calculator extra action:" + Environment.NewLine + toExplain.Payload,
                "Dummy calculator extra action", null, TextAlignment.Center);
            TryRunHidden(clientServices, input);
            // Task.FromResult gives a completed Task<string>, which is returned as the plain Task
            // the interface expects.
            return Task.FromResult("");
        }

        public Task Explain(ITbExplainData subject, ITbClientServiceLocator clientServices)
        {
            clientServices.DialogService.ShowMessage("Dummy calculator result:" + Environment.NewLine + subject.TextToExplain, "Dummy calculator explain", null, TextAlignment.Center);
            return Task.FromResult("");
        }

        /// <summary>
        /// Shows the options text unchanged and always hands back an empty string.
        /// </summary>
        public Task<string> ExecuteOptions(ITbUiState uiState, ITbObjectId tbObjectId, string options, ITbClientServiceLocator clientServices)
        {
            clientServices.DialogService.ShowMessage(options, "Dummy calculator options", null, TextAlignment.Center);

            return Task.FromResult("");
        }

        public Task ClientPluginExecute(ITbClientServiceLocator clientServices, ITbExtraActionInputState input)
        {
            // A placeholder replaces the caption when the input has no object, so the message is
            // still shown.
            var msg = "Dummy calculator client module:" + Environment.NewLine + "ToolboxObject = " + (input.ToolboxObject == null ? "No object?" : input.ToolboxObject.Caption);
            clientServices.DialogService.ShowMessage(msg, "Client module", null, TextAlignment.Center);
            TryRunHidden(clientServices, input);
            return Task.FromResult("");
        }
    }
}
