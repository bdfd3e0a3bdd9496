using System.Collections.Generic;
using System.Linq;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Qsar;

namespace ToolboxAddinExamples.Qsar
{
    /// <summary>
    /// Add-in prediction result
    /// </summary>
    /// <seealso cref="Toolbox.Docking.Api.Objects.Qsar.ITbPrediction" />
    public class PredictionAddin : ITbPrediction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PredictionAddin"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="metadata">The metadata.</param>
        /// <param name="xDescriptorsValues">The descriptor values.</param>
        public PredictionAddin(TbData value, TbMetadata metadata,
            IReadOnlyDictionary<TbObjectId, TbData> xDescriptorsValues)
        {
            // Value and Metadata are stored as given. Callers create new TbData around the
            // calculated numbers so the prediction holds its own values.
            Value = value;
            Metadata = metadata;
            // The dictionary is copied into a new one, so later changes to the caller's dictionary
            // do not alter a stored prediction. The keys and TbData values themselves are shared,
            // not copied. A null argument throws here.
            XDescriptorsValues =
                xDescriptorsValues.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        /// <summary>
        /// Gets the estimated value.
        /// </summary>
        /// <value>
        /// The estimated value.
        /// </value>
        public TbData Value { get; }

        /// <summary>
        /// Gets the metadata associated with the prediction.
        /// </summary>
        /// <value>
        /// The metadata.
        /// </value>
        public TbMetadata Metadata { get; }

        /// <summary>
        /// Gets the descriptor values associated with the prediction.
        /// </summary>
        /// <value>
        /// The x descriptors values.
        /// </value>
        public IReadOnlyDictionary<TbObjectId, TbData> XDescriptorsValues { get; }
    }
}
