/*
 * Validates the wheel plugin's input and builds the WheelTypeModelData that drives the wheel model
 * and its 2D preview. CalculationWheelTypeModelData creates a fresh model data object with an
 * empty message list. It then fills it step by step, beginning with assembly-wide settings and the
 * leading binding reference point. The check methods read the shared _input and append messages to
 * that same ErrorMessagesContainer; CheckForValidInputData refuses to continue when any message
 * carries LockCalculation. The preview helpers test hub, rim, disk and spoke profiles for
 * overlaps, then copy them shifted so the leftmost point lands at X = 0, either into
 * _input.PreviewGraphics or into a new PreviewGraphics2DInput.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Interface.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    internal partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Tests the groups in the fixed order hubs, rims, disks, spokes and returns false at the
        /// first group that fails, so the groups after it are not tested and their placement flags
        /// are left as they were.
        /// </summary>
        private bool Check2DGraphics(WheelTypeModelData typeModelData)
        {
            if (!Check2DElements(typeModelData.Preview2DHubs))
            {
                return false;
            }
            if (!Check2DElements(typeModelData.Preview2DRims))
            {
                return false;
            }
            if (!Check2DElements(typeModelData.Preview2DDisks))
            {
                return false;
            }
            if (!Check2DElements(typeModelData.Preview2DSpokes))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overlap test within one group of preview entities, based on
        /// Preview2DEntity.IsIntersectedWith; it only ever clears IsPlacedCorrectly and never sets
        /// it back to true.
        /// </summary>
        private bool Check2DElements(List<Preview2DEntity> entities)
        {
            // Works on a queue copy, so dequeuing does not shrink the caller's list.
            Queue<Preview2DEntity> queueOfElements = new Queue<Preview2DEntity>();
            for (int i = 0; i < entities.Count; i++)
            {
                queueOfElements.Enqueue(entities.ElementAt(i));
            }

            // An empty group passes; a group of one also passes, because the while loop below
            // never runs once its only element is dequeued.
            if (queueOfElements.Count == 0)
            {
                return true;
            }

            Preview2DEntity currentToCheck = queueOfElements.Dequeue();

            while (queueOfElements.Count > 0)
            {
                for (int i = 0; i < queueOfElements.Count; i++)
                {
                    if (currentToCheck.IsIntersectedWith(queueOfElements.Peek()))
                    {
                        // The entity that is flagged is the one being checked, not the one it hit,
                        // and the method stops at this first intersection.
                        currentToCheck.IsPlacedCorrectly = false;
                        return false;
                    }
                }
                currentToCheck = queueOfElements.Dequeue();
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the input's preview profiles from the model data's 2D entities, moved
        /// horizontally so the leftmost point of all groups sits at X = 0 while Y is kept.
        /// </summary>
        private void Save2DGraphicsToInput(WheelTypeModelData typeModelData)
        {
            // The offset is taken over all four groups together, so every profile is shifted by
            // the same amount and their relative placement is preserved.
            double x = FindTheLeftmostPointX(typeModelData);
            // Clears so profiles from an earlier run are not kept alongside the new ones; the call
            // above has already cleared them once.
            _input.PreviewGraphics.Profiles.Clear();
            // The loop bound comes from RimModelDatas while the points come from Preview2DRims at
            // the same index, so each preview list needs at least as many entries as its model
            // data array. Profiles are appended rims first, then disks, spokes and hubs, and the
            // output keeps that order.
            for (int i = 0; i < typeModelData.RimModelDatas.Length; i++)
            {
                PreviewProfile2D pp = new PreviewProfile2D();
                for (int j = 0; j < typeModelData.Preview2DRims[i].Points.Count; j++)
                {
                    // Example: if the leftmost X over all groups is -5, points at X = -5, 3 and 10
                    // become 0, 8 and 15.
                    pp.Points.Add(new TFlex.Drawing.Point(typeModelData.Preview2DRims[i].Points[j].X - x, typeModelData.Preview2DRims[i].Points[j].Y));
                }
                _input.PreviewGraphics.Profiles.Add(pp);
            }
            for (int i = 0; i < typeModelData.DiskModelDatas.Length; i++)
            {
                PreviewProfile2D pp = new PreviewProfile2D();
                for (int j = 0; j < typeModelData.Preview2DDisks[i].Points.Count; j++)
                {
                    pp.Points.Add(new TFlex.Drawing.Point(typeModelData.Preview2DDisks[i].Points[j].X - x, typeModelData.Preview2DDisks[i].Points[j].Y));
                }
                _input.PreviewGraphics.Profiles.Add(pp);
            }
            for (int i = 0; i < typeModelData.SpokeModelDatas.Length; i++)
            {
                PreviewProfile2D pp = new PreviewProfile2D();
                for (int j = 0; j < typeModelData.Preview2DSpokes[i].Points.Count; j++)
                {
                    pp.Points.Add(new TFlex.Drawing.Point(typeModelData.Preview2DSpokes[i].Points[j].X - x, typeModelData.Preview2DSpokes[i].Points[j].Y));
                }
                _input.PreviewGraphics.Profiles.Add(pp);
            }
            for (int i = 0; i < typeModelData.HubModelDatas.Length; i++)
            {
                PreviewProfile2D pp = new PreviewProfile2D();
                for (int j = 0; j < typeModelData.Preview2DHubs[i].Points.Count; j++)
                {
                    pp.Points.Add(new TFlex.Drawing.Point(typeModelData.Preview2DHubs[i].Points[j].X - x, typeModelData.Preview2DHubs[i].Points[j].Y));
                }
                _input.PreviewGraphics.Profiles.Add(pp);
            }
        }

        /// <summary>
        /// Returns the smallest X over the rim, disk, spoke and hub preview points, scanning only
        /// as many entries per group as the matching model data array holds.
        /// </summary>
        private double FindTheLeftmostPointX(WheelTypeModelData typeModelData)
        {
            // Starting at Double.MaxValue means that, with no points at all, Double.MaxValue is
            // returned; callers then have no points to shift, so the value is never used.
            double x = Double.MaxValue;
            // Besides scanning, this empties _input.PreviewGraphics.Profiles, so every caller,
            // CreatePreviewGraphics included, discards the profiles saved in the input.
            _input.PreviewGraphics.Profiles.Clear();
            for (int i = 0; i < typeModelData.RimModelDatas.Length; i++)
            {
                for (int j = 0; j < typeModelData.Preview2DRims[i].Points.Count; j++)
                {
                    if (typeModelData.Preview2DRims[i].Points[j].X < x)
                    {
                        x = typeModelData.Preview2DRims[i].Points[j].X;
                    }
                }
            }
            for (int i = 0; i < typeModelData.DiskModelDatas.Length; i++)
            {
                for (int j = 0; j < typeModelData.Preview2DDisks[i].Points.Count; j++)
                {
                    if (typeModelData.Preview2DDisks[i].Points[j].X < x)
                    {
                        x = typeModelData.Preview2DDisks[i].Points[j].X;
                    }
                }
            }
            for (int i = 0; i < typeModelData.SpokeModelDatas.Length; i++)
            {
                for (int j = 0; j < typeModelData.Preview2DSpokes[i].Points.Count; j++)
                {
                    if (typeModelData.Preview2DSpokes[i].Points[j].X < x)
                    {
                        x = typeModelData.Preview2DSpokes[i].Points[j].X;
                    }
                }
            }
            for (int i = 0; i < typeModelData.HubModelDatas.Length; i++)
            {
                for (int j = 0; j < typeModelData.Preview2DHubs[i].Points.Count; j++)
                {
                    if (typeModelData.Preview2DHubs[i].Points[j].X < x)
                    {
                        x = typeModelData.Preview2DHubs[i].Points[j].X;
                    }
                }
            }
            return x;
        }

        /// <summary>
        /// Builds the same shifted profiles as Save2DGraphicsToInput, in the same group order, but
        /// returns them in a new PreviewGraphics2DInput; the input's own profiles still end up
        /// cleared through FindTheLeftmostPointX.
        /// </summary>
        private PreviewGraphics2DInput CreatePreviewGraphics(WheelTypeModelData typeModelData)
        {
            double x = FindTheLeftmostPointX(typeModelData);
            PreviewGraphics2DInput pgi = new PreviewGraphics2DInput();
            
            for (int i = 0; i < typeModelData.RimModelDatas.Length; i++)
            {
                PreviewProfile2D pp = new PreviewProfile2D();

                for (int j = 0; j < typeModelData.Preview2DRims[i].Points.Count; j++)
                {
                    pp.Points.Add(new TFlex.Drawing.Point(typeModelData.Preview2DRims[i].Points[j].X - x, typeModelData.Preview2DRims[i].Points[j].Y));
                }

                pgi.Profiles.Add(pp);
            }
            for (int i = 0; i < typeModelData.DiskModelDatas.Length; i++)
            {
                PreviewProfile2D pp = new PreviewProfile2D();

                for (int j = 0; j < typeModelData.Preview2DDisks[i].Points.Count; j++)
                {
                    pp.Points.Add(new TFlex.Drawing.Point(typeModelData.Preview2DDisks[i].Points[j].X - x, typeModelData.Preview2DDisks[i].Points[j].Y));
                }

                pgi.Profiles.Add(pp);
            }
            for (int i = 0; i < typeModelData.SpokeModelDatas.Length; i++)
            {
                PreviewProfile2D pp = new PreviewProfile2D();

                for (int j = 0; j < typeModelData.Preview2DSpokes[i].Points.Count; j++)
                {
                    pp.Points.Add(new TFlex.Drawing.Point(typeModelData.Preview2DSpokes[i].Points[j].X - x, typeModelData.Preview2DSpokes[i].Points[j].Y));
                }

                pgi.Profiles.Add(pp);
            }
            for (int i = 0; i < typeModelData.HubModelDatas.Length; i++)
            {
                PreviewProfile2D pp = new PreviewProfile2D();

                for (int j = 0; j < typeModelData.Preview2DHubs[i].Points.Count; j++)
                {
                    pp.Points.Add(new TFlex.Drawing.Point(typeModelData.Preview2DHubs[i].Points[j].X - x, typeModelData.Preview2DHubs[i].Points[j].Y));
                }

                pgi.Profiles.Add(pp);
            }

            return pgi;
        }

        /// <summary>
        /// First-stage validation. Every check runs even after a failure, so the container collects
        /// all problems at once, and only messages that carry LockCalculation make the result
        /// false.
        /// </summary>
        internal bool CheckForValidInputData(WheelTypeModelData wheelTypeModelData)
        {
            if (!_input.AreLCSsOnSameAxis)
            {
                // A message is recorded when the LCSs are not on the same axis, and checking goes
                // on.
                wheelTypeModelData.ErrorMessagesContainer.AddMessage(Properties.Resources.IDS_Wheel_Input_LCSFailure, true, true);
            }
            CheckForValidSlotInputData(wheelTypeModelData);
            // The return value is ignored; this check only contributes through the messages it
            // adds.
            CheckForCorrectBindingData(wheelTypeModelData);
            // The count covers every message in the container, including any added earlier to the
            // same WheelTypeModelData during CalculationWheelTypeModelData.
            if (wheelTypeModelData.ErrorMessagesContainer.Messages.Where(it => it.LockCalculation).Count() != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a message for each hub or rim whose start or end positioning master at step 0 has a
        /// selected index of -2; it returns true in every case.
        /// </summary>
        internal bool CheckForCorrectBindingData(WheelTypeModelData wheelTypeModelData)
        {
            int stepIndex = 0;
            ConnectedPluginEntity cpe;
            // The local function shares stepIndex and cpe with the enclosing method, so every
            // lookup uses step 0.
            void Check(GeneralEntityInput generalEntityInput, BindingPosition bindingPosition)
            {
                for (int i = 0; i < generalEntityInput.Count; i++)
                {
                    if (bindingPosition == BindingPosition.Start)
                    {
                        cpe = generalEntityInput.ConnectedToStartPositioningMasters.Get(i, stepIndex);
                    }
                    else
                    {
                        cpe = generalEntityInput.ConnectedToEndPositioningMasters.Get(i, stepIndex);
                    }
                    
                    // The message is formatted with the connected entity's Name, so the user can
                    // see which binding needs attention.
                    if (cpe.SelectedIndex == -2)
                    {
                        wheelTypeModelData.ErrorMessagesContainer.AddMessage(string.Format(Properties.Resources.IDS_Wheel_Input_CheckConnectedElement, cpe.Name), true, true);
                    }
                }
            }
            
            // Hubs are checked before rims, start position before end for each, which fixes the
            // order of the messages.
            Check(_input.Hub, BindingPosition.Start);
            Check(_input.Hub, BindingPosition.End);
            Check(_input.Rim, BindingPosition.Start);
            Check(_input.Rim, BindingPosition.End);

            return true;
        }

        /// <summary>
        /// Second-stage validation, run per entity type; only the disk check decides the return
        /// value, while the hub, rim, inner rim and spoke checks act solely through messages and
        /// error registers.
        /// </summary>
        internal bool CheckForValidInputDataStage2(WheelTypeModelData wheelTypeModelData)
        {
            CheckForValidHubInputData(wheelTypeModelData);
            CheckForValidRimInputData(wheelTypeModelData);
            CheckForValidInnerRimInputData(wheelTypeModelData);
            CheckForValidEllipsoidSpokesInputData(wheelTypeModelData);
            if (!CheckForValidDiskInputData(wheelTypeModelData))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each hub, hands its inner diameter parameter to CheckInputMaxData with the hub's
        /// outer diameter as the limit and the message about an inner diameter that is too big.
        /// </summary>
        internal void CheckForValidHubInputData(WheelTypeModelData wheelTypeModelData)
        {
            for (int i = 0; i < _input.Hub.Count; i++)
            {
                RealParameter innerDiameter = _input.Hub.InnerDiameters.Parameters.ElementAt(i);
                double outerDiameter = _input.Hub.OuterDiameters.Parameters.ElementAt(i).Value;
                wheelTypeModelData.ErrorMessagesContainer.CheckInputMaxData(innerDiameter, outerDiameter, Properties.Resources.IDS_Wheel_Input_Hub_InnerDiameterIsTooBig);
            }
        }

        /// <summary>
        /// For each rim, picks the diameter pair to compare from how the rim is connected, then
        /// records RimError.HasNoConnectedParts when nothing holds it to the rest of the wheel.
        /// </summary>
        internal void CheckForValidRimInputData(WheelTypeModelData wheelTypeModelData)
        {
            int stepIndex = 0;
            for (int i = 0; i < _input.Rim.Count; i++)
            {
                // Despite their names, outsideRimDiameter holds the input's InnerDiameters
                // parameter, and insideRimDiameter wraps the computed RimInnerDiameter_rID from
                // the model data in a new RealParameter.
                RealParameter outsideRimDiameter = _input.Rim.InnerDiameters.Parameters.ElementAt(i);
                RealParameter insideRimDiameter = new RealParameter(wheelTypeModelData.RimModelDatas[i].RimInnerDiameter_rID);
                RimModelData currentRimModelData = wheelTypeModelData.RimModelDatas[i];
                // A nonzero connected gear id at step 0 selects the gear branch; the limit then
                // depends on the gear type. Example: a worm rim compares rID with
                // WormFootDiameters, a bevel rim with InnerInsideConeDiameters, and a gear type
                // other than these three adds no check.
                if (_input.Rim.CurrentConnectedGearIds.Get(i, stepIndex) != 0)
                {
                    if (_input.Rim.TypeOfGearOnRims.Get(i, stepIndex) == TypeOfGearOnRim.Cylindrical)
                    {
                        double toothFootDiameter = (double)_input.Rim.ToothFootDiameter.Parameters.ElementAt(i);
                        wheelTypeModelData.ErrorMessagesContainer.CheckInputMaxData(insideRimDiameter, toothFootDiameter, Properties.Resources.IDS_Wheel_Input_Rim_InnerDiameterIsTooBig);
                    }
                    if (_input.Rim.TypeOfGearOnRims.Get(i, stepIndex) == TypeOfGearOnRim.Worm)
                    {
                        double wormFootDiameter = (double)_input.Rim.WormFootDiameters.Parameters.ElementAt(i);
                        wheelTypeModelData.ErrorMessagesContainer.CheckInputMaxData(insideRimDiameter, wormFootDiameter, Properties.Resources.IDS_Wheel_Input_Rim_InnerDiameterIsTooBig);
                    }
                    if (_input.Rim.TypeOfGearOnRims.Get(i, stepIndex) == TypeOfGearOnRim.Bevel)
                    {
                        double pointForBevelRim = (double)_input.Rim.InnerInsideConeDiameters.Parameters.ElementAt(i);
                        wheelTypeModelData.ErrorMessagesContainer.CheckInputMaxData(insideRimDiameter, pointForBevelRim, Properties.Resources.IDS_Wheel_Input_Rim_InnerDiameterIsTooBig);
                    }
                }
                else if (wheelTypeModelData.RimModelDatas[i].HasConnectedToInnerSideEntity)
                {
                    // Rim without a gear but with an entity on its inner side: the input inner
                    // diameter is compared with the outer diameter, or with the inner cone
                    // diameter when the type at step 0 is Bevel.
                    double toCheck = (double)_input.Rim.OuterDiameters.Parameters.ElementAt(i);
                    if (_input.Rim.TypeOfGearOnRims.Get(i, stepIndex) == TypeOfGearOnRim.Bevel)
                    {
                        toCheck = (double)_input.Rim.InnerInsideConeDiameters.Parameters.ElementAt(i);
                    }
                    wheelTypeModelData.ErrorMessagesContainer.CheckInputMaxData(outsideRimDiameter, toCheck, Properties.Resources.IDS_Wheel_Input_Rim_InnerDiameterIsTooBig);
                }
                else
                {
                    // Rim with neither a gear nor an inner-side entity: rID is compared with the
                    // outer diameter under the broken-rim message.
                    double outerDiameter = (double)_input.Rim.OuterDiameters.Parameters.ElementAt(i);
                    wheelTypeModelData.ErrorMessagesContainer.CheckInputMaxData(insideRimDiameter, outerDiameter, Properties.Resources.IDS_Wheel_Input_Rim_Is_Broken);
                }
                // A rim counts as connected if it has a hub, disk or spoke, or if its inner rim
                // has one.
                if (currentRimModelData.ConnectedHubs.Count == 0 && currentRimModelData.ConnectedDisks.Count == 0 && currentRimModelData.ConnectedSpokes.Count == 0)
                {
                    if (currentRimModelData.ConnectedInnerRims.Count == 0)
                    {
                        currentRimModelData.ErrorRegister.Add(RimError.HasNoConnectedParts);
                    }
                    else
                    {
                        // Only the first connected inner rim is examined; further inner rims are
                        // not consulted.
                        InnerRimModelData currentInnerRimModelData = wheelTypeModelData.InnerRimModelDatas[currentRimModelData.ConnectedInnerRims.ElementAt(0)];
                        if (currentInnerRimModelData.ConnectedHubs.Count == 0 && currentInnerRimModelData.ConnectedDisks.Count == 0 && currentInnerRimModelData.ConnectedSpokes.Count == 0)
                        {
                            currentRimModelData.ErrorRegister.Add(RimError.HasNoConnectedParts);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each inner rim, checks the middle diameter of the rim it belongs to against a lower
        /// and an upper bound taken from that rim's inputs.
        /// </summary>
        internal void CheckForValidInnerRimInputData(WheelTypeModelData wheelTypeModelData)
        {
            int innerRimIndexInRimTab;
            int stepIndex = 0;
            for (int i = 0; i < wheelTypeModelData.InnerRimModelDatas.Length; i++)
            {
                // FirstOrDefault yields 0 when the inner rim lists no rims, so the rim at index 0
                // is used then.
                innerRimIndexInRimTab = wheelTypeModelData.InnerRimModelDatas[i].ConnectedRims.FirstOrDefault();
                RealParameter middleDiameter = _input.Rim.MiddleDiameters.Parameters.ElementAt(innerRimIndexInRimTab);
                // Despite the names, outerDiameter is read from InnerDiameters and innerDiameter
                // from OuterDiameters; the first serves as the lower bound and the second as the
                // upper bound.
                double outerDiameter = (double)_input.Rim.InnerDiameters.Parameters.ElementAt(innerRimIndexInRimTab);
                double innerDiameter = (double)_input.Rim.OuterDiameters.Parameters.ElementAt(innerRimIndexInRimTab);
                // For Cylindrical and Worm types the upper bound becomes the tooth or worm foot
                // diameter; other types such as Bevel keep OuterDiameters. Example: a worm rim
                // with foot diameter 180 bounds the middle diameter by 180.
                if (_input.Rim.TypeOfGearOnRims.Get(innerRimIndexInRimTab, stepIndex) == TypeOfGearOnRim.Cylindrical)
                {
                    innerDiameter = (double)_input.Rim.ToothFootDiameter.Parameters.ElementAt(innerRimIndexInRimTab);
                }
                if (_input.Rim.TypeOfGearOnRims.Get(innerRimIndexInRimTab, stepIndex) == TypeOfGearOnRim.Worm)
                {
                    innerDiameter = (double)_input.Rim.WormFootDiameters.Parameters.ElementAt(innerRimIndexInRimTab);
                }
                
                // Both checks run, so a middle diameter can produce a too-small and a too-big
                // message in the same pass.
                wheelTypeModelData.ErrorMessagesContainer.CheckInputMinData(middleDiameter, outerDiameter, Properties.Resources.IDS_Wheel_Input_Rim_MiddleDiameterIsTooSmall);
                wheelTypeModelData.ErrorMessagesContainer.CheckInputMaxData(middleDiameter, innerDiameter, Properties.Resources.IDS_Wheel_Input_Rim_MiddleDiameterIsTooBig);
            }
        }

        /// <summary>
        /// For each disk, compares the outer diameter of its first hub with the inner diameter of
        /// its rim and sets DrawDiskGraphics from the outcome.
        /// </summary>
        internal bool CheckForValidDiskInputData(WheelTypeModelData wheelTypeModelData)
        {
            bool isValidInputData = true;
            for (int i = 0; i < _input.GetNumberOfDisks(); i++)
            {
                // A disk with no hub, or with neither a rim nor an inner rim, cannot be measured;
                // it is marked for drawing and the loop ends there.
                if (wheelTypeModelData.DiskModelDatas[i].ConnectedHubs.Count == 0 || (wheelTypeModelData.DiskModelDatas[i].ConnectedRims.Count == 0 && wheelTypeModelData.DiskModelDatas[i].ConnectedInnerRims.Count == 0))
                {
                    wheelTypeModelData.DiskModelDatas[i].DrawDiskGraphics = true;
                    break;
                }
                // Uses the first direct rim if there is one; otherwise it takes the first inner
                // rim and uses the first rim that inner rim belongs to, or rim 0 if it lists none.
                var connectedRimIndex = wheelTypeModelData.DiskModelDatas[i].ConnectedRims.Count > 0 ? wheelTypeModelData.DiskModelDatas[i].ConnectedRims.First() : wheelTypeModelData.InnerRimModelDatas[wheelTypeModelData.DiskModelDatas[i].ConnectedInnerRims.First()].ConnectedRims.FirstOrDefault();
                double rim = _input.Rim.InnerDiameters.GetParameter(connectedRimIndex).Value;
                var conHubIndex = wheelTypeModelData.DiskModelDatas[i].ConnectedHubs.First().EntityIndex;
                RealParameter hub = _input.Hub.OuterDiameters.GetParameter(conHubIndex);
                // The check uses the disk-is-broken message, since a hub wider than the rim leaves
                // no space for the disk.
                wheelTypeModelData.ErrorMessagesContainer.CheckInputMaxData(hub, rim, Properties.Resources.IDS_Wheel_Input_Disk_Is_Broken);
                // Example: hub outer diameter 120 against rim inner diameter 100 lies outside the
                // range up to 100, so this disk's graphics are switched off; a hub of 80 leaves
                // the flag unchanged.
                if (!((double)hub).InRange(double.MinValue, rim))
                {
                    wheelTypeModelData.DiskModelDatas[i].DrawDiskGraphics = false;
                }
            }

            return isValidInputData;
        }

        /// <summary>
        /// For each slot row, checks the slot count against WheelConstants.MinSpokesNumber and
        /// MaxSpokesNumber; the helper is called only when the value is already out of range.
        /// </summary>
        internal void CheckForValidSlotInputData(WheelTypeModelData wheelTypeModelData)
        {
            for (int i = 0; i < _input.Slot.NumberOfSlots.Parameters.Count(); i++)
            {
                RealParameter slotNumber = _input.Slot.NumberOfSlots.Parameters.ElementAt(i);
                if ((double)slotNumber < WheelConstants.MinSpokesNumber)
                {
                    wheelTypeModelData.ErrorMessagesContainer.CheckInputMinData(slotNumber, WheelConstants.MinSpokesNumber, Properties.Resources.IDS_Wheel_Input_TooFewSpokes);
                }
                if ((double)slotNumber > WheelConstants.MaxSpokesNumber)
                {
                    wheelTypeModelData.ErrorMessagesContainer.CheckInputMaxData(slotNumber, WheelConstants.MaxSpokesNumber, Properties.Resources.IDS_Wheel_Input_TooManySpokes);
                }
            }
        }

        /// <summary>
        /// Adds an error for each spoke row that has no hub, or has neither a rim nor an inner rim;
        /// the row count is the NumberOfSpokeRows set by CalculationAssemblyTypeModelData.
        /// </summary>
        internal void CheckForValidEllipsoidSpokesInputData(WheelTypeModelData wheelTypeModelData)
        {
            for (int i = 0; i < wheelTypeModelData.NumberOfSpokeRows; i++)
            {
                if (wheelTypeModelData.SpokeModelDatas[i].ConnectedHubs.Count == 0 ||
                    (wheelTypeModelData.SpokeModelDatas[i].ConnectedRims.Count == 0 && wheelTypeModelData.SpokeModelDatas[i].ConnectedInnerRims.Count == 0))
                {
                    // The message goes to ModelData.ErrorMessagesContainer, not to the container
                    // of the wheelTypeModelData passed in, and one message is added for each such
                    // row.
                    ModelData.ErrorMessagesContainer.AddMessage(Properties.Resources.IDS_Wheel_Input_EllipsoidalSpokesCreationError, true, true);
                }
            }
        }

        /// <summary>
        /// Builds a new WheelTypeModelData from _input by running each calculation step on the same
        /// object in a fixed order.
        /// </summary>
        internal WheelTypeModelData CalculationWheelTypeModelData()
        {
            var wheelTypeModelData = new WheelTypeModelData();
            // A fresh list ensures that this run's checks see only the messages produced in this
            // run.
            wheelTypeModelData.ErrorMessagesContainer.Messages = new List<ResultMessage>();

            // The assembly step comes first and fills in the entity counts and global settings
            // from _input.
            CalculationAssemblyTypeModelData(wheelTypeModelData);
            CalculationLeadingBingingData(wheelTypeModelData);
            CalculationHubTypeModelData(wheelTypeModelData);
            CalculationRimTypeModelData(wheelTypeModelData);
            CalculationInnerRimTypeModelData(wheelTypeModelData);
            CalculationDiskTypeModelData(wheelTypeModelData);
            CalculationDiskRibsTypeModelData(wheelTypeModelData);
            CalculationSpokeTypeModelData(wheelTypeModelData);
            CalculationSlotTypeModelData(wheelTypeModelData);
            CalculationStrengthTypeModelData(wheelTypeModelData);

            return wheelTypeModelData;
        }

        /// <summary>
        /// Copies the counts and wheel-wide settings from _input.Model, and works out whether the
        /// universal construction and connection edge settings are in use.
        /// </summary>
        internal void CalculationAssemblyTypeModelData(WheelTypeModelData typeModelData)
        {
            // True if any hub or rim uses universal left or right facet settings at any step, or
            // if the wheel has any disk or spoke row at all.
            bool IsUniversalConstructionEdgeUsed()
            {
                for (int i = 0; i <  _input.Hub.Count; i++)
                {
                    for (int j = 0; j < _input.Hub.AreUniversalLeftFacetSettingsUsed.Values[i].Count; j++)
                    {
                        if (_input.Hub.AreUniversalLeftFacetSettingsUsed.Get(i, j))
                        {
                            return true;
                        }
                    }
                    for (int j = 0; j < _input.Hub.AreUniversalRightFacetSettingsUsed.Values[i].Count; j++)
                    {
                        if (_input.Hub.AreUniversalRightFacetSettingsUsed.Get(i, j))
                        {
                            return true;
                        }
                    }
                }
                for (int i = 0; i < _input.Rim.Count; i++)
                {
                    for (int j = 0; j < _input.Rim.AreUniversalLeftFacetSettingsUsed.Values[i].Count; j++)
                    {
                        if (_input.Rim.AreUniversalLeftFacetSettingsUsed.Get(i, j))
                        {
                            return true;
                        }
                    }
                    for (int j = 0; j < _input.Rim.AreUniversalRightFacetSettingsUsed.Values[i].Count; j++)
                    {
                        if (_input.Rim.AreUniversalRightFacetSettingsUsed.Get(i, j))
                        {
                            return true;
                        }
                    }
                }
                if (_input.Disk.Count > 0 || _input.Spokes.Count > 0)
                {
                    return true;
                }

                return false;
            }

            // True if any rim uses universal facet settings at any step, or if any disk or slot
            // row does.
            bool IsUniversalConnectionEdgeUsed()
            {
                for (int i = 0; i < _input.Rim.Count; i++)
                {
                    for (int j = 0; j < _input.Rim.AreUniversalFacetSettingsUsed.Values[i].Count; j++)
                    {
                        if (_input.Rim.AreUniversalFacetSettingsUsed.Get(i, j))
                        {
                            return true;
                        }
                    }
                }
                for (int i = 0; i < _input.Disk.Count; i++)
                {
                    if (_input.Disk.AreUniversalFacetSettingsUsed.ElementAt(i))
                    {
                        return true;
                    }
                }
                for (int i = 0; i < _input.Slot.Count; i++)
                {
                    if (_input.Slot.AreUniversalFacetSettingsUsed.ElementAt(i))
                    {
                        return true;
                    }
                }
                return false;
            }

            typeModelData.NumberOfHubs = _input.Hub.Count;
            typeModelData.NumberOfRims = _input.Rim.Count;
            // Inner rims and disk ribs are not taken from a count in the input; they start at zero
            // here.
            typeModelData.NumberOfInnerRims = 0;
            typeModelData.NumberOfDisks = _input.Disk.Count;
            typeModelData.NumberOfDiskRibs = 0;
            typeModelData.NumberOfSlotRows = _input.Slot.Count;
            typeModelData.NumberOfSpokeRows = _input.Spokes.Count;
            typeModelData.TypeOfWheelCreation = _input.Model.IsWeldConstruction ? TypeOfWheelCreation.Welded : TypeOfWheelCreation.BooleanGeneration;
            // A welded construction gets zero rounding radius and pattern taper; otherwise both
            // come from the model. The rounding radius reuses RadiusConnectionValueUniversal, the
            // same value later stored in UniversalConnectionEdge.RadiusValue.
            if (_input.Model.IsWeldConstruction)
            {
                typeModelData.RoundingRadiuses = 0;
                typeModelData.PatternTaper = 0;
            }
            else
            {
                typeModelData.RoundingRadiuses = (double)_input.Model.RadiusConnectionValueUniversal;
                typeModelData.PatternTaper = (double)_input.Model.PatternTaper;
            }
            typeModelData.AreWeldSeamsCreated = _input.Model.AreWeildSeamsCreated;
            typeModelData.IsGeometrySimplified = _input.Model.IsGeometrySimplified;

            // The facet edge type is always Rounded, with ChamferRadius as its value.
            typeModelData.FacetEdgeType = FacetEdgeType.Rounded;
            typeModelData.FacetEdgeValue = (double)_input.Model.ChamferRadius;
       
            typeModelData.UniversalConstructionEdge.FacetEdgeValue = (double)_input.Model.FacetConstructionValueUniversal;
            typeModelData.UniversalConstructionEdge.FacetEdgeAngle = (double)_input.Model.FacetConstructionAngleUniversal;
            typeModelData.UniversalConstructionEdge.Facet1EdgeValue = (double)_input.Model.Facet1ConstructionValueUniversal;
            typeModelData.UniversalConstructionEdge.Facet2EdgeValue = (double)_input.Model.Facet2ConstructionValueUniversal;
            typeModelData.UniversalConstructionEdge.RadiusValue = (double)_input.Model.RadiusConstructionValueUniversal;
            typeModelData.UniversalConstructionEdge.EdgeType = _input.Model.FacetConstructionEdgeUniversalType;
            typeModelData.UniversalConstructionEdge.ParametersType = _input.Model.FacetConstructionEdgeUniversalParameter;
            typeModelData.UniversalConstructionEdge.IsFacetReversed = _input.Model.IsFacetConstructionEdgeUniversalReversed;

            typeModelData.UniversalConnectionEdge.FacetEdgeValue = (double)_input.Model.FacetConnectionValueUniversal;
            typeModelData.UniversalConnectionEdge.FacetEdgeAngle = (double)_input.Model.FacetConnectionAngleUniversal;
            typeModelData.UniversalConnectionEdge.Facet1EdgeValue = (double)_input.Model.Facet1ConnectionValueUniversal;
            typeModelData.UniversalConnectionEdge.Facet2EdgeValue = (double)_input.Model.Facet2ConnectionValueUniversal;
            typeModelData.UniversalConnectionEdge.RadiusValue = (double)_input.Model.RadiusConnectionValueUniversal;
            typeModelData.UniversalConnectionEdge.EdgeType = _input.Model.FacetConnectionEdgeUniversalType;
            typeModelData.UniversalConnectionEdge.ParametersType = _input.Model.FacetConnectionEdgeUniversalParameter;
            
            // When there is no leading binding, LeadingBindingID is set to 0.
            typeModelData.IsThereLeadingBinding = _input.Model.BindingMaster.HasLeadingBinding();
            typeModelData.IsLeadingReferenceChanged = _input.Model.IsLeadingReferenceChanged;
            if (_input.Model.BindingMaster.HasLeadingBinding())
            {
                typeModelData.LeadingBindingID = _input.Model.BindingMaster.LeadingBinding.LCSId;
            }
            else
            {
                typeModelData.LeadingBindingID = 0;
            }
            typeModelData.AreBindingLCSsOnSameAxis = _input.Model.AreBindingLCSsOnSameAxis;
            typeModelData.PreviewDrawingMode = _input.Model.PreviewDrawingMode;
            typeModelData.ProfileView = _input.Model.ProfileView;
            typeModelData.PreviewHint = _input.Model.PreviewHint;
            // Evaluated last, from _input only, so these flags do not depend on the values set
            // above.
            typeModelData.IsUniversalConstructionEdgeUsed = IsUniversalConstructionEdgeUsed();
            typeModelData.IsUniversalConnectionEdgeUsed = IsUniversalConnectionEdgeUsed();
        }

        /// <summary>
        /// Stores the leading binding's reference center point and its rotation, and resets the
        /// wheel rotations about X, Y and Z to 0.
        /// </summary>
        internal void CalculationLeadingBingingData(WheelTypeModelData typeModelData)
        {
            // Without a leading binding nothing is written, so the reference point and all
            // rotation values keep whatever they held.
            if (_input.Model.BindingMaster.LeadingBinding == null)
            {
                return;
            }
            // A Hub owner reads hub reference points; any other owner takes the rim branch.
            if (_input.Model.BindingMaster.LeadingBinding.Owner == WheelEntity.Hub)
            {
                if (_input.Model.BindingMaster.LeadingBinding.BindingPosition == BindingPosition.Start)
                {
                    // The point is always built from the parameters at index 0, whichever entity
                    // the binding belongs to.
                    typeModelData.LeadingReferenceCenterPoint = new Point3D((double)_input.Hub.ReferenceStartCenterPointX.GetParameter(0), (double)_input.Hub.ReferenceStartCenterPointY.GetParameter(0), (double)_input.Hub.ReferenceStartCenterPointZ.GetParameter(0));
                }
                else
                {
                    typeModelData.LeadingReferenceCenterPoint = new Point3D((double)_input.Hub.ReferenceEndCenterPointX.GetParameter(0), (double)_input.Hub.ReferenceEndCenterPointY.GetParameter(0), (double)_input.Hub.ReferenceEndCenterPointZ.GetParameter(0));
                }
            }
            else
            {
                if (_input.Model.BindingMaster.LeadingBinding.BindingPosition == BindingPosition.Start)
                {
                    // For a rim the start point comes from ReferenceCenterPoint*, which has no
                    // Start in its name, and the end point from ReferenceEndCenterPoint*.
                    typeModelData.LeadingReferenceCenterPoint = new Point3D((double)_input.Rim.ReferenceCenterPointX.GetParameter(0), (double)_input.Rim.ReferenceCenterPointY.GetParameter(0), (double)_input.Rim.ReferenceCenterPointZ.GetParameter(0));
                }
                else
                {
                    typeModelData.LeadingReferenceCenterPoint = new Point3D((double)_input.Rim.ReferenceEndCenterPointX.GetParameter(0), (double)_input.Rim.ReferenceEndCenterPointY.GetParameter(0), (double)_input.Rim.ReferenceEndCenterPointZ.GetParameter(0));
                }
            }
            
            // Only the leading positioning rotation is taken from input; the three wheel rotations
            // are reset to 0 whenever a leading binding exists.
            typeModelData.LeadingPositioningRotationValue = _input.Model.LeadingPositioningRotationValue;
            typeModelData.WheelRotationXValue_wRXV = 0;
            typeModelData.WheelRotationYValue_wRYV = 0;
            typeModelData.WheelRotationZValue_wRZV = 0;
        }
    }
}
