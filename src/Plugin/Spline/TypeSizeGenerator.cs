/*
 * Builds the list of standard spline sizes offered for a joint and picks which row is selected.
 * Run asks PrepareTypeSizeData for a full list and an exact list. It compares the bound shaft
 * cylinder diameter with the exact list's shaft tip diameters to choose a binding case, a table
 * that may be narrowed, and info messages. ResetSelection then keeps the previously chosen row by
 * its Id. If the input asks for a search by the current shaft or hub diameter, the matching check
 * moves the selection to the first row that reaches that diameter; the selection is written back
 * into the shared input's geometry properties, not into the returned data.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Result of one run: FullSizeTable holds the list built with false, while SizeTable is what
    /// the selection works on and may be narrowed to the rows matching the shaft diameter.
    /// </summary>
    internal class TypeSizeData
    {
        internal bool CheckShaftData;
        internal bool CheckHubData;

        internal SizeTable FullSizeTable { get; set; } = new SizeTable();
        internal SizeTable SizeTable { get; set; } = new SizeTable();

        internal List<ResultMessage> Messages { get; set; } = new List<ResultMessage>();
        internal ShaftBindingCases ShaftBindingCase { get; set; }
        /// <summary>
        /// Set when a row with the bound shaft diameter was found, even when ShowAll leaves
        /// SizeTable unfiltered.
        /// </summary>
        public bool SizeTableFiltered { get; set; }
    }

    internal class TypeSizeGenerator
    {
        private static readonly ResultMessage
            NoShaftBindingMessage = new ResultMessage(Resources.IDS_SplineJoint_Error_NoShaftInfo, false);

        /// <summary>
        /// Format strings: the closest-diameter one takes the lower and the upper neighbour, and
        /// the others take one diameter each.
        /// </summary>
        private static readonly string ClosestCorrectDiameterStr =
            Resources.IDS_SplineJoint_Info_ClosestCorrectDiameters;

        private static readonly string RequiredShaftDiameterStr =
            Resources.IDS_SplineJoint_Error_RequiredShaftDiameter;

        private static readonly string MaxShaftDiameterStr =
            Resources.IDS_SplineJoint_Info_MaxCorrectShaftDiameter;

        private static readonly string MinShaftDiameterStr =
            Resources.IDS_SplineJoint_Info_MinCorrectShaftDiameter;

        /// <summary>
        /// Read and also written: the selection index, the Id, the current diameter and the search
        /// flags are stored back into its geometric properties.
        /// </summary>
        private readonly SplineJointInput _input;

        internal TypeSizeGenerator(SplineJointInput input)
        {
            _input = input;
        }

        /// <summary>
        /// The selection is reset against the new SizeTable first, so the stored index points into
        /// that table before a diameter search reads or overrides it. The shaft search wins when
        /// both search flags are set.
        /// </summary>
        internal TypeSizeData Run(SplineJointBindingInfo binding)
        {
            var typeSizeData = PrepareTypeSizeData(binding);
            // The flag is set on the instance that this run fills and returns, where the shaft
            // diameter check reads it.
            typeSizeData.CheckShaftData = !string.IsNullOrEmpty(_input.SplineCreationInfo.NativeShaft.TopolIdentifiers.Cylinder);

            ResetSelection(typeSizeData);

            if (_input.GeometricProperties.UseCurrentShaftDiameterForSearch)
            {
                CheckShaftDiameter(typeSizeData, binding);
            }
            else if (_input.GeometricProperties.UseCurrentHubDiameterForSearch)
            {
                CheckHubDiameter(typeSizeData, binding);
            }

            return typeSizeData;
        }

        private TypeSizeData PrepareTypeSizeData(SplineJointBindingInfo binding)
        {
            // The list is built twice, with false and with true; only the second drives the
            // diameter comparison, and the first is the table shown when no exact match narrows
            // it.
            var sizeTable = SplineNameTable.GenerateStandardSizeList(_input, false);

            var sizeTableExact = SplineNameTable.GenerateStandardSizeList(_input, true);

            // A binding whose exact list is empty is treated like no binding.
            if (!binding.HasShaftBinding ||
                sizeTableExact.DialogSizeItems.Count == 0)
            {
                return new TypeSizeData
                       {
                           FullSizeTable = sizeTable,
                           SizeTable = sizeTable,
                           ShaftBindingCase = ShaftBindingCases.NoBinding,
                           Messages = new List<ResultMessage>()
                       };
            }

            // The valid shaft range runs from the smallest to the largest shaft tip diameter in
            // the exact list. With {20, 25, 30} it is 20..30, so a bound diameter of 18 reports
            // the minimum 20 and a bound 35 reports the maximum 30.
            var diametrs = sizeTableExact.DialogSizeItems.Select(it => it.ShaftTipDiam).ToList();

            var minMax = new Range(diametrs.Min(), diametrs.Max());

            var shaftDiameter = binding.ShaftCylinderDiam;

            if (shaftDiameter < minMax.Min)
            {
                return new TypeSizeData
                       {
                           FullSizeTable = sizeTable,
                           SizeTable = sizeTable,
                           Messages = new List<ResultMessage>
                                      {
                                          new ResultMessage(string.Format(MinShaftDiameterStr, minMax.Min))
                                      },
                           ShaftBindingCase = ShaftBindingCases.EqualDiamNotFound
                       };
            }

            if (shaftDiameter > minMax.Max)
            {
                return new TypeSizeData
                       {
                           FullSizeTable = sizeTable,
                           SizeTable = sizeTable,
                           Messages = new List<ResultMessage>
                                      {
                                          new ResultMessage(string.Format(MaxShaftDiameterStr, minMax.Max))
                                      },
                           ShaftBindingCase = ShaftBindingCases.EqualDiamNotFound
                       };
            }


            // Rows are matched through DoublesAreEqual rather than ==.
            var items = sizeTableExact.DialogSizeItems
                                      .Where(it => it.ShaftTipDiam.DoublesAreEqual(shaftDiameter))
                                      .ToList();

            var showAll = _input.UserOptions.ShowAll;

            if (items.Count > 0)
            {
                // With ShowAll the full list is kept, yet the case is still EqualDiamFound and
                // SizeTableFiltered is still set.
                var ss = !showAll
                             ? new SizeTable
                               {
                                   DialogSizeItems = items,
                                   Type = sizeTableExact.Type
                               }
                             : sizeTable;

                return new TypeSizeData
                       {
                           FullSizeTable = sizeTable,
                           SizeTable = ss,
                           ShaftBindingCase = ShaftBindingCases.EqualDiamFound,
                           Messages = new List<ResultMessage>(),
                           SizeTableFiltered = true
                       };
            }


            // The diameter is inside the range but has no match, so the message names the nearest
            // diameters below and above it; 22 against {20, 25, 30} gives 20 and 25.
            var closestDiameters = FindClosestDiameters(shaftDiameter, sizeTableExact);

            return new TypeSizeData
                   {
                       FullSizeTable = sizeTable,
                       SizeTable = sizeTable,
                       ShaftBindingCase = ShaftBindingCases.EqualDiamNotFound,
                       Messages = new List<ResultMessage>
                                  {
                                      new ResultMessage(string.Format(ClosestCorrectDiameterStr,
                                                                      closestDiameters.Min, closestDiameters.Max))
                                  }
                   };
        }

        /// <summary>
        /// Returns the largest diameter at or below the target and the smallest one above it, in
        /// one pass over the table. An empty table returns Range.AnyRealValue.
        /// </summary>
        private static Range FindClosestDiameters(double diameter, SizeTable sizeTable)
        {
            var first = sizeTable.DialogSizeItems.FirstOrDefault();
            if (first == null)
            {
                return Range.AnyRealValue;
            }

            var et = first.ShaftTipDiam;
            var dt = first.ShaftTipDiam;

            // minDelta tracks the largest difference that is not positive (the nearest item at or
            // below), and maxDelta tracks the smallest positive difference.
            var minDelta = double.MinValue;
            var maxDelta = double.MaxValue;

            foreach (var item in sizeTable.DialogSizeItems)
            {
                var delta = item.ShaftTipDiam - diameter;

                var isZero = delta.DoublesAreEqual(0);

                // An equal item lands here first and becomes the lower neighbour; continue keeps
                // it from also becoming the upper neighbour in the same pass.
                if (isZero || delta < 0)
                {
                    if (minDelta < delta)
                    {
                        minDelta = delta;

                        et = item.ShaftTipDiam;

                        continue;
                    }
                }

                if (isZero || delta > 0)
                {
                    if (delta < maxDelta)
                    {
                        maxDelta = delta;
                        dt = item.ShaftTipDiam;
                        continue;
                    }
                }
            }

            // The caller only gets here with the diameter between the list's min and max, so both
            // sides are found; otherwise a missing side keeps the first item's diameter.
            return new Range(et, dt);
        }

        private void ResetSelection(TypeSizeData typeSizeData)
        {
            var dialogSizeItems = typeSizeData.SizeTable.DialogSizeItems;

            if (dialogSizeItems.Count == 0)
            {
                return;
            }

            var props = _input.GeometricProperties;


            // Looking up by Id rather than index keeps the same size selected when SizeTable was
            // narrowed. If the Id is no longer there, row 0 is selected and its Id is stored.
            var index = dialogSizeItems.FindIndex(it => it.Id == props.Geometry.NominalSizeItemId);

            if (index < 0)
            {
                index = 0;
            }

            props.Geometry.NominalSizeItemIndex = index;
            props.Geometry.NominalSizeItemId = dialogSizeItems[index].Id;
        }

        private void CheckShaftDiameter(TypeSizeData typeSizeData, SplineJointBindingInfo binding)
        {
            if (typeSizeData.SizeTable.DialogSizeItems.Count == 0)
            {
                return;
            }

            var input = _input.GeometricProperties;
            var geometricProperties = input.Geometry;

            if (input.UseCurrentShaftDiameterForSearch)
            {
                var diametr = geometricProperties.CurrentSelectionDiameter;

                var dialogSizeItems = typeSizeData.SizeTable.DialogSizeItems;

                // A zero current diameter gives nothing to search for, so row 0 is selected and
                // the search flag is cleared.
                if (diametr.DoublesAreEqual(0))
                {
                    geometricProperties.NominalSizeItemIndex = 0;
                    input.UseCurrentShaftDiameterForSearch = false;
                    return;
                }

                // Selects the first row in table order whose shaft tip diameter equals or exceeds
                // the current one, or the last row if none does. With rows 20, 25, 30, a diameter
                // of 23 selects index 1 and 35 selects index 2. Clearing the flag makes the search
                // run only once per request.
                var index = 0;
                foreach (var dialogSizeItem in dialogSizeItems)
                {
                    if (dialogSizeItem.ShaftTipDiam.DoublesAreEqual(diametr) ||
                        dialogSizeItem.ShaftTipDiam > diametr ||
                        dialogSizeItems.Count - 1 == index)
                    {
                        geometricProperties.NominalSizeItemIndex = index;
                        geometricProperties.NominalSizeItemId = dialogSizeItem.Id;
                        diametr = 0;
                        input.UseCurrentShaftDiameterForSearch = false;
                        return;
                    }

                    index++;
                }
            }


            // Copies the selected row's shaft tip diameter into CurrentSelectionDiameter. When
            // shaft data is checked and that diameter differs from the bound cylinder, it adds a
            // message giving the diameter the shaft needs.
            var nominalSizeItemIndex = geometricProperties.NominalSizeItemIndex;

            var diameter = typeSizeData.SizeTable.DialogSizeItems[nominalSizeItemIndex].ShaftTipDiam;

            geometricProperties.CurrentSelectionDiameter = diameter;

            if (!diameter.DoublesAreEqual(binding.ShaftCylinderDiam) && typeSizeData.CheckShaftData)
            {
                var message = new ResultMessage(string.Format(RequiredShaftDiameterStr, diameter));
                typeSizeData.Messages.Add(message);
            }
        }


        /// <summary>
        /// Runs the same search as the shaft check but on hub tip diameters, and it adds no
        /// message.
        /// </summary>
        private void CheckHubDiameter(TypeSizeData typeSizeData, SplineJointBindingInfo binding)
        {
            if (typeSizeData.SizeTable.DialogSizeItems.Count == 0)
            {
                return;
            }

            var input = _input.GeometricProperties;
            var geometricProperties = input.Geometry;

            if (input.UseCurrentHubDiameterForSearch)
            {
                var diametr = geometricProperties.CurrentSelectionDiameter;

                var dialogSizeItems = typeSizeData.SizeTable.DialogSizeItems;

                if (diametr.DoublesAreEqual(0))
                {
                    geometricProperties.NominalSizeItemIndex = 0;
                    input.UseCurrentHubDiameterForSearch = false;
                    return;
                }

                var index = 0;
                foreach (var dialogSizeItem in dialogSizeItems)
                {
                    if (dialogSizeItem.HubTipDiam.DoublesAreEqual(diametr) ||
                        dialogSizeItem.HubTipDiam > diametr ||
                        dialogSizeItems.Count - 1 == index)
                    {
                        geometricProperties.NominalSizeItemIndex = index;
                        geometricProperties.NominalSizeItemId = dialogSizeItem.Id;
                        diametr = 0;
                        input.UseCurrentHubDiameterForSearch = false;
                        return;
                    }

                    index++;
                }
            }

            // Stores the selected row's hub tip diameter as the current selection diameter.
            var nominalSizeItemIndex = geometricProperties.NominalSizeItemIndex;

            var diameter = typeSizeData.SizeTable.DialogSizeItems[nominalSizeItemIndex].HubTipDiam;

            geometricProperties.CurrentSelectionDiameter = diameter;
        }
    }
}
