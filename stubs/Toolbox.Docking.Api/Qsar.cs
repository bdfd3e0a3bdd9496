// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System;
using System.Collections.Generic;
using Toolbox.Docking.Api.Chemical;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Units;

namespace Toolbox.Docking.Api.Objects.Qsar
{
    public interface ITbQsar : IDisposable
    {
        TbScalarData Calculate(ITbBasket target);
        ITbPrediction Predict(ITbBasket target);
        bool IsRelevantToChemical(ITbBasket chemical, out string reason);
        TbDomainStatus CheckDomain(ITbBasket basket);
    }

    public interface ITbQsarFactory : ITbObjectFactory
    {
        ITbQsar GetQsar(ITbWorkTask task);
        IReadOnlyList<ChemicalWithData> TrainingSet(ITbWorkTask task);
        IReadOnlyList<ChemicalWithData> GetTestSet(ITbWorkTask task);
        TbQsarStatistics Statistics { get; }
        TbScale ScaleDeclaration { get; }
    }

    [Flags]
    public enum QsarFlags
    {
        None = 0
    }

    /// <summary>
    /// A calculator whose value a model uses, with the scale of that value.
    /// </summary>
    public class QsarDescriptorInfo
    {
        public QsarDescriptorInfo(TbObjectId descriptor, TbScale scale)
        {
            Descriptor = descriptor;
            Scale = scale;
        }

        public TbObjectId Descriptor { get; }
        public TbScale Scale { get; }
    }

    public class TbQsarStatistics
    {
        public TbQsarStatistics(int trainingChemicals, int trainingData, int testChemicals, int testData)
        {
            TrainingChemicals = trainingChemicals;
            TrainingData = trainingData;
            TestChemicals = testChemicals;
            TestData = testData;
        }

        public int TrainingChemicals { get; }
        public int TrainingData { get; }
        public int TestChemicals { get; }
        public int TestData { get; }
    }

    public interface ITbPrediction
    {
        TbData Value { get; }
        TbMetadata Metadata { get; }
        IReadOnlyDictionary<TbObjectId, TbData> XDescriptorsValues { get; }
    }

    public enum TbDomainStatus
    {
        Unknown,
        Inside,
        Outside
    }
}
