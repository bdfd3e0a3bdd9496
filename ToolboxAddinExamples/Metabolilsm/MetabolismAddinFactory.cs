/*
 * Registers the example metabolism add-in with the host. The constructor fixes its identity,
 * commercial flag, rule type, product name and a description of the generating algorithm.
 * InitFactory always succeeds, and GetMetabolism hands out a fresh MetabolismAddin on each call,
 * ignoring the work task.
 */
using System;
using System.Collections.Generic;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Metabolism;


namespace ToolboxAddinExamples.Metabolilsm
{
    public class MetabolismAddinFactory : ITbMetabolismFactory
    {
        public MetabolismAddinFactory()
        {
            Flags = TbObjectFlags.IsCommercial;
            // ObjectId must be assigned before ObjectAbout, because the description below reads
            // ObjectId.Caption.
            ObjectId = new TbObjectId("(Test) ONS-Carbons", Guid.Parse("93006dec-6fa2-456d-8cde-3bb291ca3a5c"), new Version(1, 0));
            MetabolismType = MetabolismFlags.ThisIsRule;
            ProductName = "metabolite";
            // This text restates the counting rules in MetabolismAddin.ProduceProducts, so it has
            // to be edited together with that method.
            ObjectAbout = new TbObjectAbout("A test metabolism stimulator which is an example of how to use the Toolbox API for metabolites. "
                                          + "The metabolism produces products by the following algorithm: \n"
                                          + @"If SMILES contains ""O"" produce x metabolites OC<1-x>, where x=count of ""O"" in SMILES" + "\n"
                                          + @"If SMILES contains ""N"" produce y metabolites NC<1-y>, where y=count of ""N"" in SMILES" + "\n"
                                          + @"If SMILES contains ""S"" produce z metabolites SC<1-z>, where z=count of ""S"" in SMILES.",
                "RENDALOR", null, "RENDALOR", null, ObjectId.Caption, null, null);

        }

        public bool InitFactory(IList<string> errorLog, ITbInitTask initTask)
        {
            return true;
        }

        public TbObjectFlags Flags { get; }
        public TbObjectId ObjectId { get; }
        public TbObjectAbout ObjectAbout { get; }
        public MetabolismFlags MetabolismType { get; }
        public string ProductName { get; }

        /// <summary>
        /// Each call creates a new, stateless instance, so no data is shared between callers.
        /// </summary>
        public ITbMetabolism GetMetabolism(ITbWorkTask task)
        {
            return new MetabolismAddin();
        }
    }
}
