// Stand-in for the host program's client API (not available): only the members the client plugin uses.
// The host's client program implements these services.
using System;
using System.Windows;
using Toolbox.Docking.Client.Interfaces;

namespace Toolbox.Docking.Client.Services
{
    public interface ITbClientServiceLocator
    {
        ITbDialogService DialogService { get; }
        ITbExtraActionService ExtraActionService { get; }
    }

    public interface ITbDialogService
    {
        bool Confirm(string message, string caption, bool defaultAnswer, TextAlignment alignment, int width, int height);
        void ShowMessage(string message, string caption, string details, TextAlignment alignment);
    }

    /// <summary>
    /// Asks the server to run an object's extra action.
    /// </summary>
    public interface ITbExtraActionService
    {
        void ExecuteExtraAction(ITbExtraActionInputState input, string caption, Guid objectGuid, Guid action, int command, string payload);
    }
}
