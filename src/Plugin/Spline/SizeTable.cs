/*
 * Data holders for a size selection list: SizeTable pairs a nominal-size source type with a list
 * of DialogSizeItem entries, and each entry gives a name, an id, and shaft and hub tip diameters.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
    class SizeTable
    {
        public SplineNominalSizeSourceType Type { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new table can be filled without a null check.
        /// </summary>
        public List<DialogSizeItem> DialogSizeItems { get; set; } = new List<DialogSizeItem>();
        public SizeTable()
        {
        }
    }

    public class DialogSizeItem
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public double ShaftTipDiam { get; set; }
        public double HubTipDiam { get; set; }

        /// <summary>
        /// Assign and SetData both overwrite all four fields; Assign reads them from another item,
        /// which must not be null.
        /// </summary>
        public void Assign(DialogSizeItem other)
        {
            this.Name = other.Name;
            this.Id = other.Id;
            this.ShaftTipDiam = other.ShaftTipDiam;
            this.HubTipDiam = other.HubTipDiam;
        }

        public void SetData(string name, int id, double shaftTipDiam, double hubTipDiam)
        {
            this.Name = name;
            this.Id = id;
            this.ShaftTipDiam = shaftTipDiam;
            this.HubTipDiam = hubTipDiam;
        }
    }
}
