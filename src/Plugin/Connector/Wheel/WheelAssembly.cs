namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// All parts of one wheel as they are built: hubs, rims, inner rims, disks, disk ribs, spoke
    /// rows and slots. The arrays are created with the given counts and filled with empty parts,
    /// which the model-data calculation then fills in.
    /// </summary>
    internal class WheelAssembly
    {
        public int numberOfHubs;
        public int numberOfRims;
        public int numberOfInnerRims;
        public int numberOfDisks;
        public int numberOfSpokeRows;
        public int numberOfSlots;
        public int numberOfDiskRibs;

        public Hub[] Hubs { get; }
        public Rim[] Rims { get; }
        public InnerRim[] InnerRims { get; }
        public Disk[] Disks { get; }
        public Spoke[] Spokes { get; }
        public Slot[] Slots { get; }
        public DiskRib[] DiskRibs { get; }

        public bool HasLeadingBinding { get; set; }
        public bool IsLeadingReferenceChanged { get; set; }

        public WheelAssembly(int numberOfHubs, int numberOfRims, int numberOfInnerRims, int numberOfDisks, int numberOfSpokeRows, int numberOfSlots, int numberOfDiskRibs)
        {
            this.numberOfHubs = numberOfHubs;
            this.numberOfRims = numberOfRims;
            this.numberOfInnerRims = numberOfInnerRims;
            this.numberOfDisks = numberOfDisks;
            this.numberOfSpokeRows = numberOfSpokeRows;
            this.numberOfSlots = numberOfSlots;
            this.numberOfDiskRibs = numberOfDiskRibs;

            Hubs = Create<Hub>(numberOfHubs);
            Rims = Create<Rim>(numberOfRims);
            InnerRims = Create<InnerRim>(numberOfInnerRims);
            Disks = Create<Disk>(numberOfDisks);
            Spokes = Create<Spoke>(numberOfSpokeRows);
            Slots = Create<Slot>(numberOfSlots);
            DiskRibs = Create<DiskRib>(numberOfDiskRibs);
        }

        /// <summary>
        /// Position of the part with the given id among the parts of its kind; -1 when there is
        /// none.
        /// </summary>
        public int GetEntityIndexById(WheelEntity entity, int id)
        {
            WheelPart[] parts;
            switch (entity)
            {
                case WheelEntity.Hub: parts = Hubs; break;
                case WheelEntity.Rim: parts = Rims; break;
                case WheelEntity.InnerRim: parts = InnerRims; break;
                case WheelEntity.Disk: parts = Disks; break;
                case WheelEntity.Rib: parts = DiskRibs; break;
                case WheelEntity.Spoke: parts = Spokes; break;
                case WheelEntity.Slot: parts = Slots; break;
                default: return -1;
            }
            return System.Array.FindIndex(parts, it => it.Id == id);
        }

        static T[] Create<T>(int count) where T : new()
        {
            T[] parts = new T[count < 0 ? 0 : count];
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = new T();
            }
            return parts;
        }
    }
}
