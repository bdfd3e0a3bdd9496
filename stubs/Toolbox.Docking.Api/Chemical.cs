// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System.Collections.Generic;
using Toolbox.Docking.Api.Data;

namespace Toolbox.Docking.Api.Chemical
{
    public interface ITbChemical
    {
        string Smiles { get; }
    }

    /// <summary>
    /// A chemical of a model's data set, with its descriptor values and its observed value.
    /// </summary>
    public class ChemicalWithData
    {
        public ChemicalWithData(int id, string[] names, string smiles, TbDescribedData[] descriptors, TbDescribedData observed)
        {
            Id = id;
            Names = names;
            Smiles = smiles;
            Descriptors = descriptors;
            Observed = observed;
        }

        public int Id { get; }
        public IReadOnlyList<string> Names { get; }
        public string Smiles { get; }
        public IReadOnlyList<TbDescribedData> Descriptors { get; }
        public TbDescribedData Observed { get; }
    }
}
