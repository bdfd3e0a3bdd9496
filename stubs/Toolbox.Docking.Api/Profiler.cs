// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System;
using System.Collections.Generic;
using Toolbox.Docking.Api.Control;

namespace Toolbox.Docking.Api.Objects.Profiler
{
    public interface ITbProfiler : IDisposable
    {
        IEnumerable<string> GetCategoriesOf(ITbBasket target);
    }

    public interface ITbProfilerFactory : ITbObjectFactory
    {
        ITbProfiler GetProfiler(ITbWorkTask task);
        TbProfilingCategories AllCategories { get; }
        TbCategoryType ProfilerType { get; }
        string GetLiteratureForCategory(string category);
    }

    public enum TbCategoryType
    {
        UnscaledProfiler
    }

    public class TbProfilingCategories
    {
        public TbProfilingCategories(IReadOnlyList<string> categories)
        {
            Categories = categories;
        }

        public IReadOnlyList<string> Categories { get; }
    }
}
