/*
 * Holds the input for building a wheel: typed lists of wheel items, each pairing its computed
 * out-parameters with a prototype path and fragment ids. Each item carries a hub sub-assembly
 * index, which GetBaseItems uses to group the items, with -1 marking the main body.
 * SetSubAssembles builds one HubSubAssembly per index from those groups and assigns their fragment
 * ids from WheelOperationIds.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model.Model3D;
using System.Linq;
using TFlex.Gears.GeneralUtils;


namespace TFlex.Gears.Plugin.Wheel
{
    class BaseGeneratorInput
    {
        public BaseGeneratorInput() { }

        /// <summary>
        /// Common data of anything placed as a fragment: the prototype to load, the ids of its
        /// fragment and assembly fragment, and a Fragment3D field.
        /// </summary>
        internal class BaseItem
        {
            internal PrototypePath PrototypeSourcePath { get; set; }
            internal DetailID FragmentId { get; set; }
            internal DetailID AssemblyFragmentId { get; set; }
            /// <summary>
            /// Null here; each item type overrides it to return its own Input.
            /// </summary>
            internal virtual WheelOutParameters WheelOutParameters { get; }
            internal Fragment3D Fragment;
        }
    }
    class GeneratorInput : BaseGeneratorInput
    {
        /// <summary>
        /// Every item of every list regardless of sub-assembly index, in a fixed order with hubs
        /// first and slots last.
        /// </summary>
        internal IEnumerable<WheelItem> BaseItems => Hubs
                                                    .Concat<WheelItem>(Rims)
                                                    .Concat(InnerRims)
                                                    .Concat(Disks)
                                                    .Concat(PlanarSpokes)
                                                    .Concat(DiskRibs)
                                                    .Concat(EllipseSpokes)
                                                    .Concat(Slots);

        internal void SetSubAssembles(int numberOfSubAssembles, WheelOperationIds wheelOperationIds)
        {
            // Falls back to a new DetailID when IsValidIndex rejects the index or the entry is
            // null; e.g. three sub-assemblies with two stored ids give the third a fresh DetailID.
            DetailID GetSafeId(List<DetailID> ids, int index)
            {
                return (ids.IsValidIndex(index) && ids[index] != null) ? ids[index] : new DetailID();
            }
            // Sub-assembly i receives the items whose HubSubAssemblyIndex is i, copied with ToList
            // at this moment, so items added to the lists later are not included.
            for (int i = 0; i < numberOfSubAssembles; i++)
            {
                var subAssembly = new HubSubAssembly
                {
                    AssemblyItems = GetBaseItems(i).ToList()
                };
                HubSubAssemblies.Add(subAssembly);
                subAssembly.FragmentId = GetSafeId(wheelOperationIds.HubSubAssemblies, i);
            }
        }
        /// <summary>
        /// Rims are not filtered by index, so every sub-assembly and the main body each receive all
        /// rims; every other item type is filtered.
        /// </summary>
        internal IEnumerable<WheelItem> GetBaseItems(int hubSubAssemblyIndex)
        {
            return Hubs.Where(it => it.HubSubAssemblyIndex == hubSubAssemblyIndex)
                .Concat<WheelItem>(Rims)
                .Concat(InnerRims.Where(it => it.HubSubAssemblyIndex == hubSubAssemblyIndex))
                .Concat(Disks.Where(it => it.HubSubAssemblyIndex == hubSubAssemblyIndex))
                .Concat(PlanarSpokes.Where(it => it.HubSubAssemblyIndex == hubSubAssemblyIndex))
                .Concat(DiskRibs.Where(it => it.HubSubAssemblyIndex == hubSubAssemblyIndex))
                .Concat(EllipseSpokes.Where(it => it.HubSubAssemblyIndex == hubSubAssemblyIndex))
                .Concat(Slots.Where(it => it.HubSubAssemblyIndex == hubSubAssemblyIndex));
        }

        internal IEnumerable<WheelItem> GetWheelMainBodyItems()
        {
            // Items left at the default HubSubAssemblyIndex of -1 form the main body.
            return GetBaseItems(-1);
        }

        internal class WheelItem : BaseItem
        {
            internal WheelEntity WheelEntity { get; set; }
            /// <summary>
            /// -1 means the item belongs to the wheel main body rather than to a hub sub-assembly.
            /// </summary>
            internal int HubSubAssemblyIndex { get; set; } = -1;
            internal int MasterInputIndex { get; set; } = -1;
            internal int EntityIndex { get; set; }
            internal int Id { get; set; } = -1;
            
        }
        internal List<HubSubAssembly> HubSubAssemblies { get; set; } = new List<HubSubAssembly>();
        internal List<Hub> Hubs { get; set; } = new List<Hub>();
        internal List<Hub> Rims { get; set; } = new List<Hub>();
        internal List<Hub> InnerRims { get; set; } = new List<Hub>();
        internal List<Hub> Disks { get; set; } = new List<Hub>();
        internal List<PlanarSpoke> PlanarSpokes { get; set; } = new List<PlanarSpoke>();
        internal List<PlanarSpoke> DiskRibs { get; set; } = new List<PlanarSpoke>();
        internal List<EllipseSpoke> EllipseSpokes { get; set; } = new List<EllipseSpoke>();
        internal List<Slot> Slots { get; set; } = new List<Slot>();
        internal class Hub : WheelItem
        {
            internal RotationEntityOutParameters Input { get; set; }
            internal override WheelOutParameters WheelOutParameters => Input;
            internal List<WheelItem> DependableItems { get; set; }
        }
        internal class PlanarSpoke : WheelItem
        {
            internal ulong AssociatedRotationArrayCommandId { get; set; }
            internal int NumberOfElements { get; set; }
            internal LoftEntityOutParameters Input { get; set; }
            internal override WheelOutParameters WheelOutParameters => Input;
        }
        internal class EllipseSpoke : WheelItem
        {
            internal EllipseSpokeEntityOutParameters Input { get; set; }
            internal override WheelOutParameters WheelOutParameters => Input;
        }
        internal class Slot : WheelItem
        {
            internal ExtrusionEntityOutParameters Input { get; set; }
            internal override WheelOutParameters WheelOutParameters => Input;
        }
        internal class HubSubAssembly : BaseItem
        {
            public List<WheelItem> AssemblyItems = new List<WheelItem>();
        }
    }
}
