/*
 * Defines input records for the parts of a rolling bearing: rings, rolling bodies, separators and
 * seals. Each record holds parallel arrays of unit-carrying parameters, one entry per element, and
 * its Insert, Remove and Resize pass the index or count to a wrapper built over all of those
 * arrays. Ball ring and ball body records add plain lists, which their overrides change after the
 * base arrays at the same index so that every entry lines up.
 */
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.RollingBearing
{
 public class RingInput : IElementInput
 {
  public RealParameterArray Lengths { get; set; } = new RealParameterArray(27, StandardUnits.Length.Millimeter);

  public RealParameterArray InnerDiameters { get; set; } = new RealParameterArray(50, StandardUnits.Length.Millimeter);

  public RealParameterArray OuterDiameters { get; set; } = new RealParameterArray(110, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);

  public RealParameterArray ManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);

  public RealParameterArray ManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);


  /// <summary>
  /// The element count is read from the inner diameter array alone, which holds only while every
  /// array has the same length.
  /// </summary>
  public int Count => InnerDiameters.ParameterCount;


  /// <summary>
  /// Builds a new wrapper on each access over the same nine array instances, in this order, so an
  /// array added to the class must also be listed here to take part in Insert, Remove and Resize.
  /// </summary>
  private RealParametersArrays RealParametersArrays =>
   new RealParametersArrays(
                            new RealParameterArray[]
                            {
                             Lengths,
                             InnerDiameters,
                             OuterDiameters,
                             ManufactoringLinearOffsetX,
                             ManufactoringLinearOffsetY,
                             ManufactoringLinearOffsetZ,
                             ManufactoringAngularOffsetX,
                             ManufactoringAngularOffsetY,
                             ManufactoringAngularOffsetZ
                            }
                           );


  public void Assign(RingInput other)
  {
   //dummy
  }

  /// <summary>
  /// Virtual so subclasses with extra per-element lists can extend it; the shown overrides call
  /// this before changing their lists.
  /// </summary>
  public virtual void Insert(int index)
  {
   RealParametersArrays.Insert(index);
  }

  public virtual void Remove(int index)
  {
   RealParametersArrays.Remove(index);
  }

  public virtual void Resize(int newCount)
  {
   RealParametersArrays.Resize(newCount);
  }
 }



 public class RadialRingInput : RingInput
 {
  public RadialRingInput() : base()
  {
   // dummy
  }
 }

 /// <summary>
 /// Adds per-ring track diameter, track radius and ring position lists, which must keep the same
 /// length as the base arrays.
 /// </summary>
 public class RadialBallRingInput : RadialRingInput
 {
  public List<double> TrackDiameter { get; set; } = new List<double>();

  public List<double> TrackRadius { get; set; } = new List<double>();


  public List<RollingBearingRadialRingPosition> Positions { get; set; } = new List<RollingBearingRadialRingPosition>();

  /// <summary>
  /// The three lists are shared with other rather than copied, so after Assign an Insert or Remove
  /// on either object changes the lists seen by both.
  /// </summary>
  public void Assign(RadialBallRingInput other)
  {
   base.Assign(other);
   TrackDiameter = other.TrackDiameter;
   TrackRadius = other.TrackRadius;
   Positions = other.Positions;
  }

  /// <summary>
  /// A new ring gets zero track diameter and radius and the Inner position at the same index as in
  /// the base arrays; List.Insert accepts an index from 0 to Count, and Count appends.
  /// </summary>
  public override void Insert(int index)
  {
   base.Insert(index);
   TrackDiameter.Insert(index, 0.0);
   TrackRadius.Insert(index, 0.0);
   Positions.Insert(index, RollingBearingRadialRingPosition.Inner);
  }

  /// <summary>
  /// Base arrays shrink first, then each list at the same index; RemoveAt throws
  /// ArgumentOutOfRangeException for an index at or past a list's Count.
  /// </summary>
  public override void Remove(int index)
  {
   base.Remove(index);
   TrackDiameter.RemoveAt(index);
   TrackRadius.RemoveAt(index);
   Positions.RemoveAt(index);
  }

  /// <summary>
  /// Each list is passed to Utils.Resize with the same count that the base arrays were given.
  /// </summary>
  public override void Resize(int newCount)
  {
   base.Resize(newCount);
   Utils.Resize(TrackDiameter, newCount);
   Utils.Resize(TrackRadius, newCount);
   Utils.Resize(Positions, newCount);
  }
 }

 public class RadialRollerRingInput : RadialRingInput
 {
  public RadialRollerRingInput() : base()
  {
   // dummy
  }
 }

 public class ThrustRingInput : RingInput
 {
  public ThrustRingInput() : base()
  {
   // dummy
  }
 }


 /// <summary>
 /// Per-row pitch diameter and manufacturing offsets for rolling bodies; Count follows the pitch
 /// diameter array.
 /// </summary>
 public class RollingBodyInput : IElementInput
 {
  public RealParameterArray PitchDiameters { get; set; } = new RealParameterArray(60, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);

  public RealParameterArray ManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);

  public RealParameterArray ManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);


  public int Count => PitchDiameters.ParameterCount;

  /// <summary>
  /// Same wrapper pattern as the ring record, but over seven arrays with pitch diameters first.
  /// </summary>
  private RealParametersArrays RealParametersArrays =>
   new RealParametersArrays(
                            new RealParameterArray[]
                            {
                             PitchDiameters,
                             ManufactoringLinearOffsetX,
                             ManufactoringLinearOffsetY,
                             ManufactoringLinearOffsetZ,
                             ManufactoringAngularOffsetX,
                             ManufactoringAngularOffsetY,
                             ManufactoringAngularOffsetZ
                            }
                           );



  public void Assign(RollingBodyInput other)
  {
   // dummy
  }

  /// <summary>
  /// Virtual because the ball body record calls this before inserting into its own lists.
  /// </summary>
  public virtual void Insert(int index)
  {
   RealParametersArrays.Insert(index);
  }

  public virtual void Remove(int index)
  {
   RealParametersArrays.Remove(index);
  }

  public virtual void Resize(int newCount)
  {
   RealParametersArrays.Resize(newCount);
  }
 }

 /// <summary>
 /// Adds per-row ball diameter and number-of-bodies lists, which must match the length of the base
 /// arrays.
 /// </summary>
 public class BallRollingBodyInput : RollingBodyInput
 {
  public List<double> BallDiameters { get; set; } = new List<double>();

  public List<int> NumberOfBodiesInRows { get; set; } = new List<int>();

  /// <summary>
  /// As with the ball ring, both lists are shared with other, not copied.
  /// </summary>
  public void Assign(BallRollingBodyInput other)
  {
   base.Assign(other);
   BallDiameters = other.BallDiameters;
   NumberOfBodiesInRows = other.NumberOfBodiesInRows;
  }

  /// <summary>
  /// Base arrays are changed first, then the lists. The two lists gain an entry: a zero ball
  /// diameter and a count of 1.
  /// </summary>
  public override void Insert(int index)
  {
   base.Insert(index);
   BallDiameters.Insert(index, 0.0);
   NumberOfBodiesInRows.Insert(index, 1);
  }

  /// <summary>
  /// Base arrays first, then both lists at the same index; RemoveAt throws for an index at or
  /// beyond a list's Count.
  /// </summary>
  public override void Remove(int index)
  {
   base.Remove(index);
   BallDiameters.RemoveAt(index);
   NumberOfBodiesInRows.RemoveAt(index);
  }

  /// <summary>
  /// Both lists are passed to Utils.Resize with the new count given to the base arrays.
  /// </summary>
  public override void Resize(int newCount)
  {
   base.Resize(newCount);
   Utils.Resize(BallDiameters, newCount);
   Utils.Resize(NumberOfBodiesInRows, newCount);
  }
 }

 public class RollerRollingBodyInput : RollingBodyInput
 {
  public RollerRollingBodyInput() : base()
  {
   // dummy
  }
 }



 /// <summary>
 /// Per-element separator diameter and manufacturing offsets, kept together through the wrapper;
 /// Count follows the diameter array.
 /// </summary>
 public class SeparatorInput : @IElementInput
 {
  public RealParameterArray Diameters { get; set; } = new RealParameterArray(60, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);

  public RealParameterArray ManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);

  public RealParameterArray ManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);


  public int Count => Diameters.ParameterCount;


  private RealParametersArrays RealParametersArrays =>
   new RealParametersArrays(
                            new RealParameterArray[]
                            {
                             Diameters,
                             ManufactoringLinearOffsetX,
                             ManufactoringLinearOffsetY,
                             ManufactoringLinearOffsetZ,
                             ManufactoringAngularOffsetX,
                             ManufactoringAngularOffsetY,
                             ManufactoringAngularOffsetZ
                            }
                           );

  public void Assign(@SeparatorInput other)
  {
   //dummy
  }

  /// <summary>
  /// Not virtual, unlike the ring and rolling body records, so a subclass cannot extend these with
  /// extra lists.
  /// </summary>
  public void Insert(int index)
  {
   RealParametersArrays.Insert(index);
  }

  public void Remove(int index)
  {
   RealParametersArrays.Remove(index);
  }

  public void Resize(int newCount)
  {
   RealParametersArrays.Resize(newCount);
  }
 }



 /// <summary>
 /// Same layout as the separator record: one diameter array and six offset arrays kept together
 /// through the wrapper.
 /// </summary>
 public class SealingInput : IElementInput
 {
  public RealParameterArray Diameters { get; set; } = new RealParameterArray(60, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringLinearOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Length.Millimeter);

  public RealParameterArray ManufactoringAngularOffsetX { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);

  public RealParameterArray ManufactoringAngularOffsetY { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);

  public RealParameterArray ManufactoringAngularOffsetZ { get; set; } = new RealParameterArray(0, StandardUnits.Angle.Deg);


  public int Count => Diameters.ParameterCount;

  private RealParametersArrays RealParametersArrays =>
   new RealParametersArrays(
                            new RealParameterArray[]
                            {
                             Diameters,
                             ManufactoringLinearOffsetX,
                             ManufactoringLinearOffsetY,
                             ManufactoringLinearOffsetZ,
                             ManufactoringAngularOffsetX,
                             ManufactoringAngularOffsetY,
                             ManufactoringAngularOffsetZ
                            }
                           );

  public void Assign(SealingInput other)
  {
   //dummy
  }

  public void Insert(int index)
  {
   RealParametersArrays.Insert(index);
  }

  public void Remove(int index)
  {
   RealParametersArrays.Remove(index);
  }

  public void Resize(int newCount)
  {
   RealParametersArrays.Resize(newCount);
  }
 }
}
