using System;
using System.Collections.Generic;
using System.Linq;
using Toolbox.Docking.Api.Chemical;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Qsar;
using Toolbox.Docking.Api.Units;

namespace ToolboxAddinExamples.Qsar
{
    /// <summary>
    /// QSAR object factory add-in for the Toolbox
    /// </summary>
    /// <seealso cref="Toolbox.Docking.Api.Objects.Qsar.ITbQsarFactory" />
    public class TbQsarAddinFactory : ITbQsarFactory
    {
        /// <summary>
        /// The descriptor and the log Kow unit stay null until InitFactory succeeds. TrainingSet,
        /// GetTestSet and GetQsar depend on them.
        /// </summary>
        private QsarDescriptorInfo _logKowDescriptor;
        /// <summary>
        /// This is built in the constructor from ScaleDeclaration, and it is the unit of every
        /// value the model reports.
        /// </summary>
        private readonly TbUnit _calcUnit;
        private TbUnit _logKowTbUnit;

        /// <summary>
        /// Gets the TbFlags flags describing the factory object
        /// </summary>
        /// <value>
        /// The flags.
        /// </value>
        public TbObjectFlags Flags { get; }

        /// <summary>
        /// Gets the qsar TbFlags.
        /// </summary>
        public QsarFlags QsarFlags => QsarFlags.None;

        /// <summary>
        /// Gets the ObjectId of the factory object.
        /// </summary>
        public TbObjectId ObjectId { get; }

        /// <summary>
        /// Gets the ObjectAbout of the addin.
        /// </summary>
        public TbObjectAbout ObjectAbout { get; }

        /// <summary>
        /// Gets the true-domain explainer. Will be shown in a message box when
        /// the chemical is outside of the model domain
        /// </summary>
        /// <value>
        /// The true-domain explainer.
        /// </value>
        public string ClientDomainExplainer => null;
     
        /// <summary>
        /// Get any metadata about the object
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public TbMetadata Metadata { get; }

        /// <summary>
        /// Gets the readonly legal agreement string of this factory object
        /// </summary>
        public string AgreementInfo => null;

        /// <summary>
        /// Gets a disclaimer about Results View
        /// </summary>
        public string ReportDisclaimer => null;

        /// <summary>
        /// Gets the endpoint location.
        /// </summary>
        public IReadOnlyList<string> EndpointLocation { get; }

        /// <summary>
        /// Gets the scale declaration.
        /// </summary>
        public TbScale ScaleDeclaration { get; }

        /// <summary>
        /// Gets a read-only list of descriptors required by the QSAR/Profiler object.
        /// </summary>
        public IReadOnlyList<QsarDescriptorInfo> XDescriptors { get; private set; }

        /// <summary>
        /// Gets the Uri of the document/url describing the object.
        /// </summary>
        /// <value>
        /// The qmrf location.
        /// </value>
        public string QmrfLocation { get; private set; }

        /// <summary>
        /// Gets the model statistics.
        /// </summary>
        /// <value>
        /// The model Statistics.
        /// </value>
        public TbQsarStatistics Statistics => QsarAddinDefinitions.M4RatioModelStatistics;

        /// <summary>
        /// Initializes a new instance of the <see cref="TbQsarAddinFactory"/> class.
        /// </summary>
        public TbQsarAddinFactory()
        {
            // The identity, the about text, the endpoint and the units are all fixed here, so they
            // exist before InitFactory runs.
            Flags = TbObjectFlags.None;

            // Toolbox identifies this object by its Guid and version. Changing either one makes it
            // a different object.
            ObjectId = new TbObjectId("(Test) LC50 PP", new Guid("1741bb1a-e231-4e79-93e8-702c3c4dc1ef"),
                new Version(1, 0));

            ObjectAbout = QsarAddinDefinitions.GetM4ObjectAbout();

            EndpointLocation = QsarAddinDefinitions.AquaticToxicityEndpointLocation;

            // The test duration of 96 h is attached as typed metadata next to the text metadata.
            var durationKeyValuePair = QsarAddinDefinitions.GetDurationKeyValuePair(96, "h");
            Metadata = new TbMetadata(QsarAddinDefinitions.PimephalesLc50MetaDataValues,
                new Dictionary<string, TbData> {{durationKeyValuePair.Item1, durationKeyValuePair.Item2}});
            // The unit must be built after ScaleDeclaration, because its family name comes from
            // that scale's name.
            ScaleDeclaration = new TbRatioScale(TbScale.MolarConcentration, QsarAddinDefinitions.Log1OverMolPerLitreString);
            _calcUnit = new TbUnit(ScaleDeclaration.Name, QsarAddinDefinitions.Log1OverMolPerLitreString);
        }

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
            //Find the log kow calculator on toolbox ...
            QmrfLocation = @"http://vendor.example/";

            // The log Kow calculator is matched by its caption, ignoring case. Only the first
            // match is used.
            var logKowObjectId =
                initTask.ObjectCatalog.Calculators.FirstOrDefault(c =>
                    c.Caption.Equals(QsarAddinDefinitions.LogKow, StringComparison.InvariantCultureIgnoreCase));
            // Init fails by throwing rather than by returning false, and nothing is added to
            // errorLog.
            if (logKowObjectId == null)
                throw new Exception("The log Kow calculator has not been found in Toolbox.");

            //Get additional information about the log kow descriptor
            var calcInfo = initTask.ObjectCatalog.GetCalculatorInfo(logKowObjectId, initTask);
            // The scale is matched on the calculator unit's family name, using an exact,
            // case-sensitive comparison.
            var scale = initTask.ObjectCatalog.GetAllScales().FirstOrDefault(s => s.Name == calcInfo.Unit.FamilyName);
            if (scale == null)
                throw new Exception("The family of log Kow has not been found in Toolbox.");

            // The descriptor and the unit are both assigned only after both lookups succeed.
            _logKowDescriptor = new QsarDescriptorInfo(logKowObjectId, scale);
            _logKowTbUnit = calcInfo.Unit;

            //Create the xDescriptors array
            XDescriptors = new List<QsarDescriptorInfo> {_logKowDescriptor};

            // Success is the only path that returns. Every failure throws before reaching this
            // point.
            return true;
        }

        /// <summary>
        /// Gets the training set.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns></returns>
        public IReadOnlyList<ChemicalWithData> TrainingSet(ITbWorkTask task)
        {
            // The response values use the model's unit, and log Kow uses the calculator's unit as
            // resolved by InitFactory.
            return QsarAddinDefinitions.GetM4TrainingSet(_calcUnit, _logKowTbUnit);
        }

        /// <summary>
        /// Gets test set chemical/data pairs. Can return null.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns></returns>
        public IReadOnlyList<ChemicalWithData> GetTestSet(ITbWorkTask task)
        {
            // This always returns the four fixed chemicals and never returns null.
            return QsarAddinDefinitions.GetM4TestSet(_calcUnit, _logKowTbUnit);
        }

        /// <summary>
        /// Get a QSAR/Profiler object. The caller is call Dispose() after use.
        /// </summary>
        /// <param name="task">The associated task.</param>
        /// <returns></returns>
        public ITbQsar GetQsar(ITbWorkTask task)
        {
            // Each call creates a new instance that shares the factory's descriptor and unit.
            // Calling this before InitFactory passes a null descriptor.
            return new QsarAddin(_logKowDescriptor, _calcUnit);
        }
    }
}
