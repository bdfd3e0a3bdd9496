using System.Collections.Generic;
using System.Linq;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Objects.Profiler;

namespace ToolboxAddinExamples.Profiler
{
    /// <summary>
    /// Profiler instance, which assigns categories by the atoms found in the chemical.
    /// </summary>
    /// <seealso cref="Toolbox.Docking.Api.Objects.Profiler.ITbProfiler" />
    public class ProfilerAddin : ITbProfiler
    {
        /// <summary>
        /// Keys are matched as substrings of the upper-cased SMILES, and each key that matches adds
        /// its value as a category.
        /// </summary>
        private readonly IReadOnlyDictionary<string, string> _atomCategoryMatrix;
        /// <summary>
        /// This category is used only when no key matches. The factory lists it in AllCategories,
        /// so it must keep the same text.
        /// </summary>
        public const string DefaultCategory = "No Oxygen, Nitrogen or Sulfur";

        public ProfilerAddin(IReadOnlyDictionary<string, string> atomCategoryMatrix)
        {
            _atomCategoryMatrix = atomCategoryMatrix;
        }

        /// <summary>
        /// This method must release all unmanaged and managed resources of the external object 
        /// such as file availability or sockets.
        /// This method works in conjunction with the <see cref="System.IDisposable"/> interface.
        /// This method will be called on application shutdown by the toolbox to ensure a clean state.
        /// If no interface release is desirable by the programmer, an empty implementation must be present
        /// to implement the <see cref="System.IDisposable"/> interface.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// Gets the options for this instance.
        /// </summary>
        /// <returns>The options</returns>
        public string GetOptions() => string.Empty;

        /// <summary>
        /// Sets the options of the Profiler object
        /// </summary>
        /// <param name="newOptions">The new options.</param>
        public void SetOptions(string newOptions)
        {
            //noop
        }

        /// <summary>
        /// Get categories for the passed basket chemical
        /// </summary>
        /// <param name="target">The key basket.</param>
        /// <returns>Enumeration os strings</returns>
        public IEnumerable<string> GetCategoriesOf(ITbBasket target)
        {
            var categoriesList = new List<string>();

            // Upper-casing lets aromatic lower-case atoms such as "o" match the "O" key. It is a
            // plain text match, so any element symbol containing that letter also matches.
            var smiles = target.Chemical.Smiles.ToUpper();
            foreach (var pair in _atomCategoryMatrix)
                if (smiles.Contains(pair.Key))
                    categoriesList.Add(pair.Value);
            // The result is never empty. A chemical with no matching key gets exactly the default
            // category.
            if (!categoriesList.Any())
                categoriesList.Add(DefaultCategory);
            // Each key adds at most one category, whatever the number of atoms. For example,
            // "Oc(cccc1)c1" gives only "Has Oxygen".
            return categoriesList;
        }
    }
}
