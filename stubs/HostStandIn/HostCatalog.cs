// Stand-in for the host program (not available): a plain host that lets the add-in's objects run.
using System;
using System.Collections.Generic;
using System.Linq;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Objects.Calculator;
using Toolbox.Docking.Api.Units;

namespace HostStandIn
{
    /// <summary>
    /// The calculators the host knows. It is the init task handed to InitFactory, and the service
    /// that runs a calculator for the objects that need its value.
    /// </summary>
    public class HostCatalog : ITbInitTask, ITbObjectCatalog, ITbCalcService
    {
        private readonly List<ITbCalculatorFactory> _calculators;

        public HostCatalog(IEnumerable<ITbCalculatorFactory> calculators)
        {
            _calculators = calculators.ToList();
        }

        public ITbObjectCatalog ObjectCatalog => this;

        public IEnumerable<TbObjectId> Calculators => _calculators.Select(c => c.ObjectId);

        /// <summary>
        /// A calculator's unit is the unit of its declared ratio scale.
        /// </summary>
        public ITbCalculatorInfo GetCalculatorInfo(TbObjectId calculator, ITbInitTask initTask)
        {
            var scale = (TbRatioScale)Find(calculator).ScaleDeclaration;
            return new CalculatorInfo(new TbUnit(scale.Name, scale.UnitName));
        }

        public IEnumerable<TbScale> GetAllScales()
        {
            return _calculators.Select(c => c.ScaleDeclaration);
        }

        public TbScalarData CalculateParameter(TbObjectId calculator, string options, ITbBasket target)
        {
            using (var instance = Find(calculator).GetCalculator(target.WorkTask))
            {
                return instance.Calculate(target);
            }
        }

        private ITbCalculatorFactory Find(TbObjectId calculator)
        {
            return _calculators.First(c => c.ObjectId.Guid == calculator.Guid);
        }

        private class CalculatorInfo : ITbCalculatorInfo
        {
            public CalculatorInfo(TbUnit unit)
            {
                Unit = unit;
            }

            public TbUnit Unit { get; }
        }
    }

    /// <summary>
    /// Stands in for the host's own log Kow estimator: it reports the log Kow given with the
    /// chemical, or no value where none was given.
    /// </summary>
    public class LogKowCalculatorFactory : ITbCalculatorFactory
    {
        private static readonly TbRatioScale Scale =
            new TbRatioScale("log Kow", "log Kow", new Guid("5B0C3B4E-1D57-4B7A-9C3E-2F6A8D41C7E0"), "log units");
        private static readonly TbUnit Unit = new TbUnit(Scale.Name, Scale.UnitName);

        public bool InitFactory(IList<string> errorLog, ITbInitTask initTask)
        {
            return true;
        }

        public TbObjectFlags Flags => TbObjectFlags.None;
        public TbObjectId ObjectId { get; } = new TbObjectId("log Kow", new Guid("A6D3F0C2-7E41-4C88-B2D9-0F5E6B13A947"), new Version(1, 0));
        public TbObjectAbout ObjectAbout { get; } = new TbObjectAbout("The log Kow given with the chemical", null, null, null, null, "log Kow");
        public TbScale ScaleDeclaration => Scale;
        public CalculatorFlags CalculatorFlags => CalculatorFlags.None;

        public ITbCalculator GetCalculator(ITbWorkTask task)
        {
            return new LogKowCalculator();
        }

        private class LogKowCalculator : ITbCalculator
        {
            public TbScalarData Calculate(ITbBasket target)
            {
                return new TbScalarData(Unit, ((HostChemical)target.Chemical).LogKow);
            }

            public void Dispose()
            {
            }
        }
    }
}
