using System;
using System.Collections.Generic;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Qsar;
using Toolbox.Docking.Api.Units;

namespace ToolboxAddinExamples.Qsar
{
    /// <summary>
    /// Example for a QSAR addin (M4RatioModel)
    /// </summary>
    /// <seealso cref="Toolbox.Docking.Api.Objects.Qsar.ITbQsar" />
    public class QsarAddin : ITbQsar
    {
        /// <summary>
        /// This descriptor is resolved once by the factory's InitFactory and shared by every
        /// QsarAddin that the factory creates.
        /// </summary>
        private readonly QsarDescriptorInfo _logKowDescriptor;
        private readonly TbUnit _qsarUnit;

        /// <summary>
        /// Initializes a new instance of the <see cref="QsarAddin"/> class.
        /// </summary>
        /// <param name="logKowDescriptor">The log kow descriptor.</param>
        /// <param name="qsarUnit">The qsar unit.</param>
        public QsarAddin(QsarDescriptorInfo logKowDescriptor, TbUnit qsarUnit)
        {
            _logKowDescriptor = logKowDescriptor;
            _qsarUnit = qsarUnit;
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
        /// Calculates the qSAR response value of the Target chemical
        /// </summary>
        /// <param name="target">The target to be calculated.</param>
        /// <returns></returns>
        public TbScalarData Calculate(ITbBasket target)
        {
            //Get the value of the logKow calculation
            var logKowData = target.WorkTask.CalcService.CalculateParameter(_logKowDescriptor.Descriptor, null, target);
            // Cancellation is checked after the calculator call, which may be slow, so a cancelled
            // task stops before the result is used.
            target.WorkTask.TbToken.ThrowIfCancellationRequested();

            // A missing log Kow yields null instead of a number. Predict then gives a prediction
            // without a value.
            if (logKowData?.Value == null)
                return null;

            //Apply the desired formula
            var result = -2.16 - 0.723 * logKowData.Value.Value;

            //Return the result
            return new TbScalarData(_qsarUnit, result);
        }

        /// <summary>
        /// Predicts the response value of the given target chemical using the parameters of the model
        /// </summary>
        /// <param name="target">target chemical</param>
        /// <returns>
        /// Prediction object
        /// </returns>
        public ITbPrediction Predict(ITbBasket target)
        {
            //Calculate the value to fill the Value of the Prediction
            var calc = Calculate(target);
            // The unit is the factory's log(1/mol/L) unit, as in Calculate; without log Kow the
            // value is empty. For example, log Kow 1.46 gives -2.16 - 0.723*1.46 = -3.22.
            var value = new TbData(_qsarUnit, calc?.Value);

            //Get log kow value for the XDescriptor
            var logKowData = target.WorkTask.CalcService.CalculateParameter(_logKowDescriptor.Descriptor, null, target);
            // log Kow is calculated a second time rather than reused from Calculate. The result is
            // kept as the prediction's descriptor value under the same descriptor id.
            var logKowValue = new TbData(logKowData?.Unit, logKowData?.Value);

            //Dictionary of all calculated descriptors
            var chemicalDescriptorValues = new Dictionary<TbObjectId, TbData>
            {
                {_logKowDescriptor.Descriptor, logKowValue}
            };

            //Create some metadata for the Prediction
            var metadata = new TbMetadata(new Dictionary<string, string>()
            {
                {"Description", "API prediction"}
            });

            //Create the prediction and return it
            //Alternatively an already calculated value and the associated log kow chemical to keep 
            //the prediction even if this gets changed/disposed
            return new PredictionAddin(value, metadata, chemicalDescriptorValues);
        }

        /// <summary>
        /// Determines whether the specified chemical is within the relevance domain.
        /// </summary>
        /// <remarks>
        /// In this case, we don't have any domain, so 'yes' will be always the answer,
        /// which is equivalent to ignore the check in Toolbox.
        /// </remarks>
        /// <param name="chemical">The target chemical.</param>
        /// <param name="reason">The reason of rejection.</param>
        /// <returns>
        ///   <c>true</c> if the specified chemical is within the applicability domain; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRelevantToChemical(ITbBasket chemical, out string reason)
        {
            // Relevance is never restricted. The numeric range check is done only in CheckDomain.
            reason = null;
            return true;
        }

        /// <summary>
        /// Checks the domain.
        /// </summary>
        /// <param name="basket">The chemical basket.</param>
        /// <returns></returns>
        public TbDomainStatus CheckDomain(ITbBasket basket)
        {
            //Get the value of the logKow calculation
            var logKowData = basket.WorkTask.CalcService.CalculateParameter(_logKowDescriptor.Descriptor, null, basket);
            
            // No log Kow means the domain cannot be judged, so the status is Unknown rather than
            // Outside.
            if (logKowData?.Value == null)
                return TbDomainStatus.Unknown;

            // Both bounds are exclusive, so log Kow of exactly -1.31 or 6.2 is Outside. The
            // training set (1.46 to 3.69) and the test set (2.69 to 5.99) both lie inside this
            // range.
            if (logKowData.Value > -1.31 && logKowData.Value < 6.2)
                return TbDomainStatus.Inside;

            // Values beyond either bound, including very large positive or negative ones, fall
            // through to Outside.
            return TbDomainStatus.Outside;
        }
    }
}
