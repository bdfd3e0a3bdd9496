// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System;
using System.Collections.Generic;
using System.Linq;
using Toolbox.Docking.Api.Control;

namespace Toolbox.Docking.Api.Objects.Metabolism
{
    public interface ITbMetabolism : IDisposable
    {
        int AlternativeObserved(ITbBasket target);
        MetabolResult GetProducts(ITbBasket target, int alternativeObserved);
    }

    public interface ITbMetabolismFactory : ITbObjectFactory
    {
        MetabolismFlags MetabolismType { get; }
        string ProductName { get; }
        ITbMetabolism GetMetabolism(ITbWorkTask task);
    }

    /// <summary>
    /// The products as SMILES, each with its probability (null where it has none).
    /// </summary>
    public class MetabolResult
    {
        public MetabolResult(IReadOnlyList<string> products, IEnumerable<float?> chemProb)
        {
            Products = products;
            ChemProb = chemProb.ToList();
        }

        public IReadOnlyList<string> Products { get; }
        public IReadOnlyList<float?> ChemProb { get; }
    }

    [Flags]
    public enum MetabolismFlags
    {
        ThisIsRule = 1
    }
}
