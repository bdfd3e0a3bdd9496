// Stand-in for the host program's API (not available): only the members the add-in and its host use.
using System;

namespace Toolbox.Docking.Api.Units
{
    /// <summary>
    /// A unit belongs to the family named after its scale.
    /// </summary>
    public class TbUnit
    {
        public TbUnit(string familyName, string name)
        {
            FamilyName = familyName;
            Name = name;
        }

        public string FamilyName { get; }
        public string Name { get; }
    }

    public class TbScale
    {
        public static TbScale MolarConcentration { get; } = new TbScale("Molar concentration");
        public static TbScale Time { get; } = new TbScale("Time");

        public TbScale(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class TbRatioScale : TbScale
    {
        public TbRatioScale(string name, string description, Guid guid, string unitName) : base(name)
        {
            Description = description;
            Guid = guid;
            UnitName = unitName;
        }

        /// <summary>
        /// A scale in the family of the given scale, measured in the given unit.
        /// </summary>
        public TbRatioScale(TbScale scale, string unitName) : base(scale.Name)
        {
            UnitName = unitName;
        }

        public string Description { get; }
        public Guid Guid { get; }
        public string UnitName { get; }
    }
}
