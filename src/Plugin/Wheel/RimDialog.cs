/*
 * Drives the rim page of a wheel dialog. It puts five sub-dialogs into a tab control and, for the
 * rim the user has selected, refreshes them from the handler's input. When the rim is bound to a
 * gear pair operation, UpdateData reads that pair's computed geometry (cylindrical, bevel or
 * worm). It writes diameters, lengths, chamfer offsets, rotations and reference points into the
 * handler's per-rim parameters, then locks or hides the controls those values now drive. The
 * nested local functions share the selected index, the resolved gear operation and a reference
 * coordinate system through closure, and UpdateData calls them in a fixed order. ConvertGearData
 * handles the bevel cone geometry, and the CheckSelectedEntity overloads decide whether a gear
 * entity selector stays editable.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Owns the rim tabs and recomputes their contents. It keeps no rim data of its own: everything
    /// is read from and written to the WheelDialogHandler passed to UpdateData.
    /// </summary>
    class RimDialog
    {
        /// <summary>
        /// Each sub-dialog contributes its Parent group as one tab. UpdateData calls their own
        /// UpdateData methods twice, once before and once after the connected gear's data is
        /// written into the handler input.
        /// </summary>
        internal RimMainGeometryDialog RimMainGeometryDialog { get; }
        internal RimConnectionsDialog RimConnectionsDialog { get; }
        internal RimConnectionFacetDialog RimConnectionFacetDialog { get; }
        internal RimLeftFacetDialog RimLeftFacetDialog { get; }
        internal RimRightFacetDialog RimRightFacetDialog { get; }
        /// <summary>
        /// Root group handed to the surrounding dialog. Its only child is TabControl, which the
        /// constructor adds last, after every tab has been created.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();
        internal TabControl TabControl = new TabControl();

        /// <summary>
        /// Builds the tabs in a fixed order: main geometry, left facet, right facet, connection
        /// facet, connections. The order matters because UpdateData falls back to
        /// Tabs.ElementAt(0), the main geometry tab, when the connections tab becomes disabled.
        /// Each tab carries a CommonData tag so that UpdateData can recognise the connections tab
        /// by tag rather than by position. The same dialogEvents instance is passed to every
        /// sub-dialog.
        /// </summary>
        internal RimDialog(DialogEvents dialogEvents) : base()
        {
            RimMainGeometryDialog = new RimMainGeometryDialog(dialogEvents);
            RimMainGeometryDialog.Parent.Label = Resources.IDS_Wheel_Hub_Tag_MainGeometry;
            TabControl.Tabs.Add(new Tab { Control = RimMainGeometryDialog.Parent, Tag = CommonData.MainTabTag });

            RimLeftFacetDialog = new RimLeftFacetDialog(dialogEvents);
            RimLeftFacetDialog.Parent.Label = Resources.IDS_Wheel_Hub_Tag_LeftFacet;
            TabControl.Tabs.Add(new Tab { Control = RimLeftFacetDialog.Parent, Tag = CommonData.LeftFacetTag });

            RimRightFacetDialog = new RimRightFacetDialog(dialogEvents);
            RimRightFacetDialog.Parent.Label = Resources.IDS_Wheel_Hub_Tag_RightFacet;
            TabControl.Tabs.Add(new Tab { Control = RimRightFacetDialog.Parent, Tag = CommonData.RightFacetTag });

            // The connection facet tab is the only one of the five whose label is not assigned
            // here.
            RimConnectionFacetDialog = new RimConnectionFacetDialog(dialogEvents);
            TabControl.Tabs.Add(new Tab { Control = RimConnectionFacetDialog.Parent, Tag = CommonData.FacetTabTag });

            RimConnectionsDialog = new RimConnectionsDialog(dialogEvents);
            RimConnectionsDialog.Parent.Label = Resources.IDS_Wheel_Hub_Tag_Connections;
            TabControl.Tabs.Add(new Tab { Control = RimConnectionsDialog.Parent, Tag = CommonData.ConnectionTabTag });

            Parent.Add(TabControl);
        }

        /// <summary>
        /// Refreshes every rim tab for the rim at SelectionData.Rim.SelectedElementIndex. The steps
        /// are: validate the index, clear the rim's init stage and record it as current, and
        /// refresh the sub-dialogs. It then resolves the gear operation bound to the rim and pulls
        /// data from that gear if there is one. Finally it refreshes again and recomputes the
        /// layout, the crown rotation lock and the entity index. The local functions below capture
        /// index, stepIndex, input, handler, gearExternalOperation, isGearConnectedToRim and
        /// referenceLCS, so they only make sense inside this call.
        /// </summary>
        public void UpdateData(WheelDialogHandler handler)
        {
            ExternalOperation gearExternalOperation = null;
            var isGearConnectedToRim = false;
            var isHubCreated = handler.IsSaved;
            var index = handler.SelectionData.Rim.SelectedElementIndex;
            // Every multi-valued per-rim parameter in this method is read and written at step 0;
            // nothing here changes stepIndex.
            var stepIndex = 0;

            var input = handler.Input.Rim;

            // An out-of-range index leaves the dialog untouched. Because of this return,
            // isValidIndex is true for the rest of the method, so each later test of it inside the
            // local functions reduces to its remaining terms.
            var isValidIndex = GeneralUtils.Utils.InRange(index, 0, input.Count);
            if (!isValidIndex)
            {
                return;
            }

            // Id of the rim at the selected position, used below to find a binding that starts at
            // this rim.
            var id = handler.Input.Rim.IDs[index];

            // The init-stage flag is cleared the first time the rim is shown and is not set again
            // by this method.
            if (input.IsInitStage[index])
            {
                input.IsInitStage[index] = false;
            }

            // WheelModelData may be null; when present it is told which rim index is being edited.
            if (handler.WheelModelData != null)
            {
                handler.WheelModelData.CurrentRimIndex = index;
            }

            // Mirrors the selected rim's id into the wheel's own input, converted to ulong.
            handler.Wheel.Input.Rim.SelectedRimId = (ulong)handler.Wheel.Input.Rim.IDs[index];

            // This first refresh happens before any gear data is read, so the selectors consulted
            // later (gear type, entity, binding type, positioning type) hold whatever these
            // refreshes load for the selected rim.
            RimMainGeometryDialog.UpdateData(handler);
            RimConnectionsDialog.UpdateData(handler);
            RimConnectionFacetDialog.UpdateData(handler);
            RimLeftFacetDialog.UpdateData(handler);
            RimRightFacetDialog.UpdateData(handler);

            // A binding that starts at this rim takes priority. Without one, the code falls back
            // to the gear operation id last stored for the rim at step 0, where zero means none.
            // In both cases the 'as' cast yields null when the object is not an ExternalOperation,
            // and a null result sends UpdateData to ResetMenu.
            var binding = handler.Input.Model.BindingMaster.GetBindingByItemData(
                Connector.Wheel.WheelEntity.Rim, id, BindingPosition.Start);

            if (binding != null)
            {
                gearExternalOperation = handler.Document.GetObjectById((ObjectId)binding.ObjectId) as ExternalOperation;
            }
            else if (handler.Wheel.Input.Rim.CurrentConnectedGearIds.Get(index, stepIndex) != 0)
            {
                gearExternalOperation = handler.Document.GetObjectById((ObjectId)handler.Wheel.Input.Rim.CurrentConnectedGearIds.Get(index, stepIndex)) as ExternalOperation;
            }

            // GetGearData and GetWormGearData set this to the gear's base coordinate system when
            // the rim is moved onto the gear. They read it later in the same call to place the
            // rim's reference point and leading axis. GetBevelGearData leaves it null.
            PointsLCS referenceLCS = null;

            // Picks the layout from the gear type currently selected in the connections dialog,
            // not from the type of the bound operation. Any value other than cylindrical, bevel or
            // worm goes to ResetMenu.
            void SetMenuInputsAccordingToConnectedGear()
            {
                switch (RimConnectionsDialog.TypeOfGearOnRimSelect.SelectedEnum)
                {
                    case TypeOfGearOnRim.Cylindrical:
                        SetMenuForCylindricalGear();
                        break;
                    case TypeOfGearOnRim.Bevel:
                        SetMenuForBevelGear();
                        break;
                    case TypeOfGearOnRim.Worm:
                        SetMenuForWormGear();
                        break;
                    default:
                        ResetMenu();
                        break;
                }
            }

            // Cylindrical layout: hides every cone and bevel positioning control. With a connected
            // gear, OffsetX is shown only for MoveGearToWheel, and the entity selector follows the
            // binding type and CheckSelectedEntity. Without a gear, OffsetX is shown.
            void SetMenuForCylindricalGear()
            {
                RimMainGeometryDialog.ConeAngle.IsVisible = false;
                RimMainGeometryDialog.InnerInsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.InnerOutsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.OuterInsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.OuterOutsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.CrownWidth.IsVisible = false;
                RimMainGeometryDialog.CrownOffset.IsVisible = false;
                RimMainGeometryDialog.PitchConeTopDistance.IsVisible = false;
                RimMainGeometryDialog.BevelGearPositioningTypeSelect.IsVisible = false;

                if (isGearConnectedToRim)
                {
                    if (RimConnectionsDialog.TypeOfBindingWithGearSelect.SelectedEnum == Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        RimMainGeometryDialog.OffsetXNumeric.IsVisible = true;
                    }
                    else
                    {
                        RimMainGeometryDialog.OffsetXNumeric.IsVisible = false;
                    }

                    RimMainGeometryDialog.InnerToothTipDiameterNumeric.IsVisible = false;
                    RimMainGeometryDialog.ToothFaceLengthNumeric.IsVisible = false;
                    // Tool gap and internal gear side appear only when the wheel entity is chosen
                    // and the stored pair is internal, that is, IsCylindricalGearExternal is false
                    // for this rim.
                    RimMainGeometryDialog.ToolGapNumeric.IsVisible = isValidIndex && RimConnectionsDialog.CylindricalGearEntitySelect.SelectedEnum == Connector.Wheel.CylindricalGearEntity.Wheel && !input.IsCylindricalGearExternal.Get(index, stepIndex);
                    RimMainGeometryDialog.InternalGearSideSelect.IsVisible = isValidIndex && RimConnectionsDialog.CylindricalGearEntitySelect.SelectedEnum == Connector.Wheel.CylindricalGearEntity.Wheel && !input.IsCylindricalGearExternal.Get(index, stepIndex);

                    // MoveGearToWheel locks the entity selector. Otherwise the selector is locked
                    // only when CheckSelectedEntity reports that the pair slot it inspects already
                    // belongs to another parent. For example, with entity 0, a GearParent proxy id
                    // of 17 and a SelfId of 42, the selector is locked; a proxy id of 0 or 42
                    // leaves it editable. A non-cylindrical operation also leaves it editable.
                    if (RimConnectionsDialog.TypeOfBindingWithGearSelect.SelectedEnum == Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        RimConnectionsDialog.CylindricalGearEntitySelect.IsEnabled = false;
                    }
                    else
                    {
                        RimConnectionsDialog.CylindricalGearEntitySelect.IsEnabled = true;
                        if (gearExternalOperation?.ConstObject is GearPair gearPair)
                        {
                            if (CheckSelectedEntity((int)input.CylindricalGearEntities.Get(index, stepIndex), gearPair, handler.Input.WheelOperationIds.SelfId))
                            {
                                RimConnectionsDialog.CylindricalGearEntitySelect.IsEnabled = false;
                            }
                            else
                            {
                                RimConnectionsDialog.CylindricalGearEntitySelect.IsEnabled = true;
                            }
                        }
                        else
                        {
                            RimConnectionsDialog.CylindricalGearEntitySelect.IsEnabled = true;
                        }
                    }
                }
                else
                {
                    RimMainGeometryDialog.OffsetXNumeric.IsVisible = true;
                }

                // Compound rims are not offered with a cylindrical gear. The stored flag for this
                // rim is forced to false, and the toggle is also unchecked and hidden; the bevel
                // and reset layouts do the same.
                input.IsCompoundRim.Set(index, stepIndex, false);
                RimMainGeometryDialog.IsCompoundToggle.IsChecked = false;
                RimMainGeometryDialog.IsCompoundToggle.IsVisible = false;
            }

            // Bevel layout: the cylindrical-only fields are hidden first. With a connected gear,
            // the diameters and cone fields stay hidden because the gear supplies them. Only the
            // positioning type is shown, plus the one field that type needs. Without a gear, the
            // layout depends on SimplifiedPreview.
            void SetMenuForBevelGear()
            {
                RimMainGeometryDialog.OffsetGearXNumeric.IsVisible = false;

                RimMainGeometryDialog.InnerToothTipDiameterNumeric.IsVisible = false;
                RimMainGeometryDialog.ToothFaceLengthNumeric.IsVisible = false;
                RimMainGeometryDialog.ToolGapNumeric.IsVisible = false;
                RimMainGeometryDialog.InternalGearSideSelect.IsVisible = false;
                RimMainGeometryDialog.InnerToothTipDiameterNumeric.IsVisible = false;
                RimMainGeometryDialog.ToothFaceLengthNumeric.IsVisible = false;
                RimMainGeometryDialog.ToolGapNumeric.IsVisible = false;
                RimMainGeometryDialog.InternalGearSideSelect.IsVisible = false;

                if (isGearConnectedToRim)
                {
                    if (RimConnectionsDialog.TypeOfBindingWithGearSelect.SelectedEnum == Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        RimMainGeometryDialog.OffsetXNumeric.IsVisible = true;
                    }
                    else
                    {
                        RimMainGeometryDialog.OffsetXNumeric.IsVisible = false;
                    }

                    RimMainGeometryDialog.OuterDiameterNumeric.IsVisible = false;
                    RimMainGeometryDialog.ConeAngle.IsVisible = false;
                    RimMainGeometryDialog.InnerInsideConeDiameter.IsVisible = false;
                    RimMainGeometryDialog.InnerOutsideConeDiameter.IsVisible = false;
                    RimMainGeometryDialog.OuterInsideConeDiameter.IsVisible = false;
                    RimMainGeometryDialog.OuterOutsideConeDiameter.IsVisible = false;
                    RimMainGeometryDialog.CrownWidth.IsVisible = false;
                    // The positioning type decides which of crown offset and pitch cone top
                    // distance is shown. CrownOffset shows only the first and PitchConeTop only
                    // the second; any other value shows neither.
                    RimMainGeometryDialog.BevelGearPositioningTypeSelect.IsVisible = isValidIndex;
                    RimMainGeometryDialog.CrownOffset.IsVisible = isValidIndex && (RimMainGeometryDialog.BevelGearPositioningTypeSelect.SelectedEnum == Connector.Wheel.BevelGearPositioningType.CrownOffset);
                    RimMainGeometryDialog.PitchConeTopDistance.IsVisible = isValidIndex && (RimMainGeometryDialog.BevelGearPositioningTypeSelect.SelectedEnum == Connector.Wheel.BevelGearPositioningType.PitchConeTop);

                    if (RimConnectionsDialog.TypeOfBindingWithGearSelect.SelectedEnum == Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        RimConnectionsDialog.BevelGearEntitySelect.IsEnabled = false;
                    }
                    else
                    {
                        RimConnectionsDialog.BevelGearEntitySelect.IsEnabled = true;
                        if (gearExternalOperation?.ConstObject is BevelGearPair bevelGearPair) 
                        {
                            if (CheckSelectedEntity((int)input.BevelGearEntities.Get(index, stepIndex), bevelGearPair, handler.Input.WheelOperationIds.SelfId))
                            {
                                RimConnectionsDialog.BevelGearEntitySelect.IsEnabled = false;
                            }
                            else
                            {
                                RimConnectionsDialog.BevelGearEntitySelect.IsEnabled = true;
                            }
                        }
                        else
                        {
                            RimConnectionsDialog.BevelGearEntitySelect.IsEnabled = true;
                        }
                    }
                }
                else
                {
                    // Full preview exposes the cone geometry for manual entry, except the outer
                    // outside cone diameter and the plain outer diameter. Simplified preview shows
                    // only OffsetX and the outer diameter and hides every cone field.
                    if (!input.SimplifiedPreview.Get(index, stepIndex))
                    {
                        RimMainGeometryDialog.OffsetXNumeric.IsVisible = true;
                        RimMainGeometryDialog.OuterDiameterNumeric.IsVisible = false;
                        RimMainGeometryDialog.ConeAngle.IsVisible = isValidIndex;
                        RimMainGeometryDialog.InnerInsideConeDiameter.IsVisible = isValidIndex;
                        RimMainGeometryDialog.InnerOutsideConeDiameter.IsVisible = isValidIndex;
                        RimMainGeometryDialog.OuterInsideConeDiameter.IsVisible = isValidIndex;
                        RimMainGeometryDialog.OuterOutsideConeDiameter.IsVisible = false;
                        RimMainGeometryDialog.CrownWidth.IsVisible = isValidIndex;
                        RimMainGeometryDialog.BevelGearPositioningTypeSelect.IsVisible = isValidIndex;
                        RimMainGeometryDialog.CrownOffset.IsVisible = isValidIndex && (RimMainGeometryDialog.BevelGearPositioningTypeSelect.SelectedEnum == Connector.Wheel.BevelGearPositioningType.CrownOffset);
                        RimMainGeometryDialog.PitchConeTopDistance.IsVisible = isValidIndex && (RimMainGeometryDialog.BevelGearPositioningTypeSelect.SelectedEnum == Connector.Wheel.BevelGearPositioningType.PitchConeTop);
                    }
                    else
                    {
                        RimMainGeometryDialog.OffsetXNumeric.IsVisible = isValidIndex;
                        RimMainGeometryDialog.OuterDiameterNumeric.IsVisible = isValidIndex;
                        RimMainGeometryDialog.ConeAngle.IsVisible = false;
                        RimMainGeometryDialog.InnerInsideConeDiameter.IsVisible = false;
                        RimMainGeometryDialog.InnerOutsideConeDiameter.IsVisible = false;
                        RimMainGeometryDialog.OuterInsideConeDiameter.IsVisible = false;
                        RimMainGeometryDialog.OuterOutsideConeDiameter.IsVisible = false;
                        RimMainGeometryDialog.CrownWidth.IsVisible = false;
                        RimMainGeometryDialog.CrownOffset.IsVisible = false;
                        RimMainGeometryDialog.PitchConeTopDistance.IsVisible = false;
                        RimMainGeometryDialog.BevelGearPositioningTypeSelect.IsVisible = false;
                    }
                }

                input.IsCompoundRim.Set(index, stepIndex, false);
                RimMainGeometryDialog.IsCompoundToggle.IsChecked = false;
                RimMainGeometryDialog.IsCompoundToggle.IsVisible = false;
            }

            // Worm layout: hides every cylindrical and bevel specific control, then applies the
            // same OffsetX and entity selector rules as the cylindrical layout.
            void SetMenuForWormGear()
            {
                RimMainGeometryDialog.ConeAngle.IsVisible = false;
                RimMainGeometryDialog.InnerInsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.InnerOutsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.OuterInsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.OuterOutsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.CrownWidth.IsVisible = false;
                RimMainGeometryDialog.CrownOffset.IsVisible = false;
                RimMainGeometryDialog.PitchConeTopDistance.IsVisible = false;
                RimMainGeometryDialog.BevelGearPositioningTypeSelect.IsVisible = false;
                RimMainGeometryDialog.InnerToothTipDiameterNumeric.IsVisible = false;
                RimMainGeometryDialog.ToothFaceLengthNumeric.IsVisible = false;
                RimMainGeometryDialog.ToolGapNumeric.IsVisible = false;
                RimMainGeometryDialog.InternalGearSideSelect.IsVisible = false;

                if (isGearConnectedToRim)
                {
                    if (RimConnectionsDialog.TypeOfBindingWithGearSelect.SelectedEnum == Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        RimMainGeometryDialog.OffsetXNumeric.IsVisible = true;
                    }
                    else
                    {
                        RimMainGeometryDialog.OffsetXNumeric.IsVisible = false;
                    }

                    if (RimConnectionsDialog.TypeOfBindingWithGearSelect.SelectedEnum == Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        RimConnectionsDialog.WormGearEntitySelect.IsEnabled = false;
                    }
                    else
                    {
                        RimConnectionsDialog.WormGearEntitySelect.IsEnabled = true;
                        if (gearExternalOperation?.ConstObject is WormGearPair wormGearPair)
                        {
                            // Here the entity number comes from the selector itself rather than
                            // from stored input. Worm maps to 0 and anything else to 1, the same
                            // mapping GetEntityIndex writes.
                            if (CheckSelectedEntity(RimConnectionsDialog.WormGearEntitySelect.SelectedEnum == Connector.Wheel.WormGearEntity.Worm ? 0 : 1, wormGearPair, handler.Input.WheelOperationIds.SelfId))
                            {
                                RimConnectionsDialog.WormGearEntitySelect.IsEnabled = false;
                            }
                            else 
                            {
                                RimConnectionsDialog.WormGearEntitySelect.IsEnabled = true;
                            }
                        }
                        else
                        {
                            RimConnectionsDialog.WormGearEntitySelect.IsEnabled = true;
                        }
                    }

                }
                else
                {
                    RimMainGeometryDialog.OffsetXNumeric.IsVisible = true;

                }

                // The compound toggle is offered only when the worm wheel entity is chosen. Unlike
                // the other layouts, this one does not clear IsCompoundRim, so a compound flag
                // already stored for the rim is kept.
                if (RimConnectionsDialog.WormGearEntitySelect.SelectedEnum == Connector.Wheel.WormGearEntity.Wheel)
                {
                    RimMainGeometryDialog.IsCompoundToggle.IsVisible = isValidIndex;
                }
                else
                {
                    RimMainGeometryDialog.IsCompoundToggle.IsVisible = false;
                }
            }

            // Layout for a rim with no usable gear. It restores editable length and outer
            // diameter, which the gear readers disable, and shows OffsetX and the outer diameter.
            // It hides the gear-driven and cone fields, clears the compound flag and re-enables
            // all three entity selectors.
            void ResetMenu()
            {
                RimMainGeometryDialog.LengthNumeric.IsEnabled = true;
                RimMainGeometryDialog.OuterDiameterNumeric.IsEnabled = true;

                RimMainGeometryDialog.InnerToothTipDiameterNumeric.IsVisible = false;
                RimMainGeometryDialog.ToothFaceLengthNumeric.IsVisible = false;
                RimMainGeometryDialog.ToolGapNumeric.IsVisible = false;
                RimMainGeometryDialog.InternalGearSideSelect.IsVisible = false;

                RimMainGeometryDialog.OffsetXNumeric.IsVisible = true;

                RimMainGeometryDialog.OffsetGearXNumeric.IsVisible = false;
                RimMainGeometryDialog.CrownOffset.IsVisible = false;
                RimMainGeometryDialog.OuterDiameterNumeric.IsVisible = true;

                RimMainGeometryDialog.ConeAngle.IsVisible = false;
                RimMainGeometryDialog.InnerInsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.InnerOutsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.OuterInsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.OuterOutsideConeDiameter.IsVisible = false;
                RimMainGeometryDialog.CrownWidth.IsVisible = false;
                RimMainGeometryDialog.PitchConeTopDistance.IsVisible = false;
                RimMainGeometryDialog.BevelGearPositioningTypeSelect.IsVisible = false;

                input.IsCompoundRim.Set(index, stepIndex, false);
                RimMainGeometryDialog.IsCompoundToggle.IsChecked = false;
                RimMainGeometryDialog.IsCompoundToggle.IsVisible = false;

                RimConnectionsDialog.CylindricalGearEntitySelect.IsEnabled = true;
                RimConnectionsDialog.BevelGearEntitySelect.IsEnabled = true;
                RimConnectionsDialog.WormGearEntitySelect.IsEnabled = true;
            }

            // Called only after a gear operation was resolved, so gearExternalOperation is
            // non-null here. When gear fragment objects are selected, TypeID picks the reader:
            // types 1, 4 and 5 lead to GetGearData, GetBevelGearData and GetWormGearData. Any
            // other value throws ArgumentOutOfRangeException, with the type id as the parameter
            // name. Without fragment objects, the manual-entry cone and offset controls are
            // re-enabled instead.
            void ManageConnectedGear()
            {
                if (RimConnectionsDialog.ConnectedGearMasterGroup.GearFragmentSelect.Objects.Count() != 0)
                {
                    RimMainGeometryDialog.OffsetXNumeric.IsVisible = false;
                    RimMainGeometryDialog.OffsetGearXNumeric.IsVisible = false;
                    RimConnectionsDialog.IsGearCrownReversed.IsVisible = false;

                    switch (gearExternalOperation.TypeID)
                    {
                        case 1:
                            GetGearData();
                            break;
                        case 4:
                            GetBevelGearData();
                            // After the bevel reader has run, this rim's stored diameter, cone and
                            // crown width parameters are passed to the matching numerics through
                            // UpdateData.
                            RimMainGeometryDialog.OuterDiameterNumeric.UpdateData(input.OuterDiameters.GetParameter(index), true);
                            RimMainGeometryDialog.InnerInsideConeDiameter.UpdateData(input.InnerInsideConeDiameters.GetParameter(index), true);
                            RimMainGeometryDialog.InnerOutsideConeDiameter.UpdateData(input.InnerOutsideConeDiameters.GetParameter(index), true);
                            RimMainGeometryDialog.OuterInsideConeDiameter.UpdateData(input.OuterInsideConeDiameters.GetParameter(index), true);
                            RimMainGeometryDialog.OuterOutsideConeDiameter.UpdateData(input.OuterOutsideConeDiameters.GetParameter(index), true);
                            RimMainGeometryDialog.CrownWidth.UpdateData(input.CrownWidths.GetParameter(index), true);
                            break;
                        case 5:
                            GetWormGearData();
                            // The worm reader sets length and outer diameter through the dialog,
                            // so both numerics are given their stored parameters afterwards.
                            RimMainGeometryDialog.LengthNumeric.UpdateData(input.Lengths.GetParameter(index), true);
                            RimMainGeometryDialog.OuterDiameterNumeric.UpdateData(input.OuterDiameters.GetParameter(index), true);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(gearExternalOperation.TypeID.ToString(), gearExternalOperation.TypeID, null);

                    }
                    // Runs after each supported reader, so OffsetX is refreshed from this rim's
                    // stored offset parameter once the reader has finished.
                    RimMainGeometryDialog.OffsetXNumeric.UpdateData(input.OffsetsX.GetParameter(index), true);
                    return;
                }

                
                RimMainGeometryDialog.OffsetXNumeric.IsVisible = isValidIndex;
                RimMainGeometryDialog.OffsetGearXNumeric.IsVisible = false;
                // With a gear operation but no fragment selected, the rim is marked as carrying an
                // external cylindrical gear. That keeps tool gap and internal side hidden in the
                // cylindrical layout.
                handler.Input.Rim.IsCylindricalGearExternal.Set(index, stepIndex, true);
                RimMainGeometryDialog.InnerInsideConeDiameter.IsEnabled = true;
                RimMainGeometryDialog.OuterInsideConeDiameter.IsEnabled = true;
                RimMainGeometryDialog.InnerOutsideConeDiameter.IsEnabled = true;
                RimMainGeometryDialog.OuterOutsideConeDiameter.IsEnabled = true;
                RimMainGeometryDialog.CrownWidth.IsEnabled = true;
                RimMainGeometryDialog.OffsetXNumeric.IsEnabled = true;
                RimMainGeometryDialog.OffsetXNumeric.IsVisible = true;
            }

            // Reads a cylindrical pair. It computes the pair's geometry, stores the operation id,
            // and copies one side of the pair into this rim. The wheel entity takes the pinion's
            // values (index 0, PinionDepth, Da1, Df1, pinion pitch diameter). The other entity
            // takes the gear's values (index 1, GearDepth, Da2, Df2); an internal gear fills the
            // inner tooth fields instead of length and outer diameter.
            void GetGearData()
            {
                var gearPair = gearExternalOperation.ConstObject as GearPair;

                // The external flag is stored first because the gear-side branch below reads it
                // back to choose between the outer and the inner tooth fields.
                handler.Input.Rim.IsCylindricalGearExternal.Set(index, stepIndex, gearPair.Parameters.Type == GeneralUtils.Type.External);

                // Geometry is computed with newly created CalculationOptions and
                // OffsetOptimisation objects.
                var gearData = TFlex.Gears.Cylindrical.Calculation.GeometryCalculation.Calculate(gearPair, new CalculationOptions(), new OffsetOptimisation());
                handler.Input.Rim.CurrentConnectedGearIds.Set(index, stepIndex, (ulong)gearExternalOperation.ObjectId);
                // A zero id stops the reader here, so the groove, diameter, chamfer and binding
                // values below are not written.
                if (handler.Input.Rim.CurrentConnectedGearIds.Get(index, stepIndex) == 0)
                {
                    return;
                }
                // The groove flag follows the pair's chevron setting, and the module is taken from
                // the estimated parameters of the computed geometry.
                handler.Input.Rim.HasGroove.Set(index, stepIndex, gearPair.Parameters.ChevronInput.HasChevron);
                handler.Input.Rim.CylindricalGearModule.Set(index, stepIndex, gearData.EstimatedParameters.Module);
                if (RimConnectionsDialog.CylindricalGearEntitySelect.SelectedEnum == Connector.Wheel.CylindricalGearEntity.Wheel)
                {
                    RimConnectionsDialog.ConnectedGearEntityIndex = 0;
                    handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 0);
                    // Length and outer diameter are now derived from the gear, so they are
                    // disabled; ResetMenu enables them again when the rim has no gear.
                    RimMainGeometryDialog.OuterDiameterNumeric.IsEnabled = false;
                    RimMainGeometryDialog.LengthNumeric.IsEnabled = false;
                    RimMainGeometryDialog.LengthNumeric.SetValue(gearPair.Parameters.PinionDepth);
                    RimMainGeometryDialog.OuterDiameterNumeric.SetValue(gearData.ExternalInternalDiameters.Da1);
                    handler.Input.Rim.ToothFootDiameter.Parameters.ElementAt(index).Set(gearData.ExternalInternalDiameters.Df1);
                    handler.Input.Rim.ToothPitchDiameter.Parameters.ElementAt(index).Set(gearData.Diameters.PinionPitchDiameter);

                    // Chamfer offsets are stored in the rim facets' sign convention: both left
                    // values and the second right value are negated, and the first right value
                    // keeps its sign. For example, left offsets 1.5 and 0.5 are stored as -1.5 and
                    // -0.5.
                    if (gearPair.Parameters.ChamferParameters.Enabled)
                    {
                        handler.Input.Rim.LeftFacetValue1.Parameters.ElementAt(index).Set(-gearData.GearsChamfers.Pinion.ChamferOffsetFirst);
                        handler.Input.Rim.LeftFacetValue2.Parameters.ElementAt(index).Set(-gearData.GearsChamfers.Pinion.ChamferOffsetSecond);
                        handler.Input.Rim.RightFacetValue1.Parameters.ElementAt(index).Set(gearData.GearsChamfers.PinionRight.ChamferOffsetFirst);
                        handler.Input.Rim.RightFacetValue2.Parameters.ElementAt(index).Set(-gearData.GearsChamfers.PinionRight.ChamferOffsetSecond);
                    }

                    // MoveWheelToGear ties the rim's start binding to the pinion base coordinate
                    // system and records that system's id. The id is stored under
                    // WheelCommand.IndexOfActiveEntity rather than under index. Any other binding
                    // type clears both and sets referenceLCS to null, which skips the placement
                    // block at the end of this reader.
                    if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        handler.Wheel.RimStartBindingArray.SetReference(gearPair.PinionBaseLSC.Value, index);
                        handler.Input.Rim.RelatedReferenceIds.Set(handler.WheelCommand.IndexOfActiveEntity, stepIndex, (ulong)gearPair.PinionBaseLSC.Value.ObjectId);
                        referenceLCS = gearPair.PinionBaseLSC.Value;
                    }
                    else
                    {
                        handler.Wheel.RimStartBindingArray.SetReference(null, index);
                        handler.Input.Rim.RelatedReferenceIds.Set(handler.WheelCommand.IndexOfActiveEntity, stepIndex, 0);
                        referenceLCS = null;
                    }

                    // Groove depth and diameter come from the pinion half of the chevron input,
                    // matching the pinion data used for this entity.
                    handler.Input.Rim.GrooveDepth.Parameters.ElementAt(index).Set(gearPair.Parameters.ChevronInput.Pinion.GrooveDepth);
                    handler.Input.Rim.GrooveDiameter.Parameters.ElementAt(index).Set(gearPair.Parameters.ChevronInput.Pinion.GrooveDiameter);
                    // Without positioning the gear is moved to the rim, so the rim itself needs no
                    // rotation. Otherwise the rim turns by the shaft angle difference plus the
                    // rotation computed for the 3D model.
                    if (handler.Input.Rim.GearPositioningTypes.Get(index, stepIndex) == Connector.Wheel.GearPositioningType.None)
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(0.0);
                    }
                    else
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(gearPair.Parameters.PinionDifferentAngleByTwoShafts +
                                                                                              gearData.GearModelDatas[0].gearData3D.RotationAngleForWheelAndShaft);
                    }

                    RimMainGeometryDialog.LengthNumeric.UpdateData(input.Lengths.GetParameter(index), true);
                    RimMainGeometryDialog.OuterDiameterNumeric.UpdateData(input.OuterDiameters.GetParameter(index), true);
                }
                else
                {
                    // Gear side of the pair; entity index 1 matches what GetEntityIndex writes for
                    // a non-wheel cylindrical choice.
                    RimConnectionsDialog.ConnectedGearEntityIndex = 1;
                    handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 1);
                    handler.Input.Rim.ToothFootDiameter.Parameters.ElementAt(index).Set(gearData.ExternalInternalDiameters.Df2);
                    handler.Input.Rim.ToothPitchDiameter.Parameters.ElementAt(index).Set(gearData.Diameters.GearPitchDiameter);

                    // An external gear drives length and outer diameter. An internal gear instead
                    // drives tooth face length and inner tooth tip diameter and also stores inner
                    // foot and pitch diameters; length and outer diameter keep their current
                    // enabled state.
                    if (handler.Input.Rim.IsCylindricalGearExternal.Get(index, stepIndex))
                    {
                        RimMainGeometryDialog.LengthNumeric.IsEnabled = false;
                        RimMainGeometryDialog.OuterDiameterNumeric.IsEnabled = false;
                        RimMainGeometryDialog.LengthNumeric.SetValue(gearPair.Parameters.GearDepth);
                        RimMainGeometryDialog.OuterDiameterNumeric.SetValue(gearData.ExternalInternalDiameters.Da2);
                        RimMainGeometryDialog.LengthNumeric.UpdateData(input.Lengths.GetParameter(index), true);
                        RimMainGeometryDialog.OuterDiameterNumeric.UpdateData(input.OuterDiameters.GetParameter(index), true);
                    }
                    else
                    {
                        RimMainGeometryDialog.ToothFaceLengthNumeric.IsEnabled = false;
                        RimMainGeometryDialog.InnerToothTipDiameterNumeric.IsEnabled = false;
                        RimMainGeometryDialog.ToothFaceLengthNumeric.SetValue(gearPair.Parameters.GearDepth);
                        RimMainGeometryDialog.InnerToothTipDiameterNumeric.SetValue(gearData.ExternalInternalDiameters.Da2);
                        handler.Input.Rim.InnerToothFootDiameters.Parameters.ElementAt(index).Set(gearData.ExternalInternalDiameters.Df2);
                        handler.Input.Rim.InnerToothPitchDiameters.Parameters.ElementAt(index).Set(gearData.Diameters.GearPitchDiameter);
                    }

                    if (gearPair.Parameters.ChamferParameters.Enabled)
                    {
                        handler.Input.Rim.LeftFacetValue1.Parameters.ElementAt(index).Set(-gearData.GearsChamfers.Gear.ChamferOffsetFirst);
                        handler.Input.Rim.LeftFacetValue2.Parameters.ElementAt(index).Set(-gearData.GearsChamfers.Gear.ChamferOffsetSecond);
                        handler.Input.Rim.RightFacetValue1.Parameters.ElementAt(index).Set(gearData.GearsChamfers.GearRight.ChamferOffsetFirst);
                        handler.Input.Rim.RightFacetValue2.Parameters.ElementAt(index).Set(-gearData.GearsChamfers.GearRight.ChamferOffsetSecond);
                    }

                    if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        handler.Wheel.RimStartBindingArray.SetReference(gearPair.GearBaseLSC.Value, index);
                        handler.Input.Rim.RelatedReferenceIds.Set(handler.WheelCommand.IndexOfActiveEntity, stepIndex, (ulong)gearPair.GearBaseLSC.Value.ObjectId);
                        referenceLCS = gearPair.GearBaseLSC.Value;
                    }
                    else
                    {
                        handler.Wheel.RimStartBindingArray.SetReference(null, index);
                        handler.Input.Rim.RelatedReferenceIds.Set(handler.WheelCommand.IndexOfActiveEntity, stepIndex, 0);
                        referenceLCS = null;
                    }

                    handler.Input.Rim.GrooveDepth.Parameters.ElementAt(index).Set(gearPair.Parameters.ChevronInput.Gear.GrooveDepth);
                    handler.Input.Rim.GrooveDiameter.Parameters.ElementAt(index).Set(gearPair.Parameters.ChevronInput.Gear.GrooveDiameter);
                    if (handler.Input.Rim.GearPositioningTypes.Get(index, stepIndex) == Connector.Wheel.GearPositioningType.None)
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(0.0);
                    }
                    else
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(gearPair.Parameters.GearDifferentAngleByTwoShafts +
                                                                                              gearData.GearModelDatas[1].gearData3D.RotationAngleForWheelAndShaft);
                    }
                }

                // OffsetX first shows the stored value. For MoveWheelToGear it is then overwritten
                // with zero, because the rim's position comes from the gear's coordinate system.
                RimMainGeometryDialog.OffsetXNumeric.SetValue(handler.Input.Rim.OffsetsX.GetParameter(index));

                if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                {
                    RimMainGeometryDialog.OffsetXNumeric.SetValue(0.0);
                }

                // Refreshes the start binding selector without raising selection events. It is
                // emptied inside SuppressEvents and then refilled with the binding stored for this
                // rim, if there is one.
                if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                {
                    using (RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
                {
                    RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();
                }

                if (handler.Wheel.RimStartBindingArray.GetValue(index) != null)
                {
                    RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.RimStartBindingArray.GetValue(index));
                }

                    if (referenceLCS != null)
                {
                    // Only the first rim, and only when no leading binding exists, sets the
                    // model's leading axis. It sets Y, with the direction taken from the reference
                    // system's Y axis.
                    if (index == 0 && !handler.Input.Model.BindingMaster.HasLeadingBinding())
                    {
                        RimMainGeometryDialog.EntityStartBindingGroup.LeadingAxisSelect.SelectedEnum = Connector.Wheel.LeadingAxis.Y;
                        handler.Input.Model.LeadingAxis = Connector.Wheel.LeadingAxis.Y;
                        handler.Input.Model.IsLeadingReferenceChanged = true;

                        handler.Input.Model.LeadingAxisDirectionX = referenceLCS.Geometry.DirectionY.X;
                        handler.Input.Model.LeadingAxisDirectionY = referenceLCS.Geometry.DirectionY.Y;
                        handler.Input.Model.LeadingAxisDirectionZ = referenceLCS.Geometry.DirectionY.Z;
                    }

                    // The reference origin is scaled by 1000 before it is stored, so an origin X
                    // of 0.125 is stored as 125.
                    handler.Input.Rim.ReferenceCenterPointX.Parameters.ElementAt(index).Set(referenceLCS.Geometry.Origin.X * 1000.0);
                    handler.Input.Rim.ReferenceCenterPointY.Parameters.ElementAt(index).Set(referenceLCS.Geometry.Origin.Y * 1000.0);
                    handler.Input.Rim.ReferenceCenterPointZ.Parameters.ElementAt(index).Set(referenceLCS.Geometry.Origin.Z * 1000.0);

                    handler.Input.Model.IsLeadingReferenceChanged = true;
                    }
                }
            }

            // Reads a bevel pair. It disables the cone fields it will compute, recalculates the
            // pair, and picks the pinion or wheel side for chamfers, binding reference and
            // rotation. It then runs ConvertGearData to derive cone diameters and offsets from the
            // pitch and face cones. Length stays enabled because ConvertGearData takes it as an
            // input.
            void GetBevelGearData()
            {
                RimMainGeometryDialog.InnerInsideConeDiameter.IsEnabled = false;
                RimMainGeometryDialog.OuterInsideConeDiameter.IsEnabled = false;
                RimMainGeometryDialog.InnerOutsideConeDiameter.IsEnabled = false;
                RimMainGeometryDialog.OuterOutsideConeDiameter.IsEnabled = false;
                RimMainGeometryDialog.CrownWidth.IsEnabled = false;
                RimMainGeometryDialog.ConeAngle.IsEnabled = false;
                RimMainGeometryDialog.LengthNumeric.IsEnabled = true;

                // Before the bevel data is read, MoveWheelToGear resets the leading axis selector
                // to Z when no leading binding exists and refills the start binding selector. The
                // selector is refilled again at the end, after the new reference has been stored.
                if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                {
                    if (!handler.Input.Model.BindingMaster.HasLeadingBinding())
                    {
                        RimMainGeometryDialog.EntityStartBindingGroup.LeadingAxisSelect.SelectedEnum = Connector.Wheel.LeadingAxis.Z;
                        using (RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
                        {
                            RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();
                        }
                    }

                    if (handler.Wheel.RimStartBindingArray.GetValue(index) != null)
                    {
                        RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.RimStartBindingArray.GetValue(index));
                    }
                }

                var bevelGearPair = gearExternalOperation.ConstObject as BevelGearPair;
                // The bevel pair is recalculated with BevelCalcOptions.None and both flags set to
                // true; all values below are read from ComputedBevelData afterwards.
                var calculatedBevelGearData = new CalculatedBevelGearData(bevelGearPair, handler.Document);
                calculatedBevelGearData.Recalculate(BevelCalcOptions.None, true, true);
                // The operation id is recorded for this rim and its groove flag is cleared, since
                // the bevel reader stores no groove data.
                handler.Input.Rim.CurrentConnectedGearIds.Set(index, stepIndex, (ulong)gearExternalOperation.ObjectId);
                handler.Input.Rim.HasGroove.Set(index, stepIndex, false);
                BevelShaftAndWheelConnectionParameters shaftAndWheelConnectionParameters;
                // The wheel entity takes the pinion's data, as in the cylindrical reader. Chamfer
                // offsets are stored as absolute values, so an offset of -0.8 becomes 0.8.
                if (RimConnectionsDialog.BevelGearEntitySelect.SelectedEnum == Connector.Wheel.BevelGearEntity.Wheel)
                {
                    if (bevelGearPair.Parameters.PositioningInput.ChamferParameters.Enabled)
                    {
                        handler.Input.Rim.LeftFacetValue1.Parameters.ElementAt(index).Set(Math.Abs(calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer.InnerChamferOffset1.Pinion));
                        handler.Input.Rim.LeftFacetValue2.Parameters.ElementAt(index).Set(Math.Abs(calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer.InnerChamferOffset2.Pinion));
                        handler.Input.Rim.RightFacetValue1.Parameters.ElementAt(index).Set(Math.Abs(calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer.OuterChamferOffset1.Pinion));
                        handler.Input.Rim.RightFacetValue2.Parameters.ElementAt(index).Set(Math.Abs(calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer.OuterChamferOffset2.Pinion));
                    }

                    shaftAndWheelConnectionParameters = calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Pinion.ShaftAndWheelConnection;
                    if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        // The binding reference here is the pitch cone tip of the chosen side, not
                        // a base coordinate system. referenceLCS is not assigned, so this reader
                        // writes no reference center point.
                        handler.Wheel.RimStartBindingArray.SetReference(bevelGearPair.PinionPitchConeTipLSC.Value, index);
                        handler.Input.Rim.RelatedReferenceIds.Set(handler.WheelCommand.IndexOfActiveEntity, stepIndex, (ulong)bevelGearPair.PinionPitchConeTipLSC.Value.ObjectId);
                    }

                    if (handler.Input.Rim.GearPositioningTypes.Get(index, stepIndex) == Connector.Wheel.GearPositioningType.None)
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(0.0);
                    }
                    else
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(bevelGearPair.Parameters.PinionZRotationInAssembly);
                    }
                }
                else
                {
                    if (bevelGearPair.Parameters.PositioningInput.ChamferParameters.Enabled)
                    {
                        handler.Input.Rim.LeftFacetValue1.Parameters.ElementAt(index).Set(Math.Abs(calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer.InnerChamferOffset1.Wheel));
                        handler.Input.Rim.LeftFacetValue2.Parameters.ElementAt(index).Set(Math.Abs(calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer.InnerChamferOffset2.Wheel));
                        handler.Input.Rim.RightFacetValue1.Parameters.ElementAt(index).Set(Math.Abs(calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer.OuterChamferOffset1.Wheel));
                        handler.Input.Rim.RightFacetValue2.Parameters.ElementAt(index).Set(Math.Abs(calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer.OuterChamferOffset2.Wheel));
                    }

                    shaftAndWheelConnectionParameters = calculatedBevelGearData.ComputedBevelData.BevelGearData.BevelOutParameters.Wheel.ShaftAndWheelConnection;
                    if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        handler.Wheel.RimStartBindingArray.SetReference(bevelGearPair.WheelPitchConeTipLSC.Value, index);
                        handler.Input.Rim.RelatedReferenceIds.Set(handler.WheelCommand.IndexOfActiveEntity, stepIndex, (ulong)bevelGearPair.WheelPitchConeTipLSC.Value.ObjectId);
                    }

                    if (handler.Input.Rim.GearPositioningTypes.Get(index, stepIndex) == Connector.Wheel.GearPositioningType.None)
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(0.0);
                    }
                    else
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(bevelGearPair.Parameters.WheelZRotationInAssembly);
                    }
                }

                // Stores the pitch cone height, measured as the distance from the cone tip point
                // to the base cone center point.
                handler.Input.Rim.DistanceFromTipToBottom.Parameters[index].Set(
                    shaftAndWheelConnectionParameters.PithcConeParam.TipConePoint.Distance(
                        shaftAndWheelConnectionParameters.PithcConeParam.BaseConeCenterPoint));

                // The conversion input mixes gear data (pitch and face cones) with the current
                // dialog values for length, crown offset, pitch cone top distance and positioning
                // type. The derived diameters therefore follow what the user has entered for those
                // fields.
                BevelGeometryHandlerInput bevelInput = new BevelGeometryHandlerInput()
                {
                    PitchConeParam = shaftAndWheelConnectionParameters.PithcConeParam,
                    FaceConeParam = shaftAndWheelConnectionParameters.FaceConeParam,
                    Length = RimMainGeometryDialog.LengthNumeric.Value,
                    CrownOffset = RimMainGeometryDialog.CrownOffset.Value,
                    PitchConeTopDistance = RimMainGeometryDialog.PitchConeTopDistance.Value,
                    TypeOfBindingWithGear = handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex),
                    RecalculateOffset = true,
                    BevelGearPositioningType = RimMainGeometryDialog.BevelGearPositioningTypeSelect.SelectedEnum
                };

                ConvertGearData(bevelInput, handler);

                // Gear crown offset on the rim: the negated Z of the inner tooth surface point,
                // plus crown offset, plus length. For Z 12, crown offset 3 and length 40 it is -12
                // + 3 + 40 = 31. It reads the dialog after ConvertGearData has written the crown
                // offset back.
                handler.Input.Rim.GearCrownOffset.Parameters.ElementAt(index).Set(-shaftAndWheelConnectionParameters.FaceConeParam.InnerToothSurfacePointByY.Z + RimMainGeometryDialog.CrownOffset.Value + RimMainGeometryDialog.LengthNumeric.Value);

                // For MoveWheelToGear, the leading axis becomes Z unless a leading binding exists.
                // The start binding selector is refilled with the reference just stored, and the
                // leading reference is marked as changed.
                if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                {
                    if (!handler.Input.Model.BindingMaster.HasLeadingBinding())
                    {
                        RimMainGeometryDialog.EntityStartBindingGroup.LeadingAxisSelect.SelectedEnum = Connector.Wheel.LeadingAxis.Z;
                        handler.Input.Model.LeadingAxis = Connector.Wheel.LeadingAxis.Z;
                    }
                    using (RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
                    {
                        RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();
                    }

                    if (handler.Wheel.RimStartBindingArray.GetValue(index) != null)
                    {
                        RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.RimStartBindingArray.GetValue(index));
                    }

                    handler.Input.Model.IsLeadingReferenceChanged = true;
                }
            }

            // Reads a worm pair. Length and outer diameter become gear-driven, the pair is
            // recalculated at the intermediate level, and either the worm side (index 0) or the
            // wheel side (index 1) is copied into the rim. The worm side also separates
            // cylindrical from globoid worms, each storing its own diameters. Binding reference,
            // leading axis and rotation are set per side, and the start binding and reference
            // point are placed at the end.
            void GetWormGearData()
            {
                RimMainGeometryDialog.LengthNumeric.IsEnabled = false;
                RimMainGeometryDialog.OuterDiameterNumeric.IsEnabled = false;
                var wormGearPair = gearExternalOperation.ConstObject as WormGearPair;
                // The worm calculation is built with null as its second argument, where the bevel
                // reader passes handler.Document.
                var calculatedBevelGearData = new CalculatedWormGearData(wormGearPair, null);
                var wormData = calculatedBevelGearData.Recalculate(WormCalculationOptions.Intermediate, false);
                handler.Input.Rim.CurrentConnectedGearIds.Set(index, stepIndex, (ulong)gearExternalOperation.ObjectId);
                // Standard geometrical parameters from the recalculation; the worm-side branches
                // below read their diameters and face width from here.
                TFlex.Gears.Worm.Calculation.GeometricalParameters wormGearCalculatedDataParameters = wormData.WormGearData.WormStandardGeometricalParameters;
                handler.Input.Rim.HasGroove.Set(index, stepIndex, false);
                if (RimConnectionsDialog.WormGearEntitySelect.SelectedEnum == Connector.Wheel.WormGearEntity.Worm)
                {
                    handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 0);
                    handler.Input.Rim.IsWormGearGloboid.Set(index, stepIndex, wormGearCalculatedDataParameters.CylOrGloboid == TFlex.Gears.Worm.WormType.Globoid);
                    // Cylindrical worm: length is the worm depth and outer diameter the worm tip
                    // diameter. For MoveWheelToGear the rim is centred on the worm with an offset
                    // of minus half the depth, so a depth of 60 gives -30.
                    if (wormGearCalculatedDataParameters.CylOrGloboid == TFlex.Gears.Worm.WormType.Cylindrical)
                    {
                        RimMainGeometryDialog.LengthNumeric.SetValue(wormGearPair.Input.MainParamsInput.WormDepth);
                        RimMainGeometryDialog.OuterDiameterNumeric.SetValue(wormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da.Worm);
                        handler.Input.Rim.WormWheelFootDiameters.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.RootDiameter_df.Worm);
                        handler.Input.Rim.WormWheelPitchDiameters.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.PitchDiameter_dw.Worm);
                        if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                        {
                            RimMainGeometryDialog.OffsetXNumeric.SetValue(-wormGearPair.Input.MainParamsInput.WormDepth / 2);
                        }
                    }
                    else
                    {
                        // Globoid worm: length is face width b1 and outer diameter the maximum
                        // root diameter. The throat radius and the tip, pitch and foot diameters
                        // go into the globoid-specific parameters, and the centring offset is
                        // minus half of b1.
                        RimMainGeometryDialog.LengthNumeric.SetValue(wormGearCalculatedDataParameters.FaceWidth.WormFaceWidth_b1.Value);
                        RimMainGeometryDialog.OuterDiameterNumeric.SetValue(wormGearCalculatedDataParameters.DiameterAndRadius.GloboidMaxWormRootDiameter_dfa1);
                        handler.Input.Rim.GloboidWormWidths.Parameters.ElementAt(index).Set(wormGearCalculatedDataParameters.FaceWidth.WormFaceWidth_b1.Value);
                        handler.Input.Rim.GloboidWormMaxRootDiameters.Parameters.ElementAt(index).Set(wormGearCalculatedDataParameters.DiameterAndRadius.GloboidMaxWormRootDiameter_dfa1);
                        handler.Input.Rim.GloboidWormThroatFormRadiuses.Parameters.ElementAt(index).Set(wormGearCalculatedDataParameters.DiameterAndRadius.GloboidTipWormRadius_RFa1_rg1);
                        handler.Input.Rim.GloboidWormTipDiameters.Parameters.ElementAt(index).Set(wormGearCalculatedDataParameters.DiameterAndRadius.TipDiameter_da.Worm);
                        handler.Input.Rim.GloboidWormPitchDiameters.Parameters.ElementAt(index).Set(wormGearCalculatedDataParameters.DiameterAndRadius.PitchDiameter_dw.Worm);
                        handler.Input.Rim.GloboidWormFootDiameters.Parameters.ElementAt(index).Set(wormGearCalculatedDataParameters.DiameterAndRadius.RootDiameter_df.Worm);
                        if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                        {
                            RimMainGeometryDialog.OffsetXNumeric.SetValue(-wormGearCalculatedDataParameters.FaceWidth.WormFaceWidth_b1.Value / 2);
                        }
                    }

                    // Worm chamfer offsets are copied with their signs unchanged, unlike the
                    // negated cylindrical values and the absolute bevel values.
                    if (wormGearPair.Input.CorrectionInput.ChamferParameters.Enabled)
                    {
                        handler.Input.Rim.LeftFacetValue1.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.FaceWidth.WormChamfer.LeftChamfer.Offset1);
                        handler.Input.Rim.LeftFacetValue2.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.FaceWidth.WormChamfer.LeftChamfer.Offset2);
                        handler.Input.Rim.RightFacetValue1.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.FaceWidth.WormChamfer.RightChamfer.Offset1);
                        handler.Input.Rim.RightFacetValue2.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.FaceWidth.WormChamfer.RightChamfer.Offset2);
                    }

                    if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        handler.Wheel.RimStartBindingArray.SetReference(wormGearPair.WormBaseLSC.Value, index);
                        handler.Input.Rim.RelatedReferenceIds.Set(handler.WheelCommand.IndexOfActiveEntity, stepIndex, (ulong)wormGearPair.WormBaseLSC.Value.ObjectId);
                        referenceLCS = wormGearPair.WormBaseLSC.Value;
                    }
                    else
                    {
                        referenceLCS = null;
                    }

                    // For MoveWheelToGear the worm side sets X as the leading axis directly, with
                    // no HasLeadingBinding test at this point.
                    if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        RimMainGeometryDialog.EntityStartBindingGroup.LeadingAxisSelect.SelectedEnum = Connector.Wheel.LeadingAxis.X;
                        handler.Input.Model.LeadingAxis = Connector.Wheel.LeadingAxis.X;
                    }

                    if (handler.Input.Rim.GearPositioningTypes.Get(index, stepIndex) == Connector.Wheel.GearPositioningType.None)
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(0.0);
                    }
                    else
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(wormGearPair.Input.WormXRotationInAssembly);
                    }
                }
                else
                {
                    // Worm wheel side: length is the wheel depth and outer diameter de2, and the
                    // tip, pitch and foot diameters and throat radius are stored for the wheel.
                    // For MoveWheelToGear, Y becomes the leading axis and the offset is minus half
                    // the wheel depth.
                    handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 1);
                    RimMainGeometryDialog.LengthNumeric.SetValue(wormGearPair.Input.MainParamsInput.WheelDepth);
                    RimMainGeometryDialog.OuterDiameterNumeric.SetValue(wormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value);
                    handler.Input.Rim.ToothFootDiameter.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.RootDiameter_df.Wheel);

                    if (wormGearPair.Input.CorrectionInput.ChamferParameters.Enabled)
                    {
                        handler.Input.Rim.LeftFacetValue1.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.FaceWidth.WheelChamfer.LeftChamfer.Offset1);
                        handler.Input.Rim.LeftFacetValue2.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.FaceWidth.WheelChamfer.LeftChamfer.Offset2);
                        handler.Input.Rim.RightFacetValue1.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.FaceWidth.WheelChamfer.RightChamfer.Offset1);
                        handler.Input.Rim.RightFacetValue2.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.FaceWidth.WheelChamfer.RightChamfer.Offset2);
                    }

                    handler.Input.Rim.WormWheelTipDiameters.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da.Wheel);
                    handler.Input.Rim.WormWheelPitchDiameters.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.PitchDiameter_dw.Wheel);
                    handler.Input.Rim.WormWheelFootDiameters.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.RootDiameter_df.Wheel);
                    handler.Input.Rim.WormWheelTroatFormRadiuses.Parameters.ElementAt(index).Set(wormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.Value);
                    if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        handler.Wheel.RimStartBindingArray.SetReference(wormGearPair.WheelBaseLSC.Value, index);
                        handler.Input.Rim.RelatedReferenceIds.Set(handler.WheelCommand.IndexOfActiveEntity, stepIndex, (ulong)wormGearPair.WheelBaseLSC.Value.ObjectId);
                        referenceLCS = wormGearPair.WheelBaseLSC.Value;

                        RimMainGeometryDialog.EntityStartBindingGroup.LeadingAxisSelect.SelectedEnum = Connector.Wheel.LeadingAxis.Y;
                        handler.Input.Model.LeadingAxis = Connector.Wheel.LeadingAxis.Y;
                    }
                    else
                    {
                        referenceLCS = null;
                    }

                    if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        RimMainGeometryDialog.OffsetXNumeric.SetValue(-wormGearPair.Input.MainParamsInput.WheelDepth / 2);
                    }

                    if (handler.Input.Rim.GearPositioningTypes.Get(index, stepIndex) == Connector.Wheel.GearPositioningType.None)
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(0.0);
                    }
                    else
                    {
                        handler.Input.Rim.PositioningRotation.Parameters.ElementAt(index).Set(wormGearPair.Input.WheelYRotationInAssembly);
                    }
                }

                // Final placement for MoveWheelToGear. referenceLCS was assigned in whichever side
                // ran, because both sides assign it under this same binding type. The leading
                // direction follows the reference system's Z axis for the worm and its Y axis for
                // the wheel, and is written only when there is no leading binding. The reference
                // origin is stored in either case, scaled by 1000.
                if (handler.Input.Rim.TypeOfBindingWithGears.Get(index, stepIndex) == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
                {
                    using (RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
                    {
                        RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();
                    }

                    if (handler.Wheel.RimStartBindingArray.GetValue(index) != null)
                    {
                        RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.RimStartBindingArray.GetValue(index));
                    }

                    if (!handler.Input.Model.BindingMaster.HasLeadingBinding())
                    {
                        handler.Input.Model.IsLeadingReferenceChanged = true;
                        if (RimConnectionsDialog.WormGearEntitySelect.SelectedEnum == Connector.Wheel.WormGearEntity.Worm)
                        {
                            handler.Input.Model.LeadingAxisDirectionX = referenceLCS.Geometry.DirectionZ.X;
                            handler.Input.Model.LeadingAxisDirectionY = referenceLCS.Geometry.DirectionZ.Y;
                            handler.Input.Model.LeadingAxisDirectionZ = referenceLCS.Geometry.DirectionZ.Z;
                        }
                        else
                        {
                            handler.Input.Model.LeadingAxisDirectionX = referenceLCS.Geometry.DirectionY.X;
                            handler.Input.Model.LeadingAxisDirectionY = referenceLCS.Geometry.DirectionY.Y;
                            handler.Input.Model.LeadingAxisDirectionZ = referenceLCS.Geometry.DirectionY.Z;
                        }
                    }

                    handler.Input.Rim.ReferenceCenterPointX.Parameters.ElementAt(index).Set(referenceLCS.Geometry.Origin.X * 1000.0);
                    handler.Input.Rim.ReferenceCenterPointY.Parameters.ElementAt(index).Set(referenceLCS.Geometry.Origin.Y * 1000.0);
                    handler.Input.Rim.ReferenceCenterPointZ.Parameters.ElementAt(index).Set(referenceLCS.Geometry.Origin.Z * 1000.0);
                    handler.Input.Model.IsLeadingReferenceChanged = true;
                }
            }

            // Lets only one rim own the positioning rotation. The first rim whose positioning type
            // at step 0 is RotatePart becomes the leader, and its rotation value is copied to the
            // model; with no such rim, index -1 and value 0 remain. The selector stays editable
            // only with no leader or when the leader is this rim. For example, if rim 1 of rims 0
            // to 2 uses RotatePart, editing rim 2 locks the selector.
            void ManageBlockingCrownRotation()
            {
                handler.Input.Model.LeadingPositioningRotationIndex = -1;
                handler.Input.Model.LeadingPositioningRotationValue = 0.0;
                for (int i = 0; i < input.Count; i++)
                {
                    // The loop stops at the first match, so when several rims use RotatePart, the
                    // lowest index leads.
                    if (input.GearPositioningTypes.Get(i, stepIndex) == Connector.Wheel.GearPositioningType.RotatePart)
                    {
                        handler.Input.Model.LeadingPositioningRotationIndex = i;
                        handler.Input.Model.LeadingPositioningRotationValue = handler.Input.Rim.PositioningRotation.Parameters.ElementAt(i).Value; 
                        break;
                    }
                }
                RimConnectionsDialog.GearPositioningTypeSelect.IsEnabled = handler.Input.Model.LeadingPositioningRotationIndex == -1 ||
                                                                                 handler.Input.Model.LeadingPositioningRotationIndex == index;
            }

            // Derives this rim's entity index from the connections selectors. The cylindrical
            // wheel, bevel wheel and worm get 0, the other member of each pair gets 1, and no
            // matching gear type also gets 0. It runs last, so it also covers bevel and
            // unconnected rims, which the readers do not index.
            void GetEntityIndex()
            {
                if (RimConnectionsDialog.TypeOfGearOnRimSelect.SelectedEnum == Connector.Wheel.TypeOfGearOnRim.Cylindrical)
                {
                    if (RimConnectionsDialog.CylindricalGearEntitySelect.SelectedEnum == Connector.Wheel.CylindricalGearEntity.Wheel)
                    {
                        handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 0);
                        return;
                    }
                    handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 1);
                    return;
                }
                else if (RimConnectionsDialog.TypeOfGearOnRimSelect.SelectedEnum == Connector.Wheel.TypeOfGearOnRim.Bevel)
                {
                    if (RimConnectionsDialog.BevelGearEntitySelect.SelectedEnum == Connector.Wheel.BevelGearEntity.Wheel)
                    {
                        handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 0);
                        return;
                    }
                    handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 1);
                    return;
                }
                else if (RimConnectionsDialog.TypeOfGearOnRimSelect.SelectedEnum == Connector.Wheel.TypeOfGearOnRim.Worm)
                {
                    if (RimConnectionsDialog.WormGearEntitySelect.SelectedEnum == Connector.Wheel.WormGearEntity.Worm)
                    {
                        handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 0);
                        return;
                    }
                    handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 1);
                    return;
                }
                handler.Input.Rim.EntityIndexes.Set(index, stepIndex, 0);
            }

            // HasBinding is set to true only in this branch. A rim without a resolved gear keeps
            // its previous HasBinding value and gets the reset layout.
            if (gearExternalOperation != null)
            {
                isGearConnectedToRim = true;
                ManageConnectedGear();
                handler.Input.Rim.HasBinding.Set(index, stepIndex, true);
            }
            else 
            { 
                ResetMenu();
            }

            // The connections tab is usable only for rims already created. If it is the open tab
            // when it becomes disabled, the view switches to the first tab, the main geometry tab
            // added first in the constructor.
            RimConnectionsDialog.Parent.IsEnabled = handler.Wheel.Input.Rim.IsCreated.ElementAt(index);

            if (TabControl.SelectedTab.Tag.Equals(CommonData.ConnectionTabTag) && !RimConnectionsDialog.Parent.IsEnabled)
            {
                TabControl.SelectedTab = TabControl.Tabs.ElementAt(0);
            }

            // Second refresh, after the gear readers have written their parameters, so the two
            // sub-dialogs see the new values. The layout, rotation lock and entity index are
            // computed after it and are the last changes made in this call.
            RimConnectionsDialog.UpdateData(handler);
            RimMainGeometryDialog.UpdateData(handler);
            SetMenuInputsAccordingToConnectedGear();
            ManageBlockingCrownRotation();
            GetEntityIndex();
        }

        /// <summary>
        /// Runs the bevel geometry calculation on the given input and writes its cone diameters,
        /// crown width and cone tip angle into the main geometry dialog. Pitch cone top distance
        /// and crown offset are echoed from the input, not taken from the output. OffsetX is
        /// updated only for MoveWheelToGear. The leading offset is stored only for MoveGearToWheel,
        /// at the handler's currently selected rim rather than at an index passed in.
        /// </summary>
        public void ConvertGearData(BevelGeometryHandlerInput bevelInput, WheelDialogHandler handler) 
        {
            BevelGeometryHandler bevelGemetryHandler = new BevelGeometryHandler(bevelInput);
            bevelGemetryHandler.CalculateOutput();
            BevelGeometryHandlerOutput output = bevelGemetryHandler.Output;

            RimMainGeometryDialog.InnerOutsideConeDiameter.SetValue(output.InnerOutsideConeDiameter);
            RimMainGeometryDialog.OuterOutsideConeDiameter.SetValue(output.OuterOutsideConeDiameter);
            RimMainGeometryDialog.CrownWidth.SetValue(output.CrownWidth);
            RimMainGeometryDialog.InnerInsideConeDiameter.SetValue(output.InnerInsideConeDiameter);
            RimMainGeometryDialog.OuterInsideConeDiameter.SetValue(output.OuterInsideConeDiameter);
            RimMainGeometryDialog.PitchConeTopDistance.SetValue(bevelInput.PitchConeTopDistance);
            RimMainGeometryDialog.CrownOffset.SetValue(bevelInput.CrownOffset);

            if (bevelInput.TypeOfBindingWithGear == Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear)
            {
                RimMainGeometryDialog.OffsetXNumeric.SetValue(output.OffsetX);
            }

            RimMainGeometryDialog.ConeAngle.SetValue(output.ConeTipAngle);
            if (bevelInput.TypeOfBindingWithGear == Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel)
            {
                handler.Input.Rim.LeadingOffsetX.Parameters.ElementAt(handler.SelectionData.Rim.SelectedElementIndex).Set(output.LeadingOffsetX);
            }
        }

        /// <summary>
        /// Reports whether the pair slot being checked is already bound to another parent: entity 0
        /// inspects GearParent, and any other value inspects PinionParent. The result is true only
        /// for a nonzero proxy id that differs from selfId; for selfId 42, ids 0 and 42 give false
        /// and 17 gives true. Callers lock the entity selector when it returns true.
        /// </summary>
        internal static bool CheckSelectedEntity(int currentEntity, GearPair gearPair, ulong selfId)
        {
            var bindingParam = gearPair.Parameters.OnPluginBindingParam;
            if (currentEntity == 0)
            {
                return bindingParam.GearParent.ParentProxyId != 0 && bindingParam.GearParent.ParentProxyId != selfId;
            }

            return bindingParam.PinionParent.ParentProxyId != 0 && bindingParam.PinionParent.ParentProxyId != selfId;
        }

        /// <summary>
        /// Bevel overload with the same rule; the binding parameters are read from the pair's
        /// Parameters.
        /// </summary>
        internal static bool CheckSelectedEntity(int currentEntity, BevelGearPair bevelGearPair, ulong selfId)
        {
            var bindingParam = bevelGearPair.Parameters.OnPluginBindingParam;
            if (currentEntity == 0)
            {
                return bindingParam.GearParent.ParentProxyId != 0 && bindingParam.GearParent.ParentProxyId != selfId;
            }

            return bindingParam.PinionParent.ParentProxyId != 0 && bindingParam.PinionParent.ParentProxyId != selfId;
        }

        /// <summary>
        /// Worm overload with the same rule; its binding parameters come from the pair's Input
        /// rather than from Parameters.
        /// </summary>
        internal static bool CheckSelectedEntity(int currentEntity, WormGearPair wormGearPair, ulong selfId)
        {
            var bindingParam = wormGearPair.Input.OnPluginBindingParam;
            if (currentEntity == 0)
            {
                return bindingParam.GearParent.ParentProxyId != 0 && bindingParam.GearParent.ParentProxyId != selfId;
            }

            return bindingParam.PinionParent.ParentProxyId != 0 && bindingParam.PinionParent.ParentProxyId != selfId;
        }
    }
}
