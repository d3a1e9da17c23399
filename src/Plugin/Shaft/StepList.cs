/*
 * Keeps the ordered steps of one shaft location and provides editing operations: remove, move,
 * insert, copy and lookup by index or Id. After every change in order, UpdateIndices makes each
 * step's Index equal its position, which the steps rely on to find their neighbours. It also sets
 * the first step's start binding offset to zero. The list shares its ShaftGeometryInput with every
 * step through UpdateReferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Shaft
{
  public class StepList : IContainEditable<ShaftStepInput>, ISwapableList
  {
    public List<ShaftStepInput> List { get; set; } = new List<ShaftStepInput>();

    private ShaftGeometryInput _geometryData { get; set; }

    public StepLocation Location { get; set; }

    public ShaftStepInput this[int index] => GetByIndex(index);

    public StepList(ShaftGeometryInput geometryData, StepLocation location)
    {
      _geometryData = geometryData;
      Location = location;
    }

    public StepList()
    {
    }

    /// <summary>
    /// Since &amp;&amp; binds tighter than ||, this is true for an internal list with more than one
    /// step, or with exactly one step whose left or right diameter is non-zero.
    /// </summary>
    public Boolean HasDrawableInteralStep() =>
            Location == StepLocation.Internal && (List.Count == 1 &&
            (!List.First().Body.DiameterLeft.Value.DoublesAreEqual(0) || !List.First().Body.DiameterRight.Value.DoublesAreEqual(0)) ||
            List.Count > 1);

    /// <summary>
    /// Enumerable.Max and Min throw InvalidOperationException on an empty list, here and in the
    /// three methods below.
    /// </summary>
    public Double FindMaxDiam()
    {
      return List.Max(x => x.Body.MaxDiam());
    }

    public Double FindMinDiam()
    {
      return List.Min(x => x.Body.MinDiam());
    }

    public Double MaxHeight()
    {
      return List.Max(x => x.Body.Length.In_mm());
    }

    public Double MinHeight()
    {
      return List.Min(x => x.Body.Length.In_mm());
    }

    /// <summary>
    /// The step's parameters are terminated before it leaves the list; an invalid index or a null
    /// entry is ignored.
    /// </summary>
    public void Remove(Int32 currentIndex)
    {
      if (!List.IsValidIndex(currentIndex))
      {
        return;
      }

      ShaftStepInput step = List[currentIndex];
      if (step == null)
      {
        return;
      }

      step.TerminateParameters();
      List.RemoveAt(currentIndex);
      UpdateIndices();
    }

    /// <summary>
    /// Swaps the step with the one above it: [A, B, C] with MoveUp(2) becomes [A, C, B]. MoveDown
    /// mirrors this with the following step.
    /// </summary>
    public void MoveUp(Int32 currentIndex)
    {
      if (currentIndex == 0)
      {
        return;
      }

      Int32 upperIndex = currentIndex - 1;
      List<ShaftStepInput> tempList = new List<ShaftStepInput> { List[currentIndex], List[upperIndex] };

      List.RemoveAt(currentIndex);
      List.Insert(currentIndex, tempList[1]);

      List.RemoveAt(upperIndex);
      List.Insert(upperIndex, tempList[0]);

      UpdateIndices();
    }

    public void MoveDown(Int32 currentIndex)
    {
      if (currentIndex == (List.Count - 1))
      {
        return;
      }

      Int32 downIndex = currentIndex + 1;
      List<ShaftStepInput> tempList = new List<ShaftStepInput> { List[currentIndex], List[downIndex] };

      List.RemoveAt(currentIndex);
      List.Insert(currentIndex, tempList[1]);

      List.RemoveAt(downIndex);
      List.Insert(downIndex, tempList[0]);

      UpdateIndices();
    }

    public void AddAfter(Int32 currentIndex, ShaftStepInput item)
    {
      // currentIndex equal to Count has no element to follow and is ignored.
      if (currentIndex < 0 || currentIndex >= List.Count)
      {
        return;
      }

      Int32 needAddIndex = currentIndex < 0 ? 0 : currentIndex + 1;
      List.Insert(needAddIndex, item);
      UpdateIndices();
    }

    /// <summary>
    /// Out-of-range indices are ignored, so this cannot append at the end; AddFirst does that.
    /// </summary>
    public void AddBefore(Int32 currentIndex, ShaftStepInput item)
    {
      if (currentIndex < 0 || currentIndex >= List.Count)
      {
        return;
      }

      Int32 needAddIndex = currentIndex;

      List.Insert(needAddIndex, item);
      UpdateIndices();
    }

    /// <summary>
    /// Steps go in consecutively and keep their order: Insert(1, X, Y) on [A, B] gives [A, X, Y,
    /// B].
    /// </summary>
    public void Insert(Int32 startIndex, params ShaftStepInput[] steps)
    {
      Int32 index = startIndex;
      foreach (ShaftStepInput step in steps)
      {
        List.Insert(index, step);
        ++index;
      }

      UpdateIndices();
    }

    public IEnumerable<UInt64> GetExternalIds()
    {
      return List.Select(it => it.Modification.ConnectedProxyObjectId);
    }

    /// <summary>
    /// Appends to the end of the list, despite the name.
    /// </summary>
    public void AddFirst(ShaftStepInput item)
    {
      List.Add(item);
      UpdateIndices();
    }

    /// <summary>
    /// The offset is zeroed after renumbering, so whichever step is now first starts with no
    /// binding offset.
    /// </summary>
    public void UpdateIndices()
    {
      for (Int32 index = 0; index < List.Count; index++)
      {
        List[index].Index = index;
      }

      ShaftStepInput firstStep = List.FirstOrDefault();
      if (firstStep != null && firstStep.Body.StartBindingInfo.BindingOffset != null)
      {
        firstStep.Body.StartBindingInfo.BindingOffset.Value = 0;
      }
    }

    public Boolean HasId(Int32 id)
    {
      return List.Exists(it => it.Id == id);
    }

    private ShaftStepInput GetByIndex(Int32 index)
    {
      return !List.IsValidIndex(index)
              ? null
              : List[index];
    }

    /// <summary>
    /// Replaces in place without renumbering, so the new value keeps whatever Index it had.
    /// </summary>
    public void SetByIndex(Int32 index, ShaftStepInput value)
    {
      if (!List.IsValidIndex(index))
      {
        return;
      }

      List[index] = value;
    }

    /// <summary>
    /// Returns the first step with the Id, or null.
    /// </summary>
    public ShaftStepInput GetById(Int32 id)
    {
      return List.Find(it => it.Id == id);
    }

    /// <summary>
    /// Makes new steps instead of sharing other's. Each copy is bound to this list and its geometry
    /// data before Assign, so the parts created during the copy get a bound owner.
    /// </summary>
    public void Assign(StepList other)
    {
      List.Clear();
      foreach (ShaftStepInput step in other.List)
      {
        ShaftStepInput newOne = new ShaftStepInput();
        newOne.UpdateReferences(_geometryData, this);
        newOne.Assign(step);
        List.Add(newOne);
      }

      Location = other.Location;
    }

    /// <summary>
    /// Compares the end of current with the start of next using DoublesAreEqual.
    /// </summary>
    public Boolean IsGap(ShaftStepInputBase current, ShaftStepInputBase next)
    {
      return !current.EndCoordinate.DoublesAreEqual(next.StartCoordinate);
    }

    public List<Int32> GetIds()
    {
      return List.Select(it => it.Id).ToList();
    }

    /// <summary>
    /// Ids of steps whose modification is not empty.
    /// </summary>
    public List<Int32> GetIdsWithProxies()
    {
      return List.Where(it => !it.Modification.IsEmpty()).Select(it => it.Id).ToList();
    }

    public void UpdateReferences(ShaftGeometryInput geometryInput)
    {
      _geometryData = geometryInput;
      List.ForEach(it => it.UpdateReferences(_geometryData, this));
    }

    internal void SetAsBuild()
    {
      List.ForEach(it => it.SetAsBuild());
    }

    internal void RecalculateInput()
    {
      List.ForEach(it => it.Recalculate());
    }
  }
}
