using System;
using System.Collections.Generic;
using System.Linq;
using Toolbox.Docking.Api.Chemical;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Qsar;
using Toolbox.Docking.Api.Report;
using Toolbox.Docking.Api.Units;

namespace ToolboxAddinExamples.Qsar
{
    // Extend Toolbox API functionality
    public static class QsarAddinDefinitions
    {
        // Use theoretical calculator for log kow that is already included in Toolbox
        public static string LogKow = "log Kow";

        /// <summary>
        /// This string is used both as the scale name and as the unit name for the model's
        /// response.
        /// </summary>
        public static string Log1OverMolPerLitreString = "log(1/mol/L)";

        /// <summary>
        /// This is the path, from top to bottom, under which the endpoint is filed. The order of
        /// the entries matters.
        /// </summary>
        public static List<string> AquaticToxicityEndpointLocation = new List<string> {"Ecotoxicological Information", "Aquatic Toxicity"};


        // For each data set, provide a key value pair of time and release unit (in TbData form)
        public static Tuple<string, TbData> GetDurationKeyValuePair(double value, string unit)
        {
            // The unit is built on the Time scale using the unit text given by the caller. The
            // factory passes 96 and "h", which gives a 96 h duration.
            var duration = new TbData(new TbUnit(TbScale.Time.Name, unit), value);
            return new Tuple<string, TbData>("Duration", duration);
        }

        // Create the metadata values dictionary
        public static Dictionary<string, string> PimephalesLc50MetaDataValues = new Dictionary<string, string>
        {
            {"Endpoint", "LC50"},
            {"Effect", "Mortality"},
            {"Test organisms (species)", "Pimephales promelas"}
        };


        /// <summary>
        /// Gets the M4 training set.
        /// </summary>
        /// <param name="log1OverMolTbUnit">The log1 over mol toolbox unit.</param>
        /// <param name="logKowTbUnit">The logKow toolbox unit.</param>
        /// <returns></returns>
        public static IReadOnlyList<ChemicalWithData> GetM4TrainingSet(TbUnit log1OverMolTbUnit, TbUnit logKowTbUnit)
        {
            // Each entry holds an id number, names, a SMILES string, log Kow as the single
            // descriptor, and the observed value in log(1/mol/L). Four chemicals are listed here.
            var trainingSet = new List<ChemicalWithData>();
            trainingSet.Add(new ChemicalWithData(
                108952,
                new[] {"phenol"},
                "Oc(cccc1)c1",
                new[]
                {
                    new TbDescribedData(
                        // Set LogKow value
                        new TbData(logKowTbUnit, 1.46)),
                },
                new TbDescribedData(
                    // Set LC50 value which should be used for regression analysis
                    new TbData(log1OverMolTbUnit, -3.46))));

            // The observed value decreases as log Kow rises. For this entry the model gives -2.16
            // - 0.723*2.15 = -3.71, against -4.04 observed.
            trainingSet.Add(new ChemicalWithData(
                95578,
                new[] {"2-chlorophenol"},
                "Oc(c(ccc1)Cl)c1",
                new[]
                {
                    new TbDescribedData(
                        // Set LogKow value
                        new TbData(logKowTbUnit, 2.15)),
                },
                new TbDescribedData(
                    // Set LC50 value which should be used for regression analysis
                    new TbData(log1OverMolTbUnit, -4.04))));

            // The model gives -2.16 - 0.723*3.06 = -4.37, against -4.31 observed.
            trainingSet.Add(new ChemicalWithData(
                120832,
                new[] {"2,4-dichlorophenol"},
                "Oc(c(cc(c1)Cl)Cl)c1",
                new[]
                {
                    new TbDescribedData(
                        // Set LogKow value
                        new TbData(logKowTbUnit, 3.06)),
                },
                new TbDescribedData(
                    // Set LC50 value which should be used for regression analysis
                    new TbData(log1OverMolTbUnit, -4.31))));

            // The model gives -2.16 - 0.723*3.69 = -4.83, against -4.41 observed.
            trainingSet.Add(new ChemicalWithData(
                88062,
                new[] {"2,4,6-trichlorophenol"},
                "Oc(c(cc(c1)Cl)Cl)c1Cl",
                new[]
                {
                    new TbDescribedData(
                        // Set LogKow value
                        new TbData(logKowTbUnit, 3.69)),
                },
                new TbDescribedData(
                    // Set LC50 value which should be used for regression analysis
                    new TbData(log1OverMolTbUnit, -4.41))));
            // A new list is returned on each call. The descriptor units come from the caller, so
            // the log Kow unit must already be set by InitFactory.
            return trainingSet;
        }

        /// <summary>
        /// Get M4 test set
        /// </summary>
        /// <param name="log1OverMolTbUnit">The log1 over mol toolbox unit.</param>
        /// <param name="logKowTbUnit">The logKow toolbox unit.</param>
        /// <returns></returns>
        public static IReadOnlyList<ChemicalWithData> GetM4TestSet(TbUnit log1OverMolTbUnit, TbUnit logKowTbUnit)
        {
            // The test set holds four other chemicals in the same layout.
            var testSet = new List<ChemicalWithData>();

            // The model gives -2.16 - 0.723*3.64 = -4.79, against -4.70 observed.
            testSet.Add(new ChemicalWithData(
                80057,
                new[] {"Phenol, 4,4'-(1-methylethylidene)bis-"},
                "Oc(ccc(c1)C(c(ccc(O)c2)c2)(C)C)c1",
                new[]
                {
                    new TbDescribedData(
                        // Set LogKow value
                        new TbData(logKowTbUnit, 3.64)),
                },
                new TbDescribedData(
                    // Set LC50 value which should be used for regression analysis
                    new TbData(log1OverMolTbUnit, -4.70))));

            // The model gives -2.16 - 0.723*2.69 = -4.10, against -4.62 observed.
            testSet.Add(new ChemicalWithData(
                135193,
                new[] {"2-Naphthalenol"},
                "Oc(ccc(c1ccc2)c2)c1",
                new[]
                {
                    new TbDescribedData(
                        // Set LogKow value
                        new TbData(logKowTbUnit, 2.69)),
                },
                new TbDescribedData(
                    // Set LC50 value which should be used for regression analysis
                    new TbData(log1OverMolTbUnit, -4.62))));

            // log Kow 5.99 is close to the exclusive upper bound of 6.2 that CheckDomain applies.
            // The model gives -6.49, against -6.24 observed.
            testSet.Add(new ChemicalWithData(
                25154523,
                new[] {"Phenol, nonyl-"},
                "Oc1ccc(cc1)CCCCCCCCC",
                new[]
                {
                    new TbDescribedData(
                        // Set LogKow value
                        new TbData(logKowTbUnit, 5.99)),
                },
                new TbDescribedData(
                    // Set LC50 value which should be used for regression analysis
                    new TbData(log1OverMolTbUnit, -6.24))));

            // This entry has the same observed value as the entry above, with a slightly lower log
            // Kow (5.92), which gives -6.44 from the model.
            testSet.Add(new ChemicalWithData(
                84852153,
                new[] {"Phenol, 4-nonyl-, branched"},
                "Oc1ccc(cc1)CCC(CCC)CCC",
                new[]
                {
                    new TbDescribedData(
                        // Set LogKow value
                        new TbData(logKowTbUnit, 5.92)),
                },
                new TbDescribedData(
                    // Set LC50 value which should be used for regression analysis
                    new TbData(log1OverMolTbUnit, -6.24))));

            // Like the training set, this is a new list on each call.
            return testSet;
        }

        /// <summary>
        /// Gets the M4 Object About.
        /// </summary>
        /// <returns></returns>
        public static TbObjectAbout GetM4ObjectAbout()
        {
            // Use the copyright information given from the data source
            const string copyright = "References:\r\n1) Smith, A.B., Jones, C. and Brown, D.E.F. (1995). " +
                                     "QSARs for ecotoxicity. In: Overview of structure-activity relationships for environmental endpoints, " +
                                     "Part 1: General outline and procedure. Brown, D.E.F. (Ed), Report prepared within the framework of " +
                                     "the project ?QSAR for Prediction of Fate and Effects of Chemicals in the Environment?, an international " +
                                     "project of the Environmenta; Technologies RTD Programme (DGXII/D-1) of the Europena Commission under " +
                                     "contract number EV5V-CT92-0211.\r\n2) European Economic Community (1996). Technical Guidance Document in " +
                                     "Support of Commission Directive 93/67/EEC on Risk Assessment for New Notified Substances and Commission " +
                                     "Regulation (EC) No 1488/94 on Risk Assessment for Existing Substances, Luxemburg: European Commission, " +
                                     "Office for Official Publications of the European Communities.\r\n3) Taylor G, Walker HI, Clark JK. 2005. " +
                                     "Preliminary analysis of an aquatic toxicity dataset and assessment of QSAR models for narcosis. " +
                                     "JRC Report No. 21749 EN. Accessible from: http://ecb.jrc.it/QSAR/." +
                                     "\r\n            A number of publications are given though a key date is notably 1995, when the model was proposed on seemingly the same data set." +
                                     "\r\n                Contact details of model developers / authors:" +
                                     "\r\n            The model has been redeveloped several times.The last development was done by the ECB QSAR Team." +
                                     "\r\n                Dr Grace Taylor" +
                                     "\r\n                European Chemicals Bureau, TP 582" +
                                     "\r\n            Institute for Health and Consumer Protection" +
                                     "\r\n            Joint Research Centre" +
                                     "\r\n                European Commission" +
                                     "\r\n            21020 Ispra(VA)" +
                                     "\r\n            ITALY" +
                                     "\r\n            E - mail: ecb.qsar@jrc.it" +
                                     "\r\n            Web: http://ecb.jrc.it/QSAR/" +
                                     "\r\n            Contact details of QRF authors:" +
                                     "\r\n            Dr Grace Taylor & amp; Dr Jane Clark" +
                                     "\r\n                European Chemicals Bureau, TP 582" +
                                     "\r\n            Institute for Health and Consumer Protection" +
                                     "\r\n            Joint Research Centre" +
                                     "\r\n                European Commission" +
                                     "\r\n            21020 Ispra(VA)" +
                                     "\r\n            ITALY" +
                                     "\r\n            E - mail: ecb.qsar@jrc.it" +
                                     "\r\n            Web: http://ecb.jrc.it/QSAR/" +
                                     "\r\n            Model equation:" +
                                     "\r\n            LC50 = -2.16 - 0.723 * log Kow, log(mol / L)";

            // Capture the ObjectAbout information
            const string provenance = "European Chemicals Bureau (ECB)";
            // Fields with no value are passed as null, not as empty strings.
            const string adopter = null;
            const string accreditor = null;
            const string url = "http://ecb.jrc.it/QSAR/";
            const string partner = null;
            const string description = null;
            // This is the only extra text pair, and it is passed as a one-element array.
            var otherInfo = new TbObjectAboutTextPair("Adopted", "Toolbox 2.0. October 2010");

            return new TbObjectAbout(copyright, provenance, adopter, accreditor, url, partner, description,
                new[] {otherInfo});
        }

        /// <summary>
        /// The expression-bodied member creates a new instance on each read. Each count equals the
        /// four chemicals in the training set and in the test set.
        /// </summary>
        public static TbQsarStatistics M4RatioModelStatistics
            => new TbQsarStatistics(4, 4, 4, 4);
    }
}
