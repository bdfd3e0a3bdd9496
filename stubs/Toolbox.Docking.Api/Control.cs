// Stand-in for the host program's API (not available): only the members the add-in and its host use.
// The host implements these interfaces and hands them to the add-in's objects.
using System;
using System.Collections.Generic;
using System.Threading;
using Toolbox.Docking.Api.Chemical;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Objects;
using Toolbox.Docking.Api.Units;

namespace Toolbox.Docking.Api.Control
{
    /// <summary>
    /// A chemical handed to an object, with the task it is worked on in.
    /// </summary>
    public interface ITbBasket
    {
        ITbChemical Chemical { get; }
        ITbWorkTask WorkTask { get; }
    }

    public interface ITbWorkTask
    {
        ITbSubWorkTask CreateSubWorkTask(string caption, int count, bool cancellable);
        ITbCalcService CalcService { get; }
        CancellationToken TbToken { get; }
    }

    /// <summary>
    /// A part of a work task that reports its progress item by item.
    /// </summary>
    public interface ITbSubWorkTask : IDisposable
    {
        void WorkItemDone();
    }

    /// <summary>
    /// Runs the host's calculators for an object that needs their values.
    /// </summary>
    public interface ITbCalcService
    {
        TbScalarData CalculateParameter(TbObjectId calculator, string options, ITbBasket target);
    }

    public interface ITbInitTask
    {
        ITbObjectCatalog ObjectCatalog { get; }
    }

    /// <summary>
    /// The objects and scales the host knows.
    /// </summary>
    public interface ITbObjectCatalog
    {
        IEnumerable<TbObjectId> Calculators { get; }
        ITbCalculatorInfo GetCalculatorInfo(TbObjectId calculator, ITbInitTask initTask);
        IEnumerable<TbScale> GetAllScales();
    }

    public interface ITbCalculatorInfo
    {
        TbUnit Unit { get; }
    }
}
