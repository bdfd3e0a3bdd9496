// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Units;

namespace Toolbox.Docking.Api.Objects.Calculator
{
    public interface ITbCalculator : IDisposable
    {
        TbScalarData Calculate(ITbBasket target);
    }

    public interface ITbCalculatorFactory : ITbObjectFactory
    {
        ITbCalculator GetCalculator(ITbWorkTask task);
        TbScale ScaleDeclaration { get; }
        CalculatorFlags CalculatorFlags { get; }
    }

    [Flags]
    public enum CalculatorFlags
    {
        None = 0
    }
}
