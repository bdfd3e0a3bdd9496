// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System;

namespace Toolbox.Docking.Api.ExtraActions
{
    /// <summary>
    /// An action an object offers; one with a client module is run by that module on the client.
    /// </summary>
    public class TbExtraActionDefinition
    {
        public TbExtraActionDefinition(string caption, Guid action, TbExtraActionTarget target, string clientModule)
        {
            Caption = caption;
            Action = action;
            Target = target;
            ClientModule = clientModule;
        }

        public string Caption { get; }
        public Guid Action { get; }
        public TbExtraActionTarget Target { get; }
        public string ClientModule { get; }
    }

    public enum TbExtraActionTarget
    {
        BATCH
    }

    /// <summary>
    /// What an action gives back, and the client module that explains it, if any.
    /// </summary>
    public class TbExtraActionResult
    {
        public TbExtraActionResult(int status, string payload, string explainModule)
        {
            Status = status;
            Payload = payload;
            ExplainModule = explainModule;
        }

        public int Status { get; }
        public string Payload { get; }
        public string ExplainModule { get; }
    }
}
