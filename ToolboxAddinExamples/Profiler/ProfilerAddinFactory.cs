using System;
using System.Collections.Generic;
using System.Linq;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Profiler;

namespace ToolboxAddinExamples.Profiler
{
    /// <summary>
    /// Profiler object factory add-in for the Toolbox. Publishes a ONS Profiler
    /// </summary>
    public class ProfilerAddinFactory : ITbProfilerFactory
    {
        //this attribute is used by the Toolbox API to uniquely identify this object type
        private static readonly Guid Guid = new Guid("936004BF-7C5D-4CB6-A20F-DC526E2891C5");

        //this attribute is used by the Toolbox API to uniquely identify the version of this object
        private static readonly Version Version = new Version(1, 0);

        /// <summary>
        /// This field is filled on the first read of AllCategories. The check is not synchronised,
        /// so concurrent first reads may each build a list.
        /// </summary>
        private TbProfilingCategories _allCategories;

        private const string Caption = "(Test) ONS atoms";
        private const string Description = "Dummy Profiler - Toolbox Docking Example";
        private const string Donator = "RENDALOR";
        private const string Disclaimer = "For demonstrational purposes only.";
        private const string Authors = "Toolbox Development Team @RENDALOR";
        private const string Url = "http://toolbox.vendor.example";

        /// <summary>
        /// The keys are upper-case because the profiler upper-cases the SMILES before matching.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> AtomToCategoryDictionary =
            new Dictionary<string, string>
            {
                {"O", "Has Oxygen"},
                {"N", "Has Nitrogen"},
                {"S", "Has Sulfur"},
            };

        /// <summary>
        /// The identity and the about text are built from constants, so every instance reports the
        /// same object.
        /// </summary>
        public ProfilerAddinFactory()
        {
            ObjectId = new TbObjectId(Caption, Guid, Version);
            ObjectAbout = new TbObjectAbout(Description, Donator, Disclaimer, Authors, Url, Caption);
            Flags = TbObjectFlags.None;
        }

        /// <summary>
        /// Clone Factory and create new Addins
        /// </summary>
        public int? Hash => 1;

        /// <summary>
        /// Init the Toolbox object inside a context of a TbInitTask instance.
        /// </summary>
        /// <param name="errorLog">IList instance where error message may be added.</param>
        /// <param name="initTask">The init task instance.</param>
        /// <returns>
        /// true if object is successfully initialized, false otherwise.
        /// </returns>
        public bool InitFactory(IList<string> errorLog, ITbInitTask initTask)
        {
            // noop
            return true;
        }

        /// <summary>
        /// Gets the TbFlags flags describing the factory object
        /// </summary>
        /// <value>
        /// The flags.
        /// </value>
        public TbObjectFlags Flags { get; }

        /// <summary>
        /// Gets the ObjectId of the factory object.
        /// </summary>
        public TbObjectId ObjectId { get; }

        /// <summary>
        /// Gets the ObjectAbout of the addin.
        /// </summary>
        public TbObjectAbout ObjectAbout { get; }

        /// <summary>
        /// Gets the literature for category.
        /// </summary>
        /// <param name="category">The category.</param>
        public string GetLiteratureForCategory(string category)
        {
            return string.Empty;
        }

        /// <summary>
        /// Get a profiler object. The caller must call Dispose() after use.
        /// </summary>
        /// <param name="task">The associated task.</param>
        /// <returns></returns>
        public ITbProfiler GetProfiler(ITbWorkTask task)
        {
            // Every profiler shares the same static read-only dictionary.
            return new ProfilerAddin(AtomToCategoryDictionary);
        }

        /// <summary>
        /// Gets the object type (unscaled vs scaled)
        /// </summary>
        /// <value>
        /// The profiler Type.
        /// </value>
        public TbCategoryType ProfilerType => TbCategoryType.UnscaledProfiler;

        /// <summary>
        /// Gets the list of profiling categories.
        /// </summary>
        public TbProfilingCategories AllCategories
        {
            get
            {
                if (_allCategories == null)
                {
                    // The category list must cover every value the profiler can return. It is
                    // built from the dictionary values plus the default category, so it stays in
                    // step with AtomToCategoryDictionary.
                    var categories = AtomToCategoryDictionary.Values.ToList();
                    categories.Add(ProfilerAddin.DefaultCategory);
                    _allCategories = new TbProfilingCategories(categories);
                }

                return _allCategories;
            }
        }
    }
}
