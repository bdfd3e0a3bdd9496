// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System.Collections.Generic;
using Toolbox.Docking.Api.Units;

namespace Toolbox.Docking.Api.Data
{
    /// <summary>
    /// A value in a unit; a null value means that there is none.
    /// </summary>
    public class TbData
    {
        public TbData(TbUnit unit, double? value)
        {
            Unit = unit;
            Value = value;
        }

        public TbUnit Unit { get; }
        public double? Value { get; }
    }

    public class TbScalarData : TbData
    {
        public TbScalarData(TbUnit unit, double? value) : base(unit, value)
        {
        }
    }

    public class TbDescribedData
    {
        public TbDescribedData(TbData data)
        {
            Data = data;
        }

        public TbData Data { get; }
    }

    public class TbMetadata
    {
        public TbMetadata(Dictionary<string, string> values) : this(values, null)
        {
        }

        public TbMetadata(Dictionary<string, string> values, Dictionary<string, TbData> data)
        {
            Values = values;
            Data = data;
        }

        public IReadOnlyDictionary<string, string> Values { get; }
        public IReadOnlyDictionary<string, TbData> Data { get; }
    }
}
