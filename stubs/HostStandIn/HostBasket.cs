// Stand-in for the host program (not available): a plain host that lets the add-in's objects run.
using System.IO;
using System.Threading;
using Toolbox.Docking.Api.Chemical;
using Toolbox.Docking.Api.Control;

namespace HostStandIn
{
    /// <summary>
    /// A chemical as the user gives it: its SMILES and, where known, its log Kow.
    /// </summary>
    public class HostChemical : ITbChemical
    {
        public HostChemical(string smiles, double? logKow)
        {
            Smiles = smiles;
            LogKow = logKow;
        }

        public string Smiles { get; }
        public double? LogKow { get; }
    }

    public class HostBasket : ITbBasket
    {
        public HostBasket(ITbChemical chemical, ITbWorkTask workTask)
        {
            Chemical = chemical;
            WorkTask = workTask;
        }

        public ITbChemical Chemical { get; }
        public ITbWorkTask WorkTask { get; }
    }

    /// <summary>
    /// A work task that writes the progress of its sub tasks to the given writer. Nothing cancels it.
    /// </summary>
    public class HostWorkTask : ITbWorkTask
    {
        private readonly TextWriter _progress;

        public HostWorkTask(ITbCalcService calcService, TextWriter progress)
        {
            CalcService = calcService;
            _progress = progress;
        }

        public ITbSubWorkTask CreateSubWorkTask(string caption, int count, bool cancellable)
        {
            return new HostSubWorkTask(caption, count, _progress);
        }

        public ITbCalcService CalcService { get; }
        public CancellationToken TbToken => CancellationToken.None;

        /// <summary>
        /// Counts the items done and reports the count when it is disposed.
        /// </summary>
        private class HostSubWorkTask : ITbSubWorkTask
        {
            private readonly string _caption;
            private readonly int _count;
            private readonly TextWriter _progress;
            private int _done;

            public HostSubWorkTask(string caption, int count, TextWriter progress)
            {
                _caption = caption;
                _count = count;
                _progress = progress;
            }

            public void WorkItemDone()
            {
                _done++;
            }

            public void Dispose()
            {
                _progress.WriteLine($"{_caption}: {_done} of {_count} items done");
            }
        }
    }
}
