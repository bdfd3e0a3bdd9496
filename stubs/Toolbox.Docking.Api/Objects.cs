// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System;
using System.Collections.Generic;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.ExtraActions;
using Toolbox.Docking.Api.Report;

namespace Toolbox.Docking.Api.Objects
{
    /// <summary>
    /// One add-in object as the host sees it; the host calls InitFactory once before using it.
    /// </summary>
    public interface ITbObjectFactory
    {
        bool InitFactory(IList<string> errorLog, ITbInitTask initTask);
        TbObjectFlags Flags { get; }
        TbObjectId ObjectId { get; }
        TbObjectAbout ObjectAbout { get; }
    }

    [Flags]
    public enum TbObjectFlags
    {
        None = 0,
        IsCommercial = 1
    }

    public class TbObjectId
    {
        public TbObjectId(string caption, Guid guid, Version version)
        {
            Caption = caption;
            Guid = guid;
            Version = version;
        }

        public string Caption { get; }
        public Guid Guid { get; }
        public Version Version { get; }
    }

    /// <summary>
    /// The text the host shows a user about an object.
    /// </summary>
    public class TbObjectAbout
    {
        public TbObjectAbout(string description, string donator, string disclaimer, string authors, string url, string caption)
            : this(description, donator, disclaimer, authors, url, caption, null, null)
        {
        }

        public TbObjectAbout(string description, string donator, string disclaimer, string authors, string url, string caption,
            string details, TbObjectAboutTextPair[] otherInfo)
        {
            Description = description;
            Donator = donator;
            Disclaimer = disclaimer;
            Authors = authors;
            Url = url;
            Caption = caption;
            Details = details;
            OtherInfo = otherInfo;
        }

        public string Description { get; }
        public string Donator { get; }
        public string Disclaimer { get; }
        public string Authors { get; }
        public string Url { get; }
        public string Caption { get; }
        public string Details { get; }
        public TbObjectAboutTextPair[] OtherInfo { get; }
    }

    public interface ITbObjectTunable
    {
        void SetOptions(string newOptions);
    }

    public interface ITbObjectExtraAction
    {
        TbExtraActionResult ExecuteExtraAction(Guid action, int command, string payload, ITbBasket target);
    }

    public interface ITbObjectFactoryTunable
    {
        string ClientOptionsModule { get; }
        string DefaultOptions { get; }
        IReadOnlyList<string> FormatOptions(string options);
    }

    public interface ITbObjectFactoryExplain
    {
        string ClientExplainModule { get; }
    }

    public interface ITbObjectFactoryExtraAction
    {
        IEnumerable<TbExtraActionDefinition> GetExtraActions();
    }
}
