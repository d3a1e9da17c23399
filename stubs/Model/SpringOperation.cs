// Stand-in for the CAD host's model API (TFlex.Model.Model3D): the native spring operation, which
// keeps the spring values set on it and the two points of its axis.
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A helical spring built along an axis given by two points.</summary>
    public class SpringOperation : Operation
    {
        /// <summary>How the diameters at the two ends are given.</summary>
        public enum DistanceType
        {
            OneDistance,
            TwoDistances,
        }

        private readonly ModelPoint3D[] _axis = new ModelPoint3D[2];

        public SpringOperation() { }

        public SpringOperation(Document document) : base(document) { }

        public bool UseEndDistance { get; set; }
        public DistanceType DistanceMode { get; set; }
        public Parameter Length { get; set; } = new Parameter(0);
        public Parameter StartAngle { get; set; } = new Parameter(0);
        public Parameter StartDistance { get; set; } = new Parameter(0);
        public Parameter EndDistance { get; set; } = new Parameter(0);
        public Parameter CompressStart { get; set; } = new Parameter(0);
        public Parameter CompressEnd { get; set; } = new Parameter(0);
        public Parameter CutStart { get; set; } = new Parameter(0);
        public Parameter CutEnd { get; set; } = new Parameter(0);
        public Parameter Turns { get; set; } = new Parameter(0);

        /// <summary>1 for a left-hand winding, 0 for a right-hand one.</summary>
        public int Winding { get; set; }

        /// <summary>Sets the start (0) or end (1) point of the axis.</summary>
        public void SetAxisElement(int index, ModelPoint3D point)
        {
            _axis[index] = point;
        }
    }
}
